/// <summary>
/// State of a battle stage on a wing map (St_WingMapBatt.State).
/// </summary>
public enum WingMapBattState
{
}
