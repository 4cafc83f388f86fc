/// <summary>
/// Three states, numbered implicitly from 0 in order: Close, Fight, Rank.
/// </summary>
public enum KingGVEState
{
    KGS_Close,
    KGS_Fight,
    KGS_Rank
}
