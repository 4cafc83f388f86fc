/// <summary>
/// Callback raised when an animation state starts or ends.
/// </summary>
public delegate void AnimationTrigger();
