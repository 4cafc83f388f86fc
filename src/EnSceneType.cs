/// <summary>
/// SceneControl.SceneType value of a single-player PVE scene (ESceneType.E_PVE_ONE).
/// </summary>
public enum EnSceneType
{
    enSceneTypePVE = ESceneType.E_PVE_ONE
}
