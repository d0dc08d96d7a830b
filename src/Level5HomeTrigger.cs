/*
 * Exists only on level 4, where a Player-tagged collider entering the trigger calls Gamecomplete.
 */
using UnityEngine;

public class Level5HomeTrigger : MonoBehaviour {
	public UIHandler uihandlerScript;
	// Use this for initialization
	void Start () {
	
	}
	void Awake () {
		if(GameConstants.levelNo!=4){
          Destroy (this.gameObject);
		  
		}else
           gameObject.SetActive(true);
        
	}
	
	void OnTriggerEnter(Collider other)
	{
        // Rechecks the level, so Gamecomplete is only called on level 4.
        if(other.gameObject.tag == "Player" && GameConstants.levelNo ==4){
           uihandlerScript.Gamecomplete();
        }
	}
}
