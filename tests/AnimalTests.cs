/*
 * Drives level scenes frame by frame and checks how animals react to the lion: fleeing, dying,
 * healing it, being carried, attacking it and playing ambient clips. Each test gets its scene from
 * Play or builds objects itself, then advances time with Frames or EngineHost.RunSeconds before it
 * asserts on clips, positions, health and UI objects. Components that would interfere, such as
 * LionPrey, are switched off before any time runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AnimalTests : SceneTest
{
    /// <summary>
    /// Picks by position among the objects named ZEBRA in EngineHost.Objects order, so index 3 is
    /// the fourth zebra; ElementAt throws when there are fewer.
    /// </summary>
    static Animals Zebra(int index)
    {
        return EngineHost.Objects.Where(o => o.name == "ZEBRA").ElementAt(index).GetComponent<Animals>();
    }

    /// <summary>Brings the lion within 2 units: the animal runs to the other point, then idles there.</summary>
    static void AssertRunsFromTheLionToTheOtherPoint(LionController lion, Animals animal)
    {
        // This puts the lion 2 units behind the animal on z. After 7 s the animal must be idle
        // within 0.5 of (-15, 0, 5).
        lion.transform.position = animal.transform.position - new Vector3(0, 0, 2);
        Frames(1);
        Assert.True(animal.animation.IsPlaying("Run"));
        EngineHost.RunSeconds(7);
        Assert.True(animal.animation.IsPlaying("Idle"));
        Assert.InRange(Vector3.Distance(animal.transform.position, new Vector3(-15, 0, 5)), 0, 0.5f);
    }

    [Fact]
    public void ADeadAnimalHealsTheLionToAtMostAHundredThenSinksTenUnitsAndIsDestroyed()
    {
        var lion = Play(0);
        var zebra = Zebra(0);
        // With LionPrey off, the body is still present 15 s after death.
        // ADeadPreyIsRemovedTenSecondsLater leaves LionPrey on and sees the body gone by 10.1 s.
        zebra.GetComponent<LionPrey>().enabled = false;
        var alarm = Find<Animator>("HealthBar");
        // 95 is close to the cap, so ending at exactly 100 checks the upper bound of the heal.
        lion.LionCurrentHealth = 95;
        zebra.AnimalCurrentHealth = 0;
        Frames(2);
        Assert.True(zebra.animation.IsPlaying("Death"));
        Assert.Equal(100, lion.LionCurrentHealth);
        Assert.True(alarm.GetBool("HelthBarAlarm"));
        // One dead zebra out of the four the level asks for reads as 25%.
        Assert.Equal("25%", Find<UnityEngine.UI.Text>("Score").text);
        // After 2.1 s the alarm flag must be cleared and the Idle flag set.
        EngineHost.RunSeconds(2.1f);
        Assert.False(alarm.GetBool("HelthBarAlarm"));
        Assert.True(alarm.GetBool("Idle"));
        EngineHost.RunSeconds(13);
        // About 15 s after death the body sits near y = -5, and after 11 s more it has been
        // destroyed.
        Assert.InRange(zebra.transform.position.y, -5.5f, -4.5f);
        EngineHost.RunSeconds(11);
        // The test compares with ==, so a destroyed component counts as null, as in Unity.
        Assert.True(zebra == null);
    }

    [Fact]
    public void InLevelSixTheLionCarriesTheBodyIntoTheCaveWhoseColliderItSwitchesOn()
    {
        var lion = Play(6);
        var female = Find<BoxCollider>("FemaleTrigger");
        Assert.False(female.enabled);
        var hippo = EngineHost.Objects.First(o => o.name == "HIPPOPOTAMUS");
        hippo.GetComponent<Animals>().AnimalCurrentHealth = 0;
        // 1.1 s lets the death register and the lion pick up the body.
        EngineHost.RunSeconds(1.1f);
        Assert.Same(lion.transform, hippo.transform.parent);
        Assert.True(female.enabled);
        Assert.False(hippo.GetComponent<BoxCollider>().enabled);
        // LevelComplete is hidden first, so the last check passes only if carrying the body shows
        // it again.
        Find("LevelComplete").SetActive(false);
        // A finger held at (100, 190) steers the lion, and four seconds of this must end with
        // LevelComplete shown.
        Input.PutFinger(new Vector2(100, 190));
        EngineHost.RunSeconds(4);
        Assert.True(Find("LevelComplete").activeSelf);
    }

    [Fact]
    public void PreyFleesFromTheLionToAnotherPointAndIdlesThereOutOfView()
    {
        var lion = Play(0);
        var zebra = Zebra(3);
        // A zebra out of the lion's reach starts either idling or eating.
        Assert.True(zebra.animation.IsPlaying("Idle") || zebra.animation.IsPlaying("Eat"));
        AssertRunsFromTheLionToTheOtherPoint(lion, zebra);
        // After fleeing, the zebra is also reported as outside the view range.
        Assert.False(zebra.isInViewRange);
    }

    [Fact]
    public void ADeadPreyIsRemovedTenSecondsLater()
    {
        Play(0);
        var zebra = Zebra(0);
        zebra.AnimalCurrentHealth = 0;
        // The waits of 9.9 s and 10.1 s bracket the removal time.
        EngineHost.RunSeconds(9.9f);
        Assert.False(zebra == null);
        EngineHost.RunSeconds(0.2f);
        Assert.True(zebra == null);
    }

    [Fact]
    public void APantherCubRunsFromTheLionToAnotherPoint()
    {
        var lion = Play(0);
        var zebra = Zebra(3);
        // LionPrey is off, so only the added childOfPanther steers the zebra, using the flee
        // target copied from the disabled component.
        zebra.GetComponent<LionPrey>().enabled = false;
        var cub = zebra.gameObject.AddComponent<childOfPanther>();
        cub.randomPoint = zebra.GetComponent<LionPrey>().randomPoint;
        cub.RunAnimString = "Run";
        cub.IdleAnimString = "Idle";
        cub.IdleAnimationNames = new[] { "Eat" };
        // Range 3 puts the 2-unit placement made by AssertRunsFromTheLionToTheOtherPoint inside
        // the cub's range.
        cub.Range = 3;
        EngineHost.RunSeconds(2.1f);
        // After 2.1 s the cub plays the only name in IdleAnimationNames.
        Assert.True(zebra.animation.IsPlaying("Eat"));
        AssertRunsFromTheLionToTheOtherPoint(lion, zebra);
    }

    [Fact]
    public void TheEnemyLionChasesAttacksAndItsThirdHitFromThirtyEndsTheGame()
    {
        var lion = Play(0);
        var enemy = Find("LION");
        // Moving the player to z = 35 draws the enemy lion, which runs and is below z = 60 within
        // five frames.
        lion.transform.position = new Vector3(0, 0, 35);
        Frames(5);
        Assert.True(enemy.animation.IsPlaying("Run"));
        Assert.True(enemy.transform.position.z < 60);
        lion.LionCurrentHealth = 30;
        var healths = new List<float> { 30 };
        bool damageShown = false;
        // The loop records each change in health and stops at game over or after 1000 frames. The
        // captured output is then checked for the interstitial request.
        string printed = Printed(() =>
        {
            for (int i = 0; i < 1000 && !lion.isGameOver; i++)
            {
                EngineHost.Frame();
                damageShown |= Find("Damage").activeSelf;
                if (lion.LionCurrentHealth != healths.Last()) healths.Add(lion.LionCurrentHealth);
            }
        });
        // From 30, three hits of 10 give 20, 10 and 0, and the third ends the game.
        Assert.Equal(new float[] { 30, 20, 10, 0 }, healths);
        Assert.True(damageShown);
        Assert.True(lion.animation.IsPlaying("Death"));
        Assert.True(Find("GameOver").activeSelf);
        Assert.Contains("interstitial", printed);
    }

    [Fact]
    public void TheAmbientLionPlaysClipsOneAfterAnotherWithTheirSounds()
    {
        var lion = new GameObject("Lion");
        var clips = lion.AddComponent<Animation>();
        // Attack lasts 1 s, so at 1.5 s the clip must have been started again, as it is the only
        // name in LionAnimationNames.
        clips.AddClip("Attack", 1);
        var ambient = lion.AddComponent<LionAnimation>();
        ambient.LionAnimationNames = new[] { "Attack" };
        ambient.LionAudioClip = new AudioClip();
        ambient.LionFightAudioClip = new AudioClip();
        Frames(1);
        // The two AudioSources exist after the first frame; the first is silent and the second
        // plays with the clip.
        var sounds = lion.GetComponents<AudioSource>();
        Assert.False(sounds[0].isPlaying);
        Assert.True(sounds[1].isPlaying);
        Assert.True(clips.IsPlaying("Attack"));
        EngineHost.RunSeconds(1.5f);
        Assert.True(clips.IsPlaying("Attack"));
    }
}
