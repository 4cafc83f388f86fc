/// <summary>
/// Activity ids as the server sends them.
/// </summary>
public enum EActivity
{
    ETA_MonsterCity = 6,
    ETA_PVPZSZZ = 9
}
