/*
 * Keeps itself only on level 5, then reparents under the Player's sixth child at the world origin
 * with a fixed scale.
 */
using UnityEngine;

public class Lev6Script : MonoBehaviour {
	
    public GameObject Player;
	// Use this for initialization
	void Awake () {
		if(GameConstants.levelNo==5){
          gameObject.SetActive(true);
		  
		}else{
          Destroy (this.gameObject);
        
		}
         	// Destroy is deferred, so this still runs on other levels.
         	Player = GameObject.FindGameObjectWithTag("Player");
		        gameObject.transform.parent=Player.transform.GetChild(5);
				gameObject.transform.position = new Vector3(0,0,0);
				gameObject.transform.localScale = new Vector3 (0.4f, 0.5f, 0.4f);
	}
}
