/*
 * Drives a level-select screen whose panels and buttons are read from the children of MissionsGO
 * and ButtonsGO. Start locks every level whose index is greater than the saved "UnlockedLevels",
 * then selects level 0. Selecting a level swaps the visible mission panel, sets
 * GameConstants.levelNo, and shows either the play button or the lock text.
 */
using UnityEngine;
using UnityEngine.UI;

public class New : MonoBehaviour {

    public GameObject MissionsGO;
    public GameObject ButtonsGO;

    public GameObject[] LevelMissions;
    public GameObject[] Buttons;
    public GameObject[] ButtonLocks;
    public GameObject PlayButton;

    public string[] LevelMissionTexts;


    public Text LevelMissionLabel;
    public GameObject LockText;

    /// <summary>
    /// Starts at 1, so the first SelectLevelNo(0) deactivates panel 1, which is already hidden;
    /// MissionsGO needs at least two children.
    /// </summary>
    int SelectedLevelNo = 1;

    void Start () {
		// GetInt returns 0 for a missing key, so the flag becomes 1 on the first run.
		int Chek = PlayerPrefs.GetInt("Chek");

        if(Chek ==0 )
        {
            PlayerPrefs.SetInt("Chek",1);
        }

        Debug.Log(PlayerPrefs.GetInt("Chek"));

        // The arrays are rebuilt from the child counts, replacing anything assigned in the
        // inspector.
        LevelMissions = new GameObject[MissionsGO.transform.childCount];
        for (int i = 0; i < MissionsGO.transform.childCount; i ++) {
            LevelMissions[i] = MissionsGO.transform.GetChild(i).gameObject;
            LevelMissions[i].SetActive(false);
        }

        Buttons = new GameObject[ButtonsGO.transform.childCount];
        ButtonLocks = new GameObject[Buttons.Length];
        for (int i = 0; i < ButtonsGO.transform.childCount; i++) {
            Buttons[i] = ButtonsGO.transform.GetChild(i).gameObject;
            // The lock icon must be each button's second child; a button with fewer than two
            // children throws here.
            ButtonLocks[i] = Buttons[i].transform.GetChild(1).gameObject;

            int unlockednumber = PlayerPrefs.GetInt("UnlockedLevels");
            Debug.Log(unlockednumber);
            // Level i is open when i <= UnlockedLevels. For example, a saved value of 2 opens
            // indices 0 to 2 and locks 3. With no saved value, only level 0 is open.
            if (i <= unlockednumber)
            {
                ButtonLocks[i].SetActive(false);
            }
            else
            {
                ButtonLocks[i].SetActive(true);
                // LevelMissions is indexed by button position, so MissionsGO needs at least as
                // many children as ButtonsGO.
                LevelMissions[i].GetComponent<Image>().color = new Color(1,1,1,50/255f);
            }
        }

        SelectLevelNo(0);
    }

    public void LevelDidSelected(int lNo) {
        SelectLevelNo(lNo);
    }


    public void SelectLevelNo(int lNo) {

        // The old panel is hidden before the index changes, so only one panel is visible at a
        // time.
        LevelMissions[SelectedLevelNo].SetActive(false);
        SelectedLevelNo = lNo;
        GameConstants.levelNo = SelectedLevelNo;
        LevelMissions[SelectedLevelNo].SetActive(true);

        int Unlockedlevelnumber = PlayerPrefs.GetInt("UnlockedLevels");

        // Uses the same unlock rule as Start.
        if (SelectedLevelNo <= Unlockedlevelnumber)
        {
           
            LevelMissionLabel.GetComponent<Text>().color = Color.white;
            LockText.SetActive(false);
            PlayButton.SetActive(true);
        }
        else
        {
            LevelMissionLabel.GetComponent<Text>().color = new Color(1, 1, 1, 20/255f);
            LockText.SetActive(true);
            PlayButton.SetActive(false);
        }

        // LevelMissionTexts needs an entry for every selectable index.
        LevelMissionLabel.text = LevelMissionTexts[SelectedLevelNo];
    }

    public void NextButtonPressed() {
        Debug.Log("Selected Level is " + PlayerPrefs.GetInt("SelectedLevel"));
        MASHApplication.LoadLevel("GamePlayScene");
        // Time.timeScale persists across scenes, so setting it to 1 keeps a paused value from
        // carrying into gameplay.
        Time.timeScale = 1;
    }

    public void BackButtonPressed() {
        MASHApplication.LoadLevel("MainMenu");
    }


}
