/*
 * Checks the player lion's movement and animation after it has landed: joystick running and
 * walking, jumping, attacking, roaring, body twist and companions. Input comes from
 * Input.PutFinger and Input.LiftFinger. The tests assert clip names, positions and Animator flags
 * after set frame counts or seconds.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    /// <summary>Level play after the lion has landed from its first fall.</summary>
    static LionController Landed(int level)
    {
        var lion = Play(level);
        EngineHost.RunSeconds(0.6f);
        return lion;
    }

    [Fact]
    public void TheJoystickRunsOrWalksTheLionWithTheMatchingClip()
    {
        var lion = Landed(0);
        var clips = lion.GetComponent<Animation>();
        Assert.True(clips.IsPlaying("Idle"));
        // A finger at (190, 100) pushes the joystick toward +x; 0.5 s of running moves the lion
        // 2.5 to 3 units.
        Input.PutFinger(new Vector2(190, 100));
        EngineHost.RunSeconds(0.5f);
        Assert.True(lion.JoyStick.IsMoving);
        Assert.InRange(lion.transform.position.x, 2.5f, 3f);
        Assert.True(clips.IsPlaying("Run"));
        lion.walikeg();
        EngineHost.RunSeconds(0.5f);
        Assert.True(clips.IsPlaying("Walk"));
        // A finger at (100, 10) pulls back, so the walk clip plays in reverse at speed -1.
        Input.PutFinger(new Vector2(100, 10));
        Frames(2);
        Assert.Equal(-1, clips["Walk"].speed);
        Input.LiftFinger();
        // Three frames after the finger is lifted, the joystick reports no movement and Idle
        // plays.
        Frames(3);
        Assert.False(lion.JoyStick.IsMoving);
        Assert.True(clips.IsPlaying("Idle"));
    }

    [Fact]
    public void JumpAttackAndRoarPlayTheirClipsAndReturnToIdle()
    {
        var lion = Landed(0);
        var clips = lion.GetComponent<Animation>();
        lion.player.Jump();
        Frames(10);
        Assert.False(lion.player.Grounded);
        Assert.True(lion.transform.position.y > 0.5f);
        Assert.True(clips.IsPlaying("Jump"));
        // Two seconds are enough to land back at y = 0.
        EngineHost.RunSeconds(2);
        Assert.True(lion.player.Grounded);
        Assert.Equal(0, lion.transform.position.y);
        Assert.True(clips.IsPlaying("Idle"));
        lion.player.Attack();
        Frames(2);
        Assert.True(clips.IsPlaying("Attack"));
        // The attack is over after 1.3 s, and the roar after 2.1 s.
        EngineHost.RunSeconds(1.3f);
        Assert.False(lion.player.isAttacking);
        Assert.True(clips.IsPlaying("Idle"));
        lion.GetComponent<AnimationController>().OnRoar();
        Frames(2);
        Assert.True(clips.IsPlaying("Roar"));
        EngineHost.RunSeconds(2.1f);
        Assert.True(clips.IsPlaying("Idle"));
    }

    [Fact]
    public void HubAndSpineTwistOppositeWaysTowardTheMovement()
    {
        Landed(0);
        Input.PutFinger(new Vector2(190, 100));
        Frames(3);
        // Local y angles of 1 to 90 and 270 to 359 mean the hub turns one way, and the spine turns
        // the other way, read as a negative angle wrapped past 360.
        Assert.InRange(Find("Hub").transform.localEulerAngles.y, 1, 90);
        Assert.InRange(Find("Spine").transform.localEulerAngles.y, 270, 359);
    }

    [Fact]
    public void CompanionsRunWithThePlayerInLevelFourAndWalkWithItInLevelFive()
    {
        Landed(4);
        Input.PutFinger(new Vector2(190, 100));
        Frames(3);
        Assert.True(Find<Animator>("FemaleRacer").GetBool("IsRunning"));
        // Level 5 also toggles walking, so both companions walk and neither runs.
        Landed(5).walikeg();
        Input.PutFinger(new Vector2(190, 100));
        Frames(3);
        Assert.True(Find<Animator>("FemalRacer2").GetBool("IsWalking"));
        Assert.True(Find<Animator>("FemalRacer3").GetBool("IsWalking"));
        Assert.False(Find<Animator>("FemalRacer3").GetBool("IsRunning"));
    }
}
