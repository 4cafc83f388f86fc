/// <summary>
/// Race a fairy evolves into, sent with the evolve request; 0 is none chosen.
/// </summary>
public enum FairyRace
{
    FR_Lake = 1,
    FR_Dark = 2,
    FR_Fire = 3
}
