/// <summary>
/// Column indices for the flower gift table: flower count, money type and cost of each gift.
/// </summary>
public class WDB_FlowerExpend
{
    public static readonly int ID;
    public static readonly int Flower;
    public static readonly int MoneyType;
    public static readonly int Expend;
    public static readonly int Icon;

    static WDB_FlowerExpend()
    {
        WDBData tabData = CDataMgr.FlowerExpend;
        if (tabData == null)
            return;
        tabData.GetFieldByName("ID", out ID);
        tabData.GetFieldByName("Flower", out Flower);
        tabData.GetFieldByName("MoneyType", out MoneyType);
        tabData.GetFieldByName("Expend", out Expend);
        tabData.GetFieldByName("Icon", out Icon);
    }
}
