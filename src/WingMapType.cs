/// <summary>
/// State of a wing map (St_WingMap.state).
/// </summary>
public enum WingMapType
{
}
