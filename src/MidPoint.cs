/*
 * Places this sprite Distance units from the player toward MapPoint and shows it only while
 * MapPoint is at least that far away; when closer, MapPoint's own sprite shows instead.
 */
using UnityEngine;

public class MidPoint : MonoBehaviour {
	public GameObject Player;
	public GameObject MapPoint;
	public SpriteRenderer Image;
					
	public float Distance = 250;
	public SpriteRenderer MapPointImage;
	// Use this for initialization
	void Start () {
		Image = gameObject.GetComponent<SpriteRenderer> ();
		MapPointImage = MapPoint.GetComponent<SpriteRenderer>();
	}
	public Vector3 LerpByDistance(Vector3 A, Vector3 B, float x)
	{
		// x is an absolute distance, not a fraction: A=(0,0,0), B=(10,0,0), x=3 gives (3,0,0).
		Vector3 P = x * Vector3.Normalize(B - A) + A;
		return P;
	}
	// Update is called once per frame
	void Update () {
		transform.position = LerpByDistance (Player.transform.position, MapPoint.transform.position, Distance);
		float dist = Vector3.Distance (Player.transform.position, MapPoint.transform.position);

				if (dist < Distance) {
						Image.enabled = false;
						MapPointImage.enabled = true;
				} else {
						Image.enabled = true;
						MapPointImage.enabled = false;
				} 
	}
}
