/// <summary>
/// Rank of a kingdom member as the server sends it, from 1.
/// </summary>
public enum KingPowerType
{
    KPT_King = 1,
    KPT_CrownPrince = 2,
    KPT_Knight = 3,
    KPT_KnightCrownPrince = 4,
    KPT_Challenger = 5,
    KPT_BodyGuard = 6
}
