/*
 * Rate-us dialog buttons: both hide the dialog and finish through Gamecomplete. Rating also saves
 * IsUserRateAlready and opens the store.
 */
using UnityEngine;
using UnityEngine.UI;


public class RatusControlingButtons : MonoBehaviour {

	public GameObject RateusDialogue;



	void Start () {
		
	}

	public UIHandler uihandlerScript;

	public void RateUsButtonClick()
	{
		PlayerPrefs.GetInt ("IsUserRateAlready");

		PlayerPrefs.SetInt("IsUserRateAlready",1);

		AdInitializer.RateUsButtonPress();
		RateusDialogue.SetActive(false);
		// Invoke defers Gamecomplete out of this click handler.
		Invoke("gamcomplet", 0);
	}
	public void NoRateUsButtonOnClick()
	{
		RateusDialogue.SetActive(false);
		uihandlerScript.Gamecomplete();
		
	}


	void gamcomplet()
	{
		uihandlerScript.Gamecomplete();
	}
}
