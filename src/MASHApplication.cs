using UnityEngine;

/// <summary>
/// State that lasts for the whole run, and the level loading that the menus go through.
/// </summary>
public static class MASHApplication {
	/// <summary>
	/// How many times the main menu has started in this run; MainMenuButtons raises it.
	/// </summary>
	public static int MainMenuDisplayCount;

	public static void LoadLevel(string levelName)
	{
		Application.LoadLevel (levelName);
	}
}
