/// <summary>
/// KingSystemManager.WinType before a king battle has a winner.
/// </summary>
public enum ENUM_WINTYPE
{
    ENUM_WINTYPE_NONE = 0
}
