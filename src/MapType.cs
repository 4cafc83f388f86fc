/// <summary>
/// SceneControl.SceneType values as BulletControl names them; the values are ESceneType's
/// (HalfPK is the fight against a recorded player).
/// </summary>
public class MapType
{
    public const int PerMap = ESceneType.E_PVE_ONE;
    public const int TeamMap = ESceneType.E_PVE_MORE;
    public const int PvP = ESceneType.E_PVP;
    public const int HalfPK = ESceneType.E_PVPAsync;
}
