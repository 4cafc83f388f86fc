/// <summary>
/// State of a player in a king battle as the server sends it and the client reports it.
/// </summary>
public enum ENUM_PLAYER_STATE
{
    ENUM_PLAYER_STATE_BATTLING = 1
}
