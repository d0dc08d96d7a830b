/*
 * Plays levels through GamePlayScene and checks objectives, scoring, completion, rating prompts,
 * unlocking, the walk toggle, attack damage and energy. A kill sets an animal's health to 0 and
 * runs two frames; the test then reads the score text, the completion bar and the LevelComplete
 * object. Prefs written during a test stay visible to a second Play in the same test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    static Animals[] Animals(string name)
    {
        // Returns an empty array when no object has the name, so Assert.Empty can check that a
        // species is absent.
        return EngineHost.Objects.Where(o => o.name == name).Select(o => o.GetComponent<Animals>()).ToArray();
    }

    static void Kill(string name)
    {
        foreach (var animal in Animals(name)) animal.AnimalCurrentHealth = 0;
        // Two frames are what a kill takes to count toward score and completion.
        Frames(2);
    }

    [Fact]
    public void LevelZeroAsksForFourZebrasAndEachKillFillsTheBarUntilItEnds()
    {
        var lion = Play(0);
        Assert.Equal("> Kill Four Zebras", Find<Text>("ObjText").text);
        Assert.Equal("ZEBRA", Find<Image>("ObjImage").sprite.name);
        Assert.Equal(Find("Start0").transform.position, lion.transform.position);
        var zebras = Animals("ZEBRA");
        // Child 3 is active on the zebras, the level's target, and inactive on a rhinoceros.
        Assert.True(zebras[0].transform.GetChild(3).gameObject.activeSelf);
        Assert.False(Animals("RHINOCEROS")[0].transform.GetChild(3).gameObject.activeSelf);
        zebras[0].AnimalCurrentHealth = 0;
        Frames(2);
        Assert.Equal("25%", Find<Text>("Score").text);
        // The completion bar's x scale follows the score: one kill out of four gives 0.25.
        Assert.Equal(0.25f, Find("CompletionBar").transform.localScale.x);
        Assert.False(Find("LevelComplete").activeSelf);
        zebras[1].AnimalCurrentHealth = 0;
        Frames(2);
        Assert.Equal("50%", Find<Text>("Score").text);
        // This kills the two remaining zebras and zeroes again the two that are already dead.
        Kill("ZEBRA");
        Assert.Equal("100%", Find<Text>("Score").text);
        Assert.True(Find("LevelComplete").activeSelf);
    }

    [Fact]
    public void LevelSevenEndsOnlyWhenEveryRabbitIsKilled()
    {
        Play(7);
        Animals("RABBIT")[0].AnimalCurrentHealth = 0;
        Frames(2);
        Assert.False(Find("LevelComplete").activeSelf);
        Kill("RABBIT");
        Assert.True(Find("LevelComplete").activeSelf);
    }

    [Fact]
    public void KillsOfOtherAnimalsAreNotCounted()
    {
        Play(0);
        Kill("RHINOCEROS");
        // Rhinoceros kills leave the zebra objective at 0%.
        Assert.Equal("0%", Find<Text>("Score").text);
        Assert.False(Find("LevelComplete").activeSelf);
    }

    [Fact]
    public void TheBearLevelAsksANeverAskedPlayerToRateFirstAndNoThanksCompletesIt()
    {
        Play(2);
        Kill("BEAR");
        // With cleared prefs the player has never been asked, so the bear kill shows the rate
        // dialog in place of LevelComplete.
        Assert.True(Find("RateDialog").activeSelf);
        Assert.False(Find("LevelComplete").activeSelf);
        Find<RatusControlingButtons>("RateDialog").NoRateUsButtonOnClick();
        Assert.False(Find("RateDialog").activeSelf);
        Assert.True(Find("LevelComplete").activeSelf);
        // The second Play keeps the prefs written by the first, so the dialog is skipped and the
        // level completes at once.
        Play(2);
        Kill("BEAR");
        Assert.False(Find("RateDialog").activeSelf);
        Assert.True(Find("LevelComplete").activeSelf);
    }

    [Fact]
    public void RatingInGameRecordsItOpensTheStorePageAndCompletesTheLevel()
    {
        Play(2);
        Kill("BEAR");
        Find<RatusControlingButtons>("RateDialog").RateUsButtonClick();
        // One frame after the click, the store page has been opened and the rating recorded.
        EngineHost.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("IsUserRateAlready"));
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.policestaffduty.bus", Application.lastOpenedURL);
        Assert.False(Find("RateDialog").activeSelf);
        Assert.True(Find("LevelComplete").activeSelf);
    }

    [Fact]
    public void BearsLeaveLevelsThreeToFive()
    {
        // Bears are absent in levels 3 and 5, while the other species are there.
        Play(3);
        Assert.Empty(Animals("BEAR"));
        Assert.NotEmpty(Animals("ZEBRA"));
        Play(5);
        Assert.Empty(Animals("BEAR"));
        Assert.NotEmpty(Animals("ELEPHANT"));
    }

    [Fact]
    public void FinishingTheHighestOpenLevelOpensTheNextOnceAndAsksForAnAd()
    {
        Play(0);
        // Chek at 1, with UnlockedLevels cleared to 0, makes level 0 the highest open level.
        PlayerPrefs.SetInt("Chek", 1);
        var ui = Find<UIHandler>("UI");
        // The first call prints the interstitial request, opens level 1 and moves Chek to 2. The
        // second call changes neither value.
        Assert.Contains("interstitial", Printed(ui.Gamecomplete));
        ui.Gamecomplete();
        Assert.True(Find("LevelComplete").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal(2, PlayerPrefs.GetInt("Chek"));
        // With 3 levels open, completing level 0 does not raise the count.
        PlayerPrefs.SetInt("UnlockedLevels", 3);
        ui.Gamecomplete();
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void ShiftButtonStartsGreyAndTogglesWalkingWhiteAndRunningGrey()
    {
        var lion = Play(0);
        // Running is the default and shows grey; walking shows white.
        Assert.Equal(Color.gray, Find<Image>("ShiftButton").color);
        lion.walikeg();
        Assert.True(lion.player.walking);
        Assert.Equal(Color.white, Find<Image>("ShiftButton").color);
        lion.walikeg();
        Assert.False(lion.player.walking);
        Assert.Equal(Color.gray, Find<Image>("ShiftButton").color);
    }

    [Fact]
    public void AnAttackCostsTheNearestVisibleAnimalInRangeTenHealthASecondWhileItPlays()
    {
        var lion = Play(0);
        var zebras = Animals("ZEBRA");
        // The fourth zebra's renderer is off, so only the third, the nearest visible zebra in
        // range, takes damage.
        zebras[3].r.enabled = false;
        lion.player.Attack();
        EngineHost.RunSeconds(1);
        // Zebras that are not hit read 20. The third loses 10 in the first second and nothing in
        // the next, once the attack has ended.
        Assert.Equal(new[] { 20, 20, 10, 20 }, zebras.Select(z => z.AnimalCurrentHealth));
        EngineHost.RunSeconds(1);
        Assert.Equal(new[] { 20, 20, 10, 20 }, zebras.Select(z => z.AnimalCurrentHealth));
    }

    [Fact]
    public void EnergyDrainsWhileRunningAndRefillsWhenIdle()
    {
        var lion = Play(0);
        // A finger at (190, 100) holds the joystick to run. After 3 s energy is between 95 and
        // 96.5, and the bar's x scale equals energy / 100 to two places.
        Input.PutFinger(new Vector2(190, 100));
        EngineHost.RunSeconds(3);
        Assert.InRange(lion.LionCurrentEnergy, 95, 96.5f);
        Assert.Equal(lion.LionCurrentEnergy / 100, Find("EnergyBar").transform.localScale.x, 2);
        Input.LiftFinger();
        // The 0.2 s wait lets the run stop. The next 0.1 s must refill 0.7 to 0.9, roughly 8 a
        // second.
        EngineHost.RunSeconds(0.2f);
        float rested = lion.LionCurrentEnergy;
        EngineHost.RunSeconds(0.1f);
        Assert.InRange(lion.LionCurrentEnergy - rested, 0.7f, 0.9f);
    }

    [Fact]
    public void LowEnergyForcesWalkingThenBlocksAttackAndJump()
    {
        var lion = Play(0);
        // At 20.5 the lion is forced to walk and cannot run, but it can still attack.
        lion.LionCurrentEnergy = 20.5f;
        EngineHost.Frame();
        Assert.True(lion.player.walking);
        Assert.False(lion.CanRun);
        Assert.True(lion.CanAttack);
        // At 17, attack and jump are refused: the calls change neither isAttacking nor Grounded.
        lion.LionCurrentEnergy = 17;
        EngineHost.Frame();
        Assert.False(lion.CanAttack);
        Assert.False(lion.CanJump);
        lion.player.Attack();
        lion.player.Jump();
        Assert.False(lion.player.isAttacking);
        Assert.True(lion.player.Grounded);
        // Raising energy to 18.5 does not give back the attack.
        lion.LionCurrentEnergy = 18.5f;
        EngineHost.Frame();
        Assert.False(lion.CanAttack);
    }
}
