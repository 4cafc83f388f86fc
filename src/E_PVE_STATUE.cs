/// <summary>
/// SceneControl.Statue values; the values are ESceneStatue's.
/// </summary>
public enum E_PVE_STATUE
{
    E_PS_Unkown = ESceneStatue.E_NONE,
    E_PS_WaitingFriendPlayer = ESceneStatue.E_WAITING
}
