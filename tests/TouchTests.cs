/*
 * Tests touchpad components by creating a main camera and a pad, then feeding finger positions
 * through Input one frame at a time and reading the pad's axis values and events.
 */
using UnityEngine;
using Xunit;

public class TouchTests : SceneTest
{
    static T Pad<T>() where T : CNTouchpad
    {
        // The camera tagged MainCamera is created before the pad, and a frame passes before the
        // pad is returned.
        new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var pad = new GameObject("Pad").AddComponent<T>();
        Frames(1);
        return pad;
    }

    static void Drag(Vector2 from, Vector2 to)
    {
        // Each finger position is held for one frame, so the pad sees a press and then a move.
        Input.PutFinger(from);
        Frames(1);
        Input.PutFinger(to);
        Frames(1);
    }

    [Fact]
    public void AFingerDraggedOnTheTouchpadGivesANormalizedAxisAndAMovedEvent()
    {
        var pad = Pad<CNTouchpad>();
        Vector3 moved = Vector3.zero;
        pad.ControllerMoved += v => moved = v;
        Drag(new Vector2(50, 50), new Vector2(80, 90));
        // The drag delta is (30, 40), with length 50, so the normalized axis is (0.6, 0.8).
        Assert.Equal(0.6f, pad.CurrentAxisValues.x, 3);
        Assert.Equal(0.8f, pad.CurrentAxisValues.y, 3);
        Assert.Equal(0.8f, moved.y, 3);
        Input.LiftFinger();
        Frames(1);
        Assert.False(pad.IsCurrentlyTweaking);
        Assert.Equal(Vector2.zero, pad.CurrentAxisValues);
    }

    [Fact]
    public void TheThrowableTouchpadCoastsAfterTheLiftUntilItStops()
    {
        var pad = Pad<CNThrowableTouchpad>();
        Drag(new Vector2(50, 50), new Vector2(80, 90));
        Input.LiftFinger();
        Frames(2);
        // Starting from the unit-length axis at the lift, two frames are expected to leave 0.9
        // cubed, which is 0.729.
        Assert.Equal(0.9f * 0.9f * 0.9f, pad.CurrentAxisValues.magnitude, 3);
        // Forty more frames are expected to decay the axis to exactly zero.
        Frames(40);
        Assert.Equal(Vector2.zero, pad.CurrentAxisValues);
    }
}
