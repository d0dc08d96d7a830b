/*
 * Runs the lion's level state for GameConstants.levelNo: the objective, health and energy bars,
 * the attack target and the completion bar. Start sets the objective sprite and text, counts the
 * target animals by tag, fills health and energy, moves the lion to the level's spawn and starts
 * RefreshAttackedEnemy once a second. Each kill passed to checkAnimalsStatus lowers
 * ObjectiveAnimalsCount. Update turns that count into the completion percentage, and most
 * objectives end the level through UiController when it reaches zero. Update also drains and
 * refills energy and switches running, attacking and jumping by energy thresholds.
 */
using UnityEngine;
using UnityEngine.UI;

public class LionController : MonoBehaviour {
	public UIHandler UiController;
	public float LionCurrentHealth;
	public float LionMaxHealth=200f;
	public float LionCurrentEnergy;
	public float LionMaXEnergy=100f;
	/// <summary>
	/// Fraction 0–1 of the objective done; Update writes it as the completion bar's x scale.
	/// </summary>
	public float GameCompletionBarPer;
	public float AttackRange=5f;
	public bool isGameOver;
	
	//Objectivesvariables
	public GameObject AttackedEnemy;
	public GameObject LionSelf;
	public GameObject healthBar;
	public GameObject EnergyBar;
	public GameObject EatingBar;
	public GameObject GameCompletionBar;
	
	public bool isLionInWater;
	public bool isLionOnSurface;
	public Transform[] LionPositionsArr;

	[HideInInspector]
	public GameObject[] ObjectiveAnimalsArr;
	public Sprite[] animalsSprites;
	Sprite selectedAnimalsSprites;
	int ObjectiveAnimalsCount;
	public GameObject ObjImage;
	public Text ObjText;
	//Score
	public Text Score;
	public CNJoystick JoyStick;

	public bool EnergyCaling;
	public ThirdPersonController player;
	public bool CanAttack=true;
	public bool CanJump=true;
	public bool CanRun=true;
	//Like App Dialog
	public GameObject RatusDialog;
	/// <summary>
	/// Object name a kill must match in checkAnimalsStatus; HideAnimalsInMap leaves objects with
	/// this name untouched.
	/// </summary>
	public string TargetAnimal;
	bool UpdateCheck;
	/// <summary>
	/// aCheck lets checkAnimalsStatus set a only on the first matching kill. a is then the count
	/// left after that kill, so 4 zebras give a = 3, and a + 1 is the total.
	/// </summary>
	bool aCheck;
	int a;

	// Use this for initialization
	void Start () {
		RatusDialog.SetActive (false);
		Score.text = "0%";
		GameCompletionBar.transform.localScale = new Vector3 (0, 1, 1);
		ObjectiveAnimalsArr = null;
		InitObjectives ();
		LionCurrentHealth = LionMaxHealth;
		LionCurrentEnergy = LionMaXEnergy;
		AttackedEnemy = null;
		// First run after one second, then every second, so attack damage lands at most once per
		// second.
		InvokeRepeating ("RefreshAttackedEnemy", 1.0f, 1.0f);
		EatingBar.transform.localScale = new Vector3 (0, 1, 1);
		ResetLionPosition ();
	}
	public void GameCompleted()
	{
			UiController.Gamecomplete ();
	}
	//Ratting Dilaog
	public void LikeThisApp()
	{
		// Storing 1 makes the bear objective skip this dialog on later completions.
		PlayerPrefs.SetInt ("RateChek", 1);
		RatusDialog.SetActive(true);
	}
	public void walikeg()
	{
		UiController.ShiftButtonClick ();
	}
	void HideAnimalsInMap(string str)
	{
		GameObject[] AnimalsArr=  GameObject.FindGameObjectsWithTag ("Animal");
		for(int i=0; i<AnimalsArr.Length;i++)
		{
			if(AnimalsArr[i].name ==str)
			{
				Debug.Log(AnimalsArr[i].name);
			}
			else{
			// Every non-target Animal needs at least four children; GetChild(3) throws otherwise.
			AnimalsArr[i].transform.GetChild(3).gameObject.SetActive(false);
			}
			//For setting hide bears In Level 3 & 4 & 5
			if(AnimalsArr[i].name =="BEAR" && GameConstants.levelNo ==3 ||  AnimalsArr[i].name =="BEAR" && GameConstants.levelNo ==4 || AnimalsArr[i].name =="BEAR" && GameConstants.levelNo ==5)
			{
				Destroy(AnimalsArr[i]);
			}
		}
	}
	
