/*
 * Handles an animal's death. Update plays the death animation, heals the lion by 20 up to 100 and
 * reports the kill. Then the body either sinks out of sight and is destroyed or, on level 6, is
 * attached to the player with its collider, navigation and animation turned off.
 */
using UnityEngine;

public class Animals : MonoBehaviour {

	public int AnimalCurrentHealth;
	public int AnimalMaxHealth = 100;
	public Renderer r ;

	public string DeathAnim;
	public bool isdead ;
	public bool isInViewRange;
	public bool isLionInWater ;


	public UIHandler uiController;

	public bool isDeadAnimalinVisible ;
	private bool isGoingDownBody ;

	public LionController LionHandler ;
	public GameObject Player ;
	private bool makingChild ;
	public GameObject FemaleInLev7 ;


	// Use this for initialization
	void Start () {
		uiController = GameObject.Find ("UI").GetComponent<UIHandler>();
		AnimalCurrentHealth = AnimalMaxHealth;
	}

	// Update is called once per frame
	void Update () {

		// The isdead flag makes this block run only on the first frame that health is at or below
		// zero.
		if (AnimalCurrentHealth <= 0 && !isdead) 
		{
			this.gameObject.animation.Play(DeathAnim);

			if(LionHandler.LionCurrentHealth <=100)
			{
				LionHandler.LionCurrentHealth += 20 ; 
				LionHandler.healthBar.GetComponent<Animator> ().SetBool ("Idle" , false);
				LionHandler.healthBar.GetComponent<Animator> ().SetBool ("HelthBarAlarm" , true);
				Invoke("returnAnimation" , 2);
				
				// Example: health 90 becomes 110 and is clamped to 100, and health 100 also passes
				// the check above and is clamped back to 100.
				if(LionHandler.LionCurrentHealth > 100)
				{
					LionHandler.LionCurrentHealth = 100 ; 
				}
			}


			LionHandler.checkAnimalsStatus(gameObject.name);
			isdead = true;
			Debug.Log(gameObject.name + "  mar gaya");
		}

		if (isdead && !isDeadAnimalinVisible && !isGoingDownBody) {

			if(GameConstants.levelNo != 6)
			{	
			// The IsInvoking check keeps only one sink call pending, and isGoingDownBody stops
			// Update from queuing more once sinking starts.
			if (!IsInvoking ("isGoingDown")) {
				Invoke ("isGoingDown", 5);
			}
			}
			else if(GameConstants.levelNo == 6)
			{
				// Nothing here stops this from being queued every frame while the animal is dead,
				// so the makingChild flag lets only the first call act.
				Invoke("MakingChild" , 1);
			}

		}

	}

	void returnAnimation()
	{
		LionHandler.healthBar.GetComponent<Animator> ().SetBool ("Idle" , true );
		LionHandler.healthBar.GetComponent<Animator> ().SetBool ("HelthBarAlarm" , false );
	}

	void isGoingDown()
	{
		isGoingDownBody = true;
		Debug.Log ("gogogogoogogogoogogo");


		// Sinks the body 10 units over 20 seconds, then isGoingDownEnd destroys it.
		Vector3 hashPos = new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y - 10, this.gameObject.transform.position.z);
		
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", hashPos, "time", 20.0f , "oncomplete", "isGoingDownEnd"));


	}

	void isGoingDownEnd()
	{
		isGoingDownBody = false;
		isDeadAnimalinVisible = true;
		Destroy (this.gameObject);

	}


	void MakingChild()
	{
		if (!makingChild) 
		{
			makingChild = true;

			this.gameObject.transform.parent = Player.transform;
			this.gameObject.transform.localPosition = new Vector3 (-0.15f, 0.25f, 2);

			FemaleInLev7.gameObject.GetComponent<BoxCollider>().enabled = true;
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			

			Invoke("Off" , 2);
		}

	}

	void Off()
	{
		this.gameObject.GetComponent<Animals> ().enabled = false;
		this.gameObject.GetComponent<NavMeshAgent> ().enabled = false;
		this.gameObject.GetComponent<Animation> ().enabled = false;

	}
}
