using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay screen, on the object named "UI": level complete and game over panels, the damage
/// indicator and the walk/run shift button.
/// </summary>
public class UIHandler : MonoBehaviour {
	public GameObject GameCompletePanel;
	public GameObject GameOverPanel;
	public GameObject DamageIndicator;
	public GameObject ShiftButton;
	public ThirdPersonController player;

	public void Gamecomplete()
	{
		GameCompletePanel.SetActive (true);
		// Only finishing the highest open level opens the next one, so replaying an old level or
		// a second call opens nothing. Chek follows it for the main menu's rate button.
		if (GameConstants.levelNo == PlayerPrefs.GetInt ("UnlockedLevels")) {
			PlayerPrefs.SetInt ("UnlockedLevels", GameConstants.levelNo + 1);
			PlayerPrefs.SetInt ("Chek", PlayerPrefs.GetInt ("Chek") + 1);
		}
		AdInitializer.ShowGameCompleteScreenAdd ();
	}

	public void GameOver()
	{
		GameOverPanel.SetActive (true);
		AdInitializer.ShowGameFaillScreenAdd ();
	}

	public void DoDamage()
	{
		DamageIndicator.SetActive (true);
		Invoke ("HideDamage", 0.5f);
	}

	void HideDamage()
	{
		DamageIndicator.SetActive (false);
	}

	public void ShiftButtonClick()
	{
		player.walking = !player.walking;
		ShiftButton.GetComponent<Image> ().color = player.walking ? Color.white : Color.gray;
	}
}
