/// <summary>
/// Flag for Client.DoCityHideNetPlayer: 1 hides the other players in the city.
/// </summary>
public enum NetPlayerType
{
    NET_PLAYER_HIDDEN_OFF = 0,
    NET_PLAYER_HIDDEN_ON = 1
}
