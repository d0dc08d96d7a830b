// Small working replacement for the CN Controls base class: a zone of the screen that takes one finger
// and hands each move of it to the control.
using System;
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
    /// <summary>Where on the screen, in pixels, a finger must come down to take this control.</summary>
    public Rect TouchZone = new Rect(0, 0, 200, 200);

    public event Action<Vector3> ControllerMoved;
    public event Action FingerLifted;

    public Vector2 CurrentAxisValues { get; protected set; }
    public bool IsCurrentlyTweaking { get; protected set; }
    protected Camera ParentCamera { get { return Camera.main; } }

    int capturedFinger;

    /// <summary>
    /// While a finger is captured: a move tweaks the control, a lift resets it, and the result is
    /// true. False when no finger is captured.
    /// </summary>
    protected bool TweakIfNeeded()
    {
        if (!IsCurrentlyTweaking)
            return false;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.fingerId != capturedFinger || touch.phase == TouchPhase.Ended)
                continue;
            if (touch.phase == TouchPhase.Moved)
                TweakControl(touch.position);
            return true;
        }
        ResetControlState();
        return true;
    }

    /// <summary>Takes a finger that has just come down inside TouchZone.</summary>
    protected bool IsTouchCaptured(out Touch capturedTouch)
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            capturedTouch = Input.GetTouch(i);
            if (capturedTouch.phase == TouchPhase.Began && TouchZone.Contains(capturedTouch.position))
            {
                capturedFinger = capturedTouch.fingerId;
                IsCurrentlyTweaking = true;
                return true;
            }
        }
        capturedTouch = default(Touch);
        return false;
    }

    protected abstract void TweakControl(Vector2 touchPosition);

    protected virtual void ResetControlState()
    {
        CurrentAxisValues = Vector2.zero;
        IsCurrentlyTweaking = false;
        OnFingerLifted();
    }

    protected void OnControllerMoved(Vector3 input)
    {
        if (ControllerMoved != null)
            ControllerMoved(input);
    }

    protected void OnFingerLifted()
    {
        if (FingerLifted != null)
            FingerLifted();
    }
}
