/*
 * When the object named Tiger_Rigged enters this trigger, hides the snow particles, turns on the
 * entry particle trigger and deactivates this object.
 */
using UnityEngine;

public class CaveParticlControllerInside : MonoBehaviour {

	public GameObject Snowparticles ;
	public GameObject EntringTrigerOfParticle ;
	public bool EntringCave ;

	// Use this for initialization
	void Start () {
		this.gameObject.SetActive (true);
		EntringCave = false ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.name == "Tiger_Rigged") {
			EntringCave =  true ;
	
			Snowparticles.SetActive (false);
			EntringTrigerOfParticle.SetActive (true);
			// Entring hides the snow particles again two seconds later.
			Invoke("Entring" , 2);
			this.gameObject.SetActive (false);
	
		}
	
	}

	void Entring()
	{
		Snowparticles.SetActive (false);

	}
}
