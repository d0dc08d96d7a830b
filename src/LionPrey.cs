/*
 * Makes a prey animal flee along a NavMesh. While it is alive and not moving, a player within
 * Range sends it running to a random waypoint other than the current one; otherwise it plays
 * random idle clips. Arriving within half a unit switches it back to idle so it can flee again.
 * Once Animals reports it dead, it stops the agent and destroys itself ten seconds later, with
 * isDeadAnimalinVisible making this happen once.
 */
using UnityEngine;

public class LionPrey : MonoBehaviour {
	//gameobject which needs to be moved		
	private NavMeshAgent agent;				
	public Transform[] randomPoint;		
	private Vector3 currentPosition;
	
	bool isMoving;
	
	int currentPositionNo;
	
	public string RunAnimString;
	public string IdleAnimString;
	public string[] IdleAnimationNames;
	public float RunSpeed = 2.5f;
	private Animals AnimalController;
	public Transform Player;
	public float Range =10f;
	// Use this for initialization
	void Start () {
		AnimalController = GetComponent<Animals>();
	   Player = GameObject.FindGameObjectWithTag("Player").transform;
	    agent = gameObject.GetComponent<NavMeshAgent>();
		// Starting at index 1 needs at least two waypoints, and RandomNumber avoids this point on
		// the first flight.
		currentPositionNo = 1;
		
		currentPosition = randomPoint[currentPositionNo].transform.position;
	}
	
	void RunPreyToDestination(Vector3 nextDestin,float speed)
	{
		gameObject.animation.Play(RunAnimString);
		agent.speed = speed;
		agent.SetDestination(nextDestin);		
	}

	void TestDestinationReach()
	{
		float a= agent.remainingDistance;
		// A remaining distance of exactly 0 is not taken as arrival.
		if(agent.remainingDistance < 0.5 && agent.remainingDistance != 0)
		{
			gameObject.animation.Play (IdleAnimString);
			isMoving = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if(!AnimalController.isdead)
		{
			
		float Dist = Vector3.Distance(transform.position, Player.position);
		
		if(isMoving)
		{		
			
			if(Dist <Range)
			{
				AnimalController .isInViewRange =true;
			}
			TestDestinationReach();
		}
		if(!isMoving)
		{	
			
			if(Dist <Range)
			{
				AnimalController.isInViewRange = true;
				RunToFarRandomPosition();
			}
			else
			{
				AnimalController.isInViewRange =false;
				TestIdleAnimRun();
			}
		}
		else if(isMoving &&Dist>Range)
		{
			AnimalController.isInViewRange = false;
		}
	}else if(!AnimalController.isDeadAnimalinVisible)
		{
		
			Destroy(this.gameObject, 10);
			AnimalController.isDeadAnimalinVisible =true;
			agent.Stop();
			
		}
		

	}
	
	
	#region IdleAnimationPlay
	void TestIdleAnimRun()
	{
		// A new idle clip starts only when nothing is playing, so clips run to completion, each
		// name picked with equal odds.
		if(!gameObject.animation.isPlaying)
		{
			int randomIndex = UnityEngine.Random.Range(0,IdleAnimationNames.Length);
			gameObject.animation.Play(IdleAnimationNames[randomIndex]);
		}
	}
	#endregion
	#region RandomDestinationMethods
	void RunToFarRandomPosition()
	{
		currentPositionNo = RandomNumber();
		currentPosition = randomPoint[currentPositionNo].transform.position;
		RunPreyToDestination(currentPosition, RunSpeed);
		isMoving = true;
	}
	
	int RandomNumber()
	{
		int RandomIndex = UnityEngine.Random.Range(0,randomPoint.Length);
		// Re-rolls until the index differs from the current point, so at least two waypoints are
		// needed for this to return.
		if(RandomIndex==currentPositionNo)
		{
			RandomIndex = RandomNumber();
		}
		return RandomIndex;
	}
	#endregion
	

}
