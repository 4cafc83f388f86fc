/// <summary>
/// SceneControl.Statue set when the network drops; the value is ESceneStatue's.
/// </summary>
public enum EPVEControlState
{
    E_PVE_CS_NETGOT = ESceneStatue.E_DISCONNECT
}