	void EnergyDecreasing()
	{
		if(CanRun==true){
		LionCurrentEnergy -= 0.03f;
		}
	}
	#region Main ObjectivesLogic
	void InitObjectives()
	{
		// Same as indexing by levelNo, but a level with no sprite leaves the image sprite null
		// instead of throwing.
		for(int i =0; i< animalsSprites.Length;i++)
		{
			if(i == GameConstants.levelNo)
			{
				selectedAnimalsSprites = animalsSprites[i];
			}
		}
		ObjImage.GetComponent<Image>().sprite  = selectedAnimalsSprites;

		switch (GameConstants.levelNo)
		{
		// Level 0 and any number not listed below get the zebra objective.
		default:
			
			ObjText.text ="> Kill Four Zebras";
			ObjectiveAnimalsArr = GameObject.FindGameObjectsWithTag ("zebra");
			// The goal is every object with this tag at level start, however many there are.
			ObjectiveAnimalsCount = ObjectiveAnimalsArr.Length;
			HideAnimalsInMap("ZEBRA");
			TargetAnimal = "ZEBRA";
			
			break;
			
		case 1:
			
			ObjText.text ="> Kill Three Rihnos";
			ObjectiveAnimalsArr = GameObject.FindGameObjectsWithTag ("rhino");
			ObjectiveAnimalsCount = ObjectiveAnimalsArr.Length;
			HideAnimalsInMap("RHINOCEROS");
			TargetAnimal = "RHINOCEROS";
			
			break;
			
		case 2:
			
			ObjText.text ="> Kill All Bears";
			ObjectiveAnimalsArr = GameObject.FindGameObjectsWithTag ("bear");
			ObjectiveAnimalsCount = ObjectiveAnimalsArr.Length;
			HideAnimalsInMap("BEAR");
			TargetAnimal = "BEAR";
			
			break;
			
		// Levels 3 to 6 never fill ObjectiveAnimalsCount, so it stays 0 and Update shows the bar
		// as complete at once.
		case 3:
			
			ObjText.text ="> Lets Find Family In Cave";
			HideAnimalsInMap("PIG");
			TargetAnimal = "PIG";
			break;
			
		case 4:
			
			ObjText.text ="> Go Outside The Cave Find Kid Tiger";
			
			HideAnimalsInMap("STAG");
			TargetAnimal = "STAG";
			break;
			
		case 5:		
			
			ObjText.text ="> Back To Home With Partner And Kid Tiger";
			HideAnimalsInMap("ELEPHANT");
			TargetAnimal = "ELEPHANT";
			
			break;
			
		case 6:		
			
			ObjText.text ="> Bring Some Food For Family Go OutSide Of Cave";
			HideAnimalsInMap("HIPPOPOTAMUS");
			TargetAnimal = "HIPPOPOTAMUS";
			
			break;
			
		case 7:		
			
			ObjText.text ="> Kill All Rabbits";
			ObjectiveAnimalsArr = GameObject.FindGameObjectsWithTag ("rabbit");
			ObjectiveAnimalsCount = ObjectiveAnimalsArr.Length;
			HideAnimalsInMap("RABBIT");
			TargetAnimal = "RABBIT";
			
			break;
			
		case 8:		
			
			ObjText.text ="> Kill All Boars";
			ObjectiveAnimalsArr = GameObject.FindGameObjectsWithTag ("boar");
			ObjectiveAnimalsCount = ObjectiveAnimalsArr.Length;
			HideAnimalsInMap("BOAR");
			TargetAnimal = "BOAR";
			
			break;
			
		case 9:		
			
			ObjText.text ="> Kill All Sheeps";
			ObjectiveAnimalsArr = GameObject.FindGameObjectsWithTag ("sheep");
			ObjectiveAnimalsCount = ObjectiveAnimalsArr.Length;
			HideAnimalsInMap("SHEEP");
			TargetAnimal = "SHEEP";
			break;
		}
	}
	
