/// <summary>
/// Index of a button of MarketBtnController.Btns.
/// </summary>
public enum E_COST_ACTIVE
{
    E_ACTIVE_SERVER_AWARD = 0
}
