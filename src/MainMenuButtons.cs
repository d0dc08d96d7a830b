/*
 * Runs the main menu: wires its buttons to ad and share calls and decides when to show the rate-us
 * dialogue and the rate-us button. Start resets the "ACU" preference to 0, hides the dialogue,
 * then reopens it on certain visits using the shared MASHApplication.MainMenuDisplayCount. Because
 * "ACU" is reset on every Start, the first play press after each menu visit activates the ads
 * object and later presses show an interstitial. Update polls preferences every frame to reveal
 * the rate-us button.
 */
using UnityEngine;


using UnityEngine.UI;

public class MainMenuButtons : MonoBehaviour
{
    public GameObject RateusDialogue;
    public GameObject RatusButton;
    public GameObject ads;
	void Start ()
    {
        RatusButton.SetActive(false);

        // Falls back to a scene lookup by name when the inspector leaves the dialogue unassigned;
        // CloseRateUs below needs it set.
        if (RateusDialogue == null) 
        {
            RateusDialogue = GameObject.Find("RateUsDialogue");
            
        }
        PlayerPrefs.SetInt("ACU", 0);
        CloseRateUs();
        bool flag = false;
        // Shown on visit counts 1, 3, 6, 9 and so on (for example 1 shows, 2 skips, 3 shows);
        // count 0 never shows.
        if (MASHApplication.MainMenuDisplayCount > 0)
        {
            if (MASHApplication.MainMenuDisplayCount == 1)
            {
                flag = true;
            }
            else
            {
                if ((MASHApplication.MainMenuDisplayCount % 3) == 0)
                {
                    flag = true;
                }
            }
        }
        if (flag)
        {
            RateusDialogue.SetActive(true);
        }
        // Incremented after the check, so the first Start sees 0 and shows nothing.
        MASHApplication.MainMenuDisplayCount++;
	}

    public void CloseRateUs()
    {
        RateusDialogue.SetActive(false);
    }

    public void MoreAppsButtonClick()
    {
        AdInitializer.MoreAppsButtonPress();
    }

    public void RateUsButtonClick()
    {
        int value = PlayerPrefs.GetInt("IsUserRateAlready");
        // Storing 2 makes the Update check for 0 fail, so the rate-us button is no longer
        // revealed.
        PlayerPrefs.SetInt("IsUserRateAlready", 2);
        AdInitializer.RateUsButtonPress();
    }

    public void FBButtonClick()
    {
        AdInitializer.FBButtonClick();
    }

    public void TwitterButtonClick()
    {
        AdInitializer.TwitterButtonClick();
    }

    public void GPlusButtonClick()
    {
        AdInitializer.GPlusButtonClick();
    }

    public void PlayButtonClick()
    {
        // The ad choice below follows the scene load request in the same call.
        MASHApplication.LoadLevel("SelectionSeen");
       
       
        if (PlayerPrefs.GetInt("ACU") == 0)
        {
            ads.SetActive(true);
            PlayerPrefs.SetInt("ACU", 1);
        }
        else
        {
            AdMediator.showInterstitial();
        }
    }

  

    void Update()
    {
        int unlocked = PlayerPrefs.GetInt("UnlockedLevels");
        int unlockedchek = PlayerPrefs.GetInt("Chek");

        int cek = PlayerPrefs.GetInt("IsUserRateAlready");
        Debug.Log(cek);
        // The button is only switched on here, never off.
        if (unlocked == 6 && unlockedchek == 7 && cek == 0)
        {
            RatusButton.SetActive(true);

        }
    }//end of update
}
