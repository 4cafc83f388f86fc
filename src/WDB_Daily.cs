/// <summary>
/// The daily award table (Data/Daily), keyed by role level: the experience and money a daily quest
/// gives at that level.
/// </summary>
public class WDB_Daily
{
    private static readonly int Exp;
    private static readonly int Money;

    static WDB_Daily()
    {
        WDBData tabData = CDataMgr.DialyLoginAward;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Exp", out Exp);
        tabData.GetFieldByName("Money", out Money);
    }

    /// <summary>
    /// 0 for a level without a row.
    /// </summary>
    public static int GetDailyExp(int level)
    {
        return GetValue(level, Exp);
    }

    public static int GetDailyMoney(int level)
    {
        return GetValue(level, Money);
    }

    private static int GetValue(int level, int column)
    {
        WDBData tabData = CDataMgr.DialyLoginAward;
        if (tabData == null)
            return 0;
        return tabData.GetData<int>(level, column);
    }
}
