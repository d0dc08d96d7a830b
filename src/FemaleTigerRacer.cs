/*
 * Keeps itself only on level 4, then reparents under the Player's sixth child, moves to the world
 * origin and rescales.
 */
using UnityEngine;

public class FemaleTigerRacer : MonoBehaviour {
    public GameObject Player;
	// Use this for initialization
	void Awake () {
		if(GameConstants.levelNo==4){
          gameObject.SetActive(true);
		  
		}else{
          Destroy (this.gameObject);
        
		}
         	// Destroy takes effect at frame end, so these lines run on every level.
         	Player = GameObject.FindGameObjectWithTag("Player");
		        gameObject.transform.parent=Player.transform.GetChild(5);
				gameObject.transform.position = new Vector3(0,0,0);
				gameObject.transform.localScale = new Vector3 (0.4f, 0.5f, 0.4f);
	}
}
