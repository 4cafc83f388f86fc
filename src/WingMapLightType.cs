/// <summary>
/// Size of a wing map light as the wing tables give it.
/// </summary>
public enum WingMapLightType
{
    Big = 1
}