	public void checkAnimalsStatus(string  str)
	{	
		// Kills of non-target animals return here and do not count.
		if (str != TargetAnimal) {
						return;
				}
		Debug.Log ("str "+str);
		Debug.Log ("ObjectiveAnimalsCount "+ObjectiveAnimalsCount);
		if (!aCheck) {
			aCheck=true;
			a=ObjectiveAnimalsCount-1;
				}
		Debug.Log("******************************"+a);
		// PIG and STAG only count down, so reaching zero on those levels ends nothing through this
		// method.
		switch (TargetAnimal) {
				case "ZEBRA":
			
						ObjectiveAnimalsCount--;
						if (ObjectiveAnimalsCount <= 0) {
							
							GameCompleted ();
						}
			
						break;
			
				case "RHINOCEROS":
			
						ObjectiveAnimalsCount--;
						if (ObjectiveAnimalsCount <= 0) {
							GameCompleted ();
						}
			
						break;
			
				case "BEAR":
			
						ObjectiveAnimalsCount--;
						if (ObjectiveAnimalsCount <= 0) {
							// GetInt returns 0 for a missing key, so the first bear completion
							// opens the rating dialog instead of calling GameCompleted.
							int rate=PlayerPrefs.GetInt ("RateChek");
							if(rate==0)
							{
								LikeThisApp ();
							}else
							{
								GameCompleted ();
							}
						}
			
						break;
			
				case "PIG":
			
						ObjectiveAnimalsCount--;
						break;
			
				case "STAG":
			
						ObjectiveAnimalsCount--;
						break;
			
				case "ELEPHANT":
			
						ObjectiveAnimalsCount--;
						if (ObjectiveAnimalsCount <= 0) {
								GameCompleted ();
						}
						break;
				case "HIPPOPOTAMUS":
			
						ObjectiveAnimalsCount--;
						if (ObjectiveAnimalsCount <= 0) {
								GameCompleted ();
						}
						break;
				case "RABBIT":
			
						ObjectiveAnimalsCount--;
						if (ObjectiveAnimalsCount <= 0) {
								GameCompleted ();
						}
						break;
				case "BOAR":
			
						ObjectiveAnimalsCount--;
						if (ObjectiveAnimalsCount <= 0) {
								GameCompleted ();
						}
						break;
				case "SHEEP":
			
						ObjectiveAnimalsCount--;
						if (ObjectiveAnimalsCount <= 0) {
								GameCompleted ();
						}
						break;
				}
	}
	void ResetLionPosition()
	{
		// A levelNo with no spawn entry leaves the lion where it was placed.
		for(int i=0;i<LionPositionsArr.Length;i++)
		{
			if(i == GameConstants.levelNo)
			{
				transform.position = LionPositionsArr[i].position;
				transform.rotation = LionPositionsArr[i].rotation;
				break;
			}
		}

	}
	void RefreshAttackedEnemy()
	{
		GameObject[] EnemiesAnimalsArr = GameObject.FindGameObjectsWithTag ("Animal");
		// This local a, not the field, holds the nearest distance so far. It starts at
		// AttackRange, so only closer animals qualify.
		float a = AttackRange;
		int index = -1;

		for (int i = 0; i < EnemiesAnimalsArr.Length; i++) 
		{
			GameObject Enemy = EnemiesAnimalsArr[i];
			bool isVisible = false;
			Animals EachAnimalController = Enemy.GetComponent<Animals>();
			// Only animals with an Animals component whose renderer some camera currently draws
			// are candidates.
			if(EachAnimalController!=null)
				isVisible = EachAnimalController.r.isVisible;
			if(isVisible)
			{
				float EachEneDis =Vector3.Distance(Enemy.transform.position , transform.position);
				
				if(EachEneDis<a) 
				{
					index = i;
					a =EachEneDis;	
				}
			}
		}
		if(index!=-1)
		{
			AttackedEnemy = EnemiesAnimalsArr[index];
			// Only the nearest one takes the damage.
			if(LionSelf.animation.IsPlaying("Attack"))
			{
				Animals EachAnimalController = AttackedEnemy.GetComponent<Animals>();
				// 10 per tick, so an animal with 30 health dies after three ticks while Attack
				// plays.
				EachAnimalController.AnimalCurrentHealth-=10;
				if(EachAnimalController.AnimalCurrentHealth<=0)
				{
					Debug.Log(EachAnimalController.name);
				}
			}
		}
		else
		{
			AttackedEnemy = null;
		}
		
	}
	#endregion
	// Update is called once per frame
	void Update () {
		
//		Gameobjective Algo
		if(ObjectiveAnimalsCount==a){
		
			// Reached when the first kill makes the count equal a, and also whenever both are 0.
			// The block below replaces the scale set here in the same frame; with 4 zebras it goes
			// from 1/3 to 0.25.
			float tempH2 = (float)(ObjectiveAnimalsCount);
			GameCompletionBarPer = 1f/ tempH2;
			GameCompletionBar.transform.localScale = new Vector3(GameCompletionBarPer,1,1);
			UpdateCheck=true;
		}
		if (UpdateCheck) {
			
			// The shown percentage is kills over the total, a + 1; with 2 of 4 left that reads 50%.
			float tempH = (float)(a + 1);
			GameCompletionBarPer = (tempH - ObjectiveAnimalsCount) / tempH;
			float per=GameCompletionBarPer*100f;
			// The cast truncates, so 2 of 3 kills (66.67) shows 66%.
			int val=(int)(per);
			Score.text=val+"%";
			GameCompletionBar.transform.localScale = new Vector3 (GameCompletionBarPer, 1, 1);
		}		
		// Runs after the percentage block, so a finished objective shows the full bar and 100%.
		if (ObjectiveAnimalsCount <= 0){	
			UpdateCheck=false;
			GameCompletionBar.transform.localScale = new Vector3 (1, 1, 1);
			Score.text="100%";
				}
		
		
		if(JoyStick.IsMoving)
		{
			// One drain is scheduled for each frame the stick moves, each landing 0.05 s later. At
			// 60 fps that is about 1.8 energy per second while CanRun holds.
			Invoke ("EnergyDecreasing", 0.05f);
		}
		
		if (LionCurrentHealth <= 300) {
			// The bar scale is health over max; for example, 150 / 200 gives 0.75.
			float tempH = (float)(LionCurrentHealth / LionMaxHealth);
			healthBar.transform.localScale = new Vector3 (tempH, 1, 1);
				}
		float tempHE = (float)(LionCurrentEnergy / LionMaXEnergy);
		EnergyBar.transform.localScale = new Vector3 (tempHE, 1, 1);
		
		if (!JoyStick.IsMoving && LionCurrentEnergy <= 99 || JoyStick.IsMoving && LionCurrentEnergy <= 99 &&player.walking == true) {
			// Refills at 8 per second while energy is at most 99 and the stick is idle or the
			// player walks; for example, energy goes from 20 to about 100 in 10 seconds.
			LionCurrentEnergy += Time.deltaTime * 8.0f;
				if (LionCurrentEnergy > 100) {
						LionCurrentEnergy = 100;
						}
			}
		if (LionCurrentEnergy <= 21) {
			// Forcing walking makes CanRun false below, which stops the drain; this method never
			// sets walking back to false.
			player.walking =true;
				}
		if (player.walking == true) {
			CanRun=false;
				} else if (player.walking == false) {
			CanRun=true;
				}
		// Between 18 and 19 neither branch runs, so attack and jump keep their previous state.
		if (LionCurrentEnergy <= 18) {
			CanAttack = false;
			CanJump = false;
				}
		if (LionCurrentEnergy > 19) {
			CanAttack = true;
			CanJump = true;
				}
		}
}
