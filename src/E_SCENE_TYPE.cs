/// <summary>
/// SceneControl.SceneType values; the values are ESceneType's.
/// </summary>
public enum E_SCENE_TYPE
{
    E_ST_PVE_ONE = ESceneType.E_PVE_ONE,
    E_ST_PVE_MORE = ESceneType.E_PVE_MORE,
    E_ST_PVP = ESceneType.E_PVP,
    E_ST_PVP_ASYNC_ATTCK = ESceneType.E_PVPAsync,
    E_ST_PVP_ASYNC_DEFEND = ESceneType.E_PVSole
}
