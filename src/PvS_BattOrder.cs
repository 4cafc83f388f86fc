/// <summary>
/// Round of a cross-server rank battle; rounds count from 1 as the server sends them.
/// </summary>
public enum PvS_BattOrder
{
    PvS_BattOne = 1
}
