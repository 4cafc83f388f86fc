/// <summary>
/// SceneControl.SceneType values as PlayerControl names them; the values are ESceneType's.
/// </summary>
public class SceneType
{
    public const int SceneType_PVE_One = ESceneType.E_PVE_ONE;
    public const int SceneType_PVE_More = ESceneType.E_PVE_MORE;
    public const int SceneType_PVP = ESceneType.E_PVP;
}
