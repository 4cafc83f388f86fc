/// <summary>
/// Daily counter ids as the server sends them.
/// </summary>
public enum DailyCountEnum
{
    FREE_GOD_CALLUP = 1
}
