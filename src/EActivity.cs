/// <summary>
/// Activity ids as the server sends them, from 1.
/// </summary>
public enum EActivity
{
    ETA_MonsterCity = 1,
    ETA_PVPZSZZ = 2
}
