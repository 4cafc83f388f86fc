/// <summary>
/// State of a map light; collecting a light sets it Idle.
/// </summary>
public enum WingMapLightState
{
    Idle,
    Active
}
