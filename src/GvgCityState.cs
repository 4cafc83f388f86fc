/// <summary>
/// State of a resource city as the server sends it (status).
/// </summary>
public enum GvgCityState
{
    LOCK = 0,
    BIDDING = 1,
    BID_LOCK = 2,
    READY_FOR_BATTLE = 3,
    BATTLE = 4,
    OCCUPIED = 5
}
