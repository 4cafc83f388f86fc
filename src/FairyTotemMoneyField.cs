/// <summary>
/// Column indices for the totem money table.
/// </summary>
public class FairyTotemMoneyField
{
    public static readonly int Name;
    public static readonly int CoinIcon;

    static FairyTotemMoneyField()
    {
        WDBData tabData = CDataMgr.TotemMoney;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Name", out Name);
        tabData.GetFieldByName("CoinIcon", out CoinIcon);
    }
}
