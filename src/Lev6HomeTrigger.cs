/*
 * Exists only when levelNo is 5; a Player-tagged collider entering calls Gamecomplete.
 */
using UnityEngine;

public class Lev6HomeTrigger : MonoBehaviour {
	public UIHandler uihandlerScript;
	void Awake () {
		if(GameConstants.levelNo!=5){
          Destroy (this.gameObject);
		  
		}else
           gameObject.SetActive(true);
        
	}
	
	void OnTriggerEnter(Collider other)
	{
        if(other.gameObject.tag == "Player"){
           uihandlerScript.Gamecomplete();
        }
	}
}
