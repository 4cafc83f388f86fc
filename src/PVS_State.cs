/// <summary>
/// Stage of the cross-server fight as the server sends it.
/// </summary>
public enum PVS_State
{
    Pvs_NoBattle = 0,
    Pvs_IntegralBattle = 1,
    Pvs_RankBattle = 2,
    Pvs_FinalBattle = 3
}
