/*
 * Survives only on levels 3 and 6 and ends the game through UIHandler.Gamecomplete when a
 * Player-tagged collider enters its trigger.
 */
using UnityEngine;

public class FemaleTrigger : MonoBehaviour {
public UIHandler uihandlerScript;

    void Awake()
    {
        if(GameConstants.levelNo==3||GameConstants.levelNo==6){
          gameObject.SetActive(true);
        }else       
          Destroy (this.gameObject);
         if(GameConstants.levelNo==6)
         {
             // On level 6 the BoxCollider is turned off, so that collider can't raise
             // OnTriggerEnter.
             gameObject.GetComponent<BoxCollider>().enabled=false;
         }
    }
    void Start()
    {
    }
    

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player"){
           uihandlerScript.Gamecomplete();
        }
    }

}
