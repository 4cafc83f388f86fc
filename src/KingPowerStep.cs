/// <summary>
/// Step of the king power fight as the server sends it; 0 is no fight (GvGKingDomUI).
/// </summary>
public enum KingPowerStep
{
    KPS_ChooseKnight = 1,
    KPS_SetFightMenu = 2,
    KPS_EnterFight = 3,
    KPS_EndFight = 4
}
