/*
 * Builds the level selection screen from the children of two containers, locks levels past the
 * saved "UnlockedLevels" index, and shows one mission panel with its text. Start collects missions
 * and buttons, hides every mission, sets each button's first-child lock and dims locked missions,
 * then selects level 0. SelectLevelNo swaps the visible mission and enables play only for unlocked
 * levels up to index 4; NextButtonPressed saves the choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionUi : MonoBehaviour {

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
    /// Starts at 1, so the initial SelectLevelNo(0) hides mission 1, which Start has already
    /// hidden.
    /// </summary>
    private int SelectedLevelNo = 1;

	void Start () {

        // Ensures "Chek" is at least 1 after the first visit; the logged value is the one read
        // before this write.
        int chek = PlayerPrefs.GetInt("Chek");
        if (chek == 0)
        {
            PlayerPrefs.SetInt("Chek", 1);
        }
        Debug.Log(chek);
        LevelMissions = new GameObject[MissionsGO.transform.childCount];
        for (int i = 0; i < MissionsGO.transform.childCount; i++)
        {
            LevelMissions[i] = MissionsGO.transform.GetChild(i).gameObject;
            LevelMissions[i].SetActive(false);

        }
        Buttons = new GameObject[ButtonsGO.transform.childCount];
        ButtonLocks = new GameObject[Buttons.Length];
        for (int i = 0; i < ButtonsGO.transform.childCount; i++)
        {
            Buttons[i] = ButtonsGO.transform.GetChild(i).gameObject;
            // Each button's first child is taken as its lock overlay.
            ButtonLocks[i] = Buttons[i].transform.GetChild(0).gameObject;
           int value= PlayerPrefs.GetInt("UnlockedLevels");
           // Indices up to the saved unlock index are open; with UnlockedLevels 2, levels 0 to 2
           // are unlocked and 3 onward locked.
           if (i <= value)
            {
               ButtonLocks[i].SetActive(false);
               
           }
            else
            {
               ButtonLocks[i].SetActive(true);
               // Missions are indexed by button index, so the missions container needs at least as
               // many children as the buttons container.
               LevelMissions[i].GetComponent<Image>().color = new Color(1, 1, 1, 0.19607843f);
              
            }
            
        }
        SelectLevelNo(0);

    }
    public void LevelDidSelected(int lNo)
    {
        SelectLevelNo(lNo);
    }

    public void SelectLevelNo(int lNo)
    {
        // Only indices 0 to 4 go through the unlock check; higher ones always show as locked with
        // no play button.
        if (lNo <= 4)
        {
            LevelMissions[SelectedLevelNo].SetActive(false);
            SelectedLevelNo = lNo;
            LevelMissions[SelectedLevelNo].SetActive(true);

            int lockno = PlayerPrefs.GetInt("UnlockedLevels");
            if (SelectedLevelNo <= lockno)
            {

                LevelMissionLabel.GetComponent<Text>().color = Color.white;

                LockText.SetActive(false);
                PlayButton.SetActive(true);
            }
            else
            {
                // A locked level keeps its mission text but fades the label to low alpha and swaps
                // the play button for the lock text.
                LevelMissionLabel.GetComponent<Text>().color = new Color(1, 1, 1, 0.078431375f);

                LockText.SetActive(true);
                PlayButton.SetActive(false);
            }
            LevelMissionLabel.text = LevelMissionTexts[SelectedLevelNo];
        }
        else
        {
            PlayButton.SetActive(false);    
            LevelMissions[SelectedLevelNo].SetActive(false);
            SelectedLevelNo = lNo;
            LevelMissions[SelectedLevelNo].SetActive(true);
            LevelMissionLabel.GetComponent<Text>().color = Color.white;
            LevelMissionLabel.text = LevelMissionTexts[SelectedLevelNo];
            LockText.SetActive(true);
            ButtonLocks[SelectedLevelNo].SetActive(true);


        }
    }

    public void NextButtonPressed()
    {
        PlayerPrefs.SetInt("SelectedLevel", SelectedLevelNo);
        Debug.Log("Selected Level is " +PlayerPrefs.GetInt("SelectedLevel"));
        // Restores normal time flow in case the game was left paused.
        Time.timeScale = 1;
    }

    public void BackButtonPressed()
    {
        
    }
  

    void Update() {
	


    }
}//end of class
