/// <summary>
/// SceneControl.SceneType values; the values are ESceneType's.
/// </summary>
public enum EMapType
{
    E_MT_PVE = ESceneType.E_PVE_ONE,
    E_MT_PVEMORE = ESceneType.E_PVE_MORE,
    E_MT_PVP = ESceneType.E_PVP,
    E_MT_ASYNPVP = ESceneType.E_PVPAsync,
    E_MT_PVSOLE = ESceneType.E_PVSole
}
