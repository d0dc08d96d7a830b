/*
 * Makes an animal flee the object tagged Player, using a NavMeshAgent. While idle, a player within
 * Range sends it running to a random waypoint other than its current one; otherwise it plays
 * random idle clips. On arrival it switches to the idle animation.
 */
using UnityEngine;
using System;

public class childOfPanther : MonoBehaviour
{
	public float RunSpeed = 2.5f;
	public float Range = 10f;
	private NavMeshAgent agent;
	public Transform[] randomPoint;
	private Vector3 currentPosition;
	private bool  isMoving;
	private int currentPositionNo;
	public string  RunAnimString;
	public string  IdleAnimString;
	public string[] IdleAnimationNames;
	private Animals AnimalController;
	public Transform Player;
	
	void Start()
	{
		AnimalController = GetComponent<Animals>();
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		agent = gameObject.GetComponent<NavMeshAgent>();
		currentPositionNo = 1;
		// Starting at index 1 means randomPoint needs at least two entries.
		currentPosition = randomPoint[currentPositionNo].transform.position;
	}
	
	void RunPreyToDestination(Vector3 nextDestin, float speed)
	{	
		gameObject.animation.Play(RunAnimString);
		agent.speed = speed;
		agent.SetDestination(nextDestin);
	}
	
	void TestDestinationReach()
	{
		float remainDis = agent.remainingDistance;

		// A zero distance is excluded, so a path not yet computed is not taken as arrival.
		if (agent.remainingDistance < 0.5f && agent.remainingDistance != 0f)
		{
			gameObject.animation.Play(IdleAnimString);
			isMoving = false;
		}
	}
	
	void Update()
	{
			float dist = Vector3.Distance(transform.position, Player.position);
				if (isMoving)
				{
					if (dist < Range)
					{
					}

					TestDestinationReach();
				}
				if (!isMoving)
				{
						// if is in view range
						if (dist < Range)
						{
							RunToFarRandomPosition();
						}
						else
						{
							TestIdleAnimRun();
						}
						
				}
				else
				{
					// While fleeing, a player beyond Range marks the Animals component as out of
					// view.
					if (dist > Range)
					{
					AnimalController.isInViewRange = false;
					}
				}
				
	}
	void TestIdleAnimRun()
	{
		// A new random clip starts only after the last one ends.
		if (!animation.isPlaying)
		{
			// run idle anim once
			int rr = UnityEngine.Random.Range(0, IdleAnimationNames.Length);
			gameObject.animation.Play(IdleAnimationNames[rr]);
		}
	}
	void RunToFarRandomPosition()
	{
			// to a different random position
			currentPositionNo = RandomNumber();
			
			currentPosition = randomPoint[currentPositionNo].transform.position;
			RunPreyToDestination(currentPosition, RunSpeed);
			isMoving = true;
	}
	int RandomNumber()
	{
		// Redraws until the index differs from the current one; with current 1, a draw of 1
		// repeats.
		int randomNo =   UnityEngine.Random.Range(0, randomPoint.Length);
		if (randomNo == currentPositionNo)
		{
			randomNo = RandomNumber();
		}
		return randomNo;
	}
}
