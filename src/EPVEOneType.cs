/// <summary>
/// GameScene.PveOne_Type of the scene that reports its monster kills (EPveOneType.E_PVE_ONE_GVE).
/// </summary>
public enum EPVEOneType
{
    E_POT_MONSTERDEATH = EPveOneType.E_PVE_ONE_GVE
}
