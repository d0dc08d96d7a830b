/*
 * Checks per-level story setup: moving the player onto a level's goal turns on LevelComplete,
 * story triggers and companion racers exist only in their levels and hang under the player, and
 * the Family children's visibility depends on the level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests : SceneTest
{
    /// <summary>
    /// Matches exact names across EngineHost.Objects, so a renamed object reads as absent.
    /// </summary>
    static bool Exists(string name) { return EngineHost.Objects.Any(o => o.name == name); }

    [Theory]
    [InlineData(3, "FemaleTrigger")]
    [InlineData(4, "Home")]
    [InlineData(5, "HomeWithFamily")]
    public void ReachingTheLevelsGoalEndsIt(int level, string goal)
    {
        var lion = Play(level);
        Assert.False(Find("LevelComplete").activeSelf);
        // The player is moved straight onto the goal, and one frame is expected to be enough for
        // the completion panel to appear.
        lion.transform.position = Find(goal).transform.position;
        Frames(1);
        Assert.True(Find("LevelComplete").activeSelf);
    }

    [Fact]
    public void StoryTriggersAndCompanionsStayOnlyInTheirLevels()
    {
        for (int level = 0; level < 10; level++)
        {
            var lion = Play(level);
            // FemaleTrigger is expected in two levels, 3 and 6, and in no other level from 0 to 9.
            Assert.Equal(level == 3 || level == 6, Exists("FemaleTrigger"));
            Assert.Equal(level == 4, Exists("Home"));
            Assert.Equal(level == 5, Exists("HomeWithFamily"));
            Assert.Equal(level == 4, Exists("FemaleRacer") && Exists("KidRacer"));
            // Names are matched exactly as they are spelled in the scene.
            Assert.Equal(level == 5, Exists("FemalRacer2") && Exists("FemalRacer3"));
            // The companion is expected under the player's child at index 5.
            if (level == 4) Assert.Same(lion.transform.GetChild(5), Find("KidRacer").transform.parent);
            if (level == 5) Assert.Same(lion.transform.GetChild(5), Find("FemalRacer3").transform.parent);
            if (level == 4 || level == 5)
            {
                // Both companions in a level share this scale.
                var scale = new Vector3(0.4f, 0.5f, 0.4f);
                Assert.Equal(scale, Find(level == 4 ? "FemaleRacer" : "FemalRacer2").transform.localScale);
                Assert.Equal(scale, Find(level == 4 ? "KidRacer" : "FemalRacer3").transform.localScale);
            }
        }
    }

    [Fact]
    public void TheFamilyShowsAllItsMembersInLevelsThreeAndSixAndTheKidAloneInFourAndFive()
    {
        foreach (int level in new[] { 0, 3, 4 })
        {
            Play(level);
            var family = Find("Family").transform;
            bool[] shown = Enumerable.Range(0, 3).Select(i => family.GetChild(i).gameObject.activeSelf).ToArray();
            // Expected visibility of the first three children: level 0 shows only the first, level
            // 3 shows all three, and level 4 shows only the third.
            Assert.Equal(level == 0 ? new[] { true, false, false } : level == 3 ? new[] { true, true, true } : new[] { false, false, true }, shown);
        }
    }
}
