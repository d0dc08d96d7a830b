/*
 * Drives a NavMeshAgent-controlled animal that wanders between preset points, chases the
 * Player-tagged object once it is within view range, and plays attacks inside attack range that
 * damage the player's lion. Update picks the mode each frame from the distance and the game-over
 * state. Wander legs are scheduled with Invoke on WalkToFarRandomPosition and end in
 * TestDestinationReach. The isMoving, isLoinInRange and isLoinAttackRange flags link these paths.
 */
using UnityEngine;

public class LionEnemy : MonoBehaviour {
	public Animation target;
	
	public bool isMoving = false;
	
	NavMeshAgent agent;
	public Transform[] randomPoint;
	Vector3 currentPosition;
	
	bool isLoinInRange = false;
	bool isLoinAttackRange = false;
	int currentPositionNo ;
	public string walkAnimString;
	public string RunAnimString;
	public string IdleAnimString;
	public string[] IdleAnimationNames;
	public string[] AttackAnimationNames;
	public float AttackRunSpeed = 1.5f;
	public float IdleWalkSpeed= 2.5f;
	public float inViewRange=40f;
	public float attackRange=20f;

	public GameObject Player;
	public LionController PlayerController;
	
	Animals AnimalController;
	public UIHandler UIHandlerController;
	public GameObject Lion;

	void Start () {

		AnimalController = GetComponent<Animals> ();
		Player=GameObject.FindGameObjectWithTag("Player");
		if (target == null) {
			target = GetComponent<Animation>();
		}

		agent = gameObject.GetComponent<NavMeshAgent>();
		// Starting at index 1 means randomPoint needs at least two entries, and RandomNumber will
		// not pick this index next.
		currentPositionNo = 1;
		currentPosition = randomPoint[currentPositionNo].transform.position;
		// The int overload of Random.Range excludes its maximum, so the first walk starts after 8
		// or 9 seconds.
		float x = Random.Range(8,10);
		Invoke("WalkToFarRandomPosition",x);
	}



	void Update () {

		float dis=Vector3.Distance(transform.position,Player.transform.position);

		if (!AnimalController.isdead) {
				
		
				if (dis < inViewRange &&!PlayerController.isLionInWater) {
						AnimalController.isInViewRange = true;
			
				}else
				{
						AnimalController.isInViewRange = false;
						
				}
		
				if (isMoving) {
						TestDestinationReach ();
				}
		
				if(!PlayerController.isGameOver)
				{
						if (dis < inViewRange) {
				
								if (dis < attackRange) {
										agent.Stop ();
										isLoinAttackRange = true;
										AttackAnimRun ();
								} else {
										// Leaving attack range resumes the agent that was stopped
										// for the attack and clears its old path before the chase
										// sets a new one.
										if (isLoinAttackRange) {
												agent.Resume ();
												agent.ResetPath ();
												isLoinAttackRange = false;
										}
										RunToAttackOnPlayer ();
				
								}
						} else {
				
								// Runs once when the player escapes view range after a chase. The
								// flag stops repeated scheduling, and the next wander starts after
								// 12 to 14 seconds.
								if (isLoinInRange) {
										isLoinInRange = false;
										isMoving = false;
										Debug.Log ("Moving False");
										float x = Random.Range (12, 15);
										Invoke ("WalkToFarRandomPosition", x);
								}
				
								FreelyMovement ();
						}
				}
				else
				{
						FreelyMovement();
				}
		}else
		{
				AnimalController.isInViewRange=false;
				// A dead animal stays while the player is within attack range and it has not been
				// flagged yet. After that it is destroyed two seconds later, except on level 6.
				if(dis <attackRange && !AnimalController.isDeadAnimalinVisible) 
				{

				}
				else
				{
						if(GameConstants.levelNo !=6)
						Destroy(gameObject , 2f);
						Debug.Log("destroy animal ....");
						AnimalController.isDeadAnimalinVisible=true;
				}
		}
	}
	
	void AttackAnimRun()
	{
		if (animation.IsPlaying(RunAnimString)) {
			transform.LookAt(Player.transform);
			gameObject.animation.Stop (RunAnimString);
			// CancelInvoke removes every pending invoke on this component, including a scheduled
			// wander.
			CancelInvoke();
		}
		if (!gameObject.animation.isPlaying && isLoinAttackRange) {
			int x = UnityEngine.Random.Range (0, AttackAnimationNames.Length);
			gameObject.animation.Play (AttackAnimationNames[x]);
				// Damage lands halfway through the chosen clip: a 1.2 second attack hits at 0.6
				// seconds.
				Invoke("PlayerHealthDecrease",target[AttackAnimationNames[x]].length/2);
		}
	}
	void PlayerHealthDecrease()
	{
		if(PlayerController.isGameOver)
		return;

		PlayerController.LionCurrentHealth -= 10f;
		AnimalController.uiController.DoDamage ();
		
		if (PlayerController.LionCurrentHealth <= 0) {

			if(Lion.animation.isPlaying)
			{
				Lion.animation.Stop();
				Player.transform.GetComponent<AnimationController>().enabled=false;
			}
			Lion.animation.Play("Death");
			PlayerController.isGameOver=true;
			UIHandlerController.GameOver();
			// After the player dies, the animal goes back to wandering one second later.
			Invoke("WalkToFarRandomPosition",1f);
		}else
		{
			Lion.animation.Play("fall");
		}
	}
	
	void FreelyMovement()
	{
		if (!isMoving) {
			TestIdleAnimRun ();
		}
	}
	void TestIdleAnimRun()
	{
		
		if (!gameObject.animation.isPlaying) {
						int x = UnityEngine.Random.Range (0, IdleAnimationNames.Length);
						gameObject.animation.Play (IdleAnimationNames [x]);
				}
	}

	void WalkToFarRandomPosition()
	{
		currentPositionNo = RandomNumber ();
		currentPosition = randomPoint[currentPositionNo].transform.position;
		RunEnemyToDestination (currentPosition, walkAnimString,IdleWalkSpeed);
		isMoving = true;
	}

	void RunToAttackOnPlayer()
	{
		currentPosition = Player.transform.position;
		RunEnemyToDestination (currentPosition, RunAnimString,AttackRunSpeed);
		isLoinInRange = true;
		isMoving = true;
	}

	void RunEnemyToDestination(Vector3 nextDestin , string Anim, float speed)
	{
		gameObject.animation.Play (Anim);
		agent.speed = speed;
		agent.SetDestination (nextDestin);
		isMoving = true;
	}
	
	void TestDestinationReach()
	{
		// Arrival counts when less than 0.2 units remain, but not exactly zero, and never while
		// attacking.
		if (agent.remainingDistance < 0.2 && !isLoinAttackRange && agent.remainingDistance != 0) {
						if (isLoinInRange) {
								AttackAnimRun ();
						} else {
								gameObject.animation.Play (IdleAnimString);
								isMoving = false;
								Debug.Log ("Moving False");
				float x = Random.Range (15, 10);
								Invoke ("WalkToFarRandomPosition", x);
						}
				}
				
	}


 	int RandomNumber()
	{
		// Rerolls recursively until the index differs from the current point, so two walks in a
		// row never target the same point.
		int x = UnityEngine.Random.Range (0, randomPoint.Length);
		if (x == currentPositionNo) {
			x = RandomNumber();
		}
		return x;
	}

}
