/// <summary>
/// First index in Client.PlayerList of a team, whose players stand at every second index.
/// </summary>
public enum E_PLAYER_TEAM
{
    E_PT_FRIEND_PLAYER = 1,
    E_PT_ENEMY = 0
}
