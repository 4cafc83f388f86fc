/// <summary>
/// The wing light purchase table, keyed by the number of the purchase (1 for the first of the
/// day): its red diamond cost.
/// </summary>
public class WDB_WingTimeCost
{
    private static readonly int Cost;

    static WDB_WingTimeCost()
    {
        WDBData tabData = CDataMgr.WingTimeCost;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Cost", out Cost);
    }

    /// <summary>
    /// The cost of the next purchase after buyTimes; -1 when the table has no row for it (no more
    /// purchases today).
    /// </summary>
    public static int GetRedDymondCost(int buyTimes)
    {
        WDBData tabData = CDataMgr.WingTimeCost;
        if (tabData == null)
            return -1;
        WDBSheetLine line = tabData.GetData(buyTimes + 1);
        return line == null ? -1 : line.GetData<int>(Cost);
    }
}
