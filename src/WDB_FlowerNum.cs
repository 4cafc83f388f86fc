/// <summary>
/// Column indices for the flower count table; row 1 holds the daily limits.
/// </summary>
public class WDB_FlowerNum
{
    public static readonly int AcceptNumber;
    public static readonly int GrantNumber;
    public static readonly int DailyFlower;

    static WDB_FlowerNum()
    {
        WDBData tabData = CDataMgr.FlowerNum;
        if (tabData == null)
            return;
        tabData.GetFieldByName("AcceptNumber", out AcceptNumber);
        tabData.GetFieldByName("GrantNumber", out GrantNumber);
        tabData.GetFieldByName("DailyFlower", out DailyFlower);
    }
}
