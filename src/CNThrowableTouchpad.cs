using UnityEngine;

public class CNThrowableTouchpad : CNTouchpad
{
    #region Fields

    [SerializeField]
    [HideInInspector]
    private float _speedDecay = 0.9f;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the speed decay.
    /// </summary>
    /// <value>
    /// The speed decay.
    /// </value>
    public float SpeedDecay
    {
        get { return _speedDecay; }
        set { _speedDecay = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Invoked internally, take whatever actions are necessary to
    /// reset the axis values to their empty states.
    /// </summary>
    protected override void ResetControlState()
    {
        // Axis values are left as they are, so Update can keep coasting after release.
        IsCurrentlyTweaking = false;
        OnFingerLifted();
    }

    /// <summary>
    /// Invoked once per frame when this game object is active.
    /// Retrieves the touch position, interprets it, and then applies the interpretation.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        // The cutoff is a length of about 0.0316 (squared 0.001); below it, coasting stops.
        if (CurrentAxisValues.sqrMagnitude <= 0.001f)
        {
            CurrentAxisValues = Vector2.zero;
            return;
        }

        // With decay 0.9, a unit-length value drops under the cutoff after about 33 frames.
        CurrentAxisValues *= SpeedDecay;
        OnControllerMoved(CurrentAxisValues);
    }

    #endregion
}
