using UnityEngine;

public class CNTouchpad : CNAbstractController
{
    #region Fields

    [SerializeField]
    [HideInInspector]
    private bool _isAlwaysNormalized = true;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether this instance is always normalized.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is always normalized; otherwise, <c>false</c>.
    /// </value>
    public bool IsAlwaysNormalized
    {
        get { return _isAlwaysNormalized; }
        set { _isAlwaysNormalized = value; }
    }

    /// <summary>
    /// Gets or sets the previous position.
    /// </summary>
    /// <value>
    /// The previous position.
    /// </value>
    public Vector3 PreviousPosition { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Invoked once per frame when this game object is active.
    /// Retrieves the touch position, interprets it, and then applies the interpretation.
    /// </summary>
    protected virtual void Update()
    {
        // When TweakIfNeeded reports true, the anchor is left alone this frame.
        if (TweakIfNeeded())
            return;

        Touch touch;
        if (!IsTouchCaptured(out touch))
            return;

        // Seeds the anchor so the first delta starts from the touch point, not an old one.
        PreviousPosition = ParentCamera.ScreenToWorldPoint(touch.position);
    }

    /// <summary>
    /// Tweaks the state of the control, updates the axis values.
    /// </summary>
    /// <param name="touchPosition">The touch position.</param>
    protected override void TweakControl(Vector2 touchPosition)
    {
        Vector3 worldTouchPosition = ParentCamera.ScreenToWorldPoint(touchPosition);
        // Movement since the last anchor, in world units of ParentCamera.
        Vector3 direction = worldTouchPosition - PreviousPosition;
        // Unit length regardless of swipe speed; a zero delta stays zero.
        if (IsAlwaysNormalized)
            direction.Normalize();

        CurrentAxisValues = direction;
        OnControllerMoved(direction);

        // Moving the anchor means the next delta measures only new movement.
        PreviousPosition = worldTouchPosition;
    }

    #endregion
}
