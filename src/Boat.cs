/*
 * Floats the object: it bobs vertically around its starting height and rolls about its z axis over
 * time.
 */
using UnityEngine;

public class Boat : MonoBehaviour {
	private float orgY = 0;
	private float waveSpeed = 1;
	private float moveDis = 0.2f;
	// Use this for initialization
	void Start () {
		orgY = transform.position.y;	
	}
	
	// Update is called once per frame
	void Update () {
		// Height moves within orgY ± 0.2, one full cycle about every 6.28 seconds at waveSpeed 1.
		transform.position = new Vector3(transform.position.x, orgY + moveDis * Mathf.Sin(Time.time * waveSpeed), transform.position.z);
		transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, 3*Mathf.Sin(Time.time *waveSpeed+1.5f));
	}
}
