/// <summary>
/// Round of the king fight as the server counts it, from 1.
/// </summary>
public enum KingPowerFightCount
{
    KPFC_First = 1,
    KPFC_Second = 2,
    KPFC_third = 3,
    KPFC_Four = 4,
    KPFC_Five = 5,
    KPFC_Six = 6,
    KPFC_Seven = 7,
    KPFC_King = 8
}
