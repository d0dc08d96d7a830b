/*
 * When a mid-point prefab is assigned, creates an instance of it at startup, copies this object's
 * sprite onto it, and gives its MidPoint component the Player-tagged object and this map point.
 */
using UnityEngine;

public class MapPoint : MonoBehaviour {
	public GameObject MapPointMidPoint;
	public GameObject MapPointMidPointInstance;

	// Use this for initialization
	void Start () {
		if(MapPointMidPoint !=null)
		{
			SpriteRenderer image= this.GetComponent<SpriteRenderer>();
			
			MapPointMidPointInstance =(GameObject)Instantiate(MapPointMidPoint);
			MidPoint PointController =MapPointMidPointInstance.GetComponent<MidPoint>();
			SpriteRenderer PointImage=MapPointMidPointInstance.GetComponent<SpriteRenderer>();
			PointImage.sprite =image.sprite;
			
			PointController.Player=GameObject.FindGameObjectWithTag("Player");
			PointController.MapPoint=this.gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
