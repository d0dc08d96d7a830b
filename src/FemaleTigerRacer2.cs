/*
 * Same behaviour as FemaleTigerRacer: survives only on level 4, then attaches under the Player's
 * sixth child at the world origin with a fixed scale.
 */
using UnityEngine;

public class FemaleTigerRacer2 : MonoBehaviour {
    public GameObject Player;
	// Use this for initialization
	void Start () {
	
	}
	

	void Awake () {
		if(GameConstants.levelNo==4){
          gameObject.SetActive(true);
		  
		}else{
          Destroy (this.gameObject);
        
		}
         	// Destroy is deferred, so this reparenting runs even on levels where the object is
         	// removed.
         	Player = GameObject.FindGameObjectWithTag("Player");
		        gameObject.transform.parent=Player.transform.GetChild(5);
				gameObject.transform.position = new Vector3(0,0,0);
				gameObject.transform.localScale = new Vector3 (0.4f, 0.5f, 0.4f);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
