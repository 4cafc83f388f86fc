/// <summary>
/// Line of SceneControl.CreatPlayerList: 0 the friends', 1 the enemies'.
/// </summary>
public enum E_LINE
{
    E_PLAYER_ONE = 0,
    E_PLAYER_TWO = 1
}
