// Small working replacement for the CN Controls joystick: its axis is the finger's offset from the
// stick's centre over its radius.
using UnityEngine;

public class CNJoystick : CNAbstractController
{
    /// <summary>How far, in pixels, the finger goes from the centre of TouchZone for a full axis.</summary>
    public float Radius = 100f;

    public bool IsMoving { get { return CurrentAxisValues.sqrMagnitude > 0; } }

    void Update()
    {
        if (TweakIfNeeded())
            return;
        Touch touch;
        if (IsTouchCaptured(out touch))
            TweakControl(touch.position);
    }

    protected override void TweakControl(Vector2 touchPosition)
    {
        CurrentAxisValues = Vector2.ClampMagnitude((touchPosition - TouchZone.center) / Radius, 1f);
        OnControllerMoved(CurrentAxisValues);
    }
}
