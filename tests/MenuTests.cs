/*
 * Checks the menus, level select and store links, and runs the console program end to end. The
 * first test scripts Program.Main through Console.SetIn, then starts a second process to show that
 * saved prefs unlock level 1 across runs. Other tests load MainMenu or SelectionSeen, press
 * buttons directly and read Application.lastOpenedURL, Application.loadedLevelName and
 * PlayerPrefs. Tests that change AdInitializer statics restore them in finally, because the
 * per-test reset does not cover them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    const string StorePage = "https://play.google.com/store/apps/details?id=com.example.policestaffduty.bus";

    [Fact]
    public void TheStartPlaysLevelZeroFromTheMenuPassesOverAMistypedCommandAndTheNextStartFindsLevelOneOpen()
    {
        // Two attacks kill the nearest zebra, and its body is removed 10 s later.
        string zebras = string.Concat(Enumerable.Repeat("DudePlayer Attack\nwait 1.5\nDudePlayer Attack\nwait 12.5\n", 4));
        // "Nobody Here" names no object and "wait" has no argument. The program prints an error
        // for each line and carries on with the rest.
        Console.SetIn(new StringReader(string.Join("\n", "MainMenu PlayButtonClick", "Selection LevelDidSelected 0",
            "Play NextButtonPressed", zebras + "Nobody Here", "wait", "show LevelComplete", "prefs")));
        string printed = Printed(Program.Main);
        Assert.Contains("LoadLevel: GamePlayScene", printed);
        Assert.Contains("There is no active object named Nobody", printed);
        Assert.Contains("Cannot read the arguments of \"wait\"", printed);
        Assert.Contains("LevelComplete: active", printed);
        // The prefs dump must show that level 1 is open.
        Assert.Contains("UnlockedLevels = 1", printed);
        // The second start is a new program, which reads back what the first one saved.
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        // The built program is run with dotnet from the test output folder.
        using (var program = Process.Start(start))
        {
            // Level 2 is still locked in this run, so Play is hidden and pressing it fails. Level
            // 1 is open and shows Play.
            program.StandardInput.Write(string.Join("\n", "MainMenu PlayButtonClick", "Selection LevelDidSelected 2",
                "Play NextButtonPressed", "Selection LevelDidSelected 1", "show Play"));
            // Closing input ends the script, so the process exits and ReadToEnd returns.
            program.StandardInput.Close();
            string next = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
            Assert.Contains("There is no active object named Play", next);
            Assert.Contains("Play: active", next);
        }
    }

    [Fact]
    public void PlayLoadsLevelSelectShowingTheAdsObjectFirstAndThenAnInterstitial()
    {
        EngineHost.Load("MainMenu");
        var menu = Find<MainMenuButtons>("MainMenu");
        Assert.False(Find("RateButton").activeSelf);
        menu.PlayButtonClick();
        // The first click only shows the Ads object. The second prints the interstitial request,
        // and the scene changes one frame later.
        Assert.True(Find("Ads").activeSelf);
        Assert.Contains("interstitial", Printed(menu.PlayButtonClick));
        EngineHost.Frame();
        Assert.Equal("SelectionSeen", Application.loadedLevelName);
    }

    [Fact]
    public void RateUsDialogueShowsOnMenuVisitsOneThreeSixAndNine()
    {
        var shown = new List<int>();
        // Of ten loads, the dialogue shows on the second, fourth, seventh and tenth (indices 1, 3,
        // 6 and 9).
        for (int visit = 0; visit < 10; visit++)
        {
            EngineHost.Load("MainMenu");
            if (Find("RateUsDialogue").activeSelf) shown.Add(visit);
        }
        Assert.Equal(new[] { 1, 3, 6, 9 }, shown);
    }

    [Fact]
    public void RateButtonShowsAtSixLevelsAndChekSevenUntilThePlayerRates()
    {
        // This sets six open levels and Chek 7; the frame after loading is when the button is
        // checked.
        PlayerPrefs.SetInt("UnlockedLevels", 6);
        PlayerPrefs.SetInt("Chek", 7);
        EngineHost.Load("MainMenu");
        EngineHost.Frame();
        Assert.True(Find("RateButton").activeSelf);
        // Rating once keeps the button hidden on later loads.
        Find<MainMenuButtons>("MainMenu").RateUsButtonClick();
        EngineHost.Load("MainMenu");
        EngineHost.Frame();
        Assert.False(Find("RateButton").activeSelf);
    }

    [Fact]
    public void MenuButtonsOpenTheStoreBrandAndSocialPages()
    {
        EngineHost.Load("MainMenu");
        var menu = Find<MainMenuButtons>("MainMenu");
        // Loading the menu stops the screen from sleeping.
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        menu.RateUsButtonClick();
        Assert.Equal(StorePage, Application.lastOpenedURL);
        menu.MoreAppsButtonClick();
        Assert.Equal(AdInitializer.MORE_APPS_URL_MASH, Application.lastOpenedURL);
        menu.FBButtonClick();
        Assert.Contains("facebook.com", Application.lastOpenedURL);
        menu.TwitterButtonClick();
        Assert.Contains("twitter.com", Application.lastOpenedURL);
        menu.GPlusButtonClick();
        Assert.Contains("plus.google.com", Application.lastOpenedURL);
    }

    [Fact]
    public void IdsLoadOnlyOnceARun()
    {
        // The first load reads the ids. A static changed afterwards must survive a second load.
        EngineHost.Load("MainMenu");
        string loaded = AdInitializer.ANDROID_PACKAGE;
        AdInitializer.ANDROID_PACKAGE = "changed";
        try
        {
            EngineHost.Load("MainMenu");
            Assert.Equal("changed", AdInitializer.ANDROID_PACKAGE);
        }
        finally
        {
            // Restores the value, since statics outlive the per-test reset.
            AdInitializer.ANDROID_PACKAGE = loaded;
        }
    }

    [Fact]
    public void MoreAppsOpensThePageOfEitherBrandAndNothingForAnother()
    {
        Brand loaded = AdInitializer.ApplicationUploadBrand;
        try
        {
            AdInitializer.ApplicationUploadBrand = Brand.SolviTia;
            AdInitializer.MoreAppsButtonPress();
            Assert.Equal(AdInitializer.MORE_APPS_URL_BIGO, Application.lastOpenedURL);
            // With the value 2 for the brand, the press prints nothing.
            AdInitializer.ApplicationUploadBrand = (Brand)2;
            Assert.Equal("", Printed(AdInitializer.MoreAppsButtonPress));
        }
        finally
        {
            AdInitializer.ApplicationUploadBrand = loaded;
        }
    }

    [Fact]
    public void LevelSelectLocksLevelsAboveTheOpenOnesAndPlaysTheChosenOne()
    {
        // With two open levels, Level2's lock child is hidden and Level3's is shown, and
        // Mission3's alpha drops to 50/255.
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        EngineHost.Load("SelectionSeen");
        // Loading level select sets Chek to 1 from the cleared prefs.
        Assert.Equal(1, PlayerPrefs.GetInt("Chek"));
        Assert.False(Find("Level2").transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Find("Level3").transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(1f, Find<Image>("Mission2").color.a);
        Assert.Equal(50 / 255f, Find<Image>("Mission3").color.a);
        Assert.True(Find("Mission0").activeSelf);
        var selection = Find<New>("Selection");
        selection.LevelDidSelected(2);
        Assert.False(Find("Mission0").activeSelf);
        Assert.True(Find("Mission2").activeSelf);
        Assert.Equal(Scenes.Missions[2], Find<Text>("MissionLabel").text);
        Assert.True(Find("Play").activeSelf);
        Assert.False(Find("LockText").activeSelf);
        // The time scale is zeroed first, so the check for 1 shows that NextButtonPressed restores
        // it.
        Time.timeScale = 0;
        selection.NextButtonPressed();
        EngineHost.Frame();
        Assert.Equal("GamePlayScene", Application.loadedLevelName);
        Assert.Equal(2, GameConstants.levelNo);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PickingALockedLevelShowsTheLockTextInsteadOfPlayAndBackGoesToTheMenu()
    {
        EngineHost.Load("SelectionSeen");
        var selection = Find<New>("Selection");
        // Level 5 is locked with cleared prefs, and the label fades to an alpha of 20/255.
        selection.LevelDidSelected(5);
        Assert.True(Find("LockText").activeSelf);
        Assert.False(Find("Play").activeSelf);
        Assert.Equal(20 / 255f, Find<Text>("MissionLabel").color.a);
        selection.BackButtonPressed();
        EngineHost.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
