/*
 * When the object named "DudePlayer" touches this surface while the lion is flagged as in water,
 * it stops the player walking and greys the shift button.
 */
using UnityEngine;

public class SurfaceCollision : MonoBehaviour
{
    public ThirdPersonController player;
    public LionController controller;
    public GameObject ShiftButton;
    Color ButtonColor;
	void Start ()
    {
        ButtonColor = ShiftButton.GetComponent<UnityEngine.UI.Image>().color;
	}
	

	void Update ()
    {
	    
	}

    void OnCollisionEnter(Collision col)
    {

        if(col.gameObject.name == "DudePlayer")
        {
            if (controller.isLionInWater == true)
            {
               
                player.walking = false;
                ShiftButton.GetComponent<UnityEngine.UI.Image>().color = Color.gray;
                
            }

            // Cleared on every contact with that player, so only the first contact after the flag
            // is set greys the button.
            controller.isLionInWater = false;
        }
    }
}
