/// <summary>
/// Column indices for the wish bonus table: rows ascend by the wishPercent threshold (in 1/10000).
/// </summary>
public class WDB_WishPercent
{
    public static readonly int wishPercent;
    public static readonly int percent;

    static WDB_WishPercent()
    {
        WDBData tabData = CDataMgr.WishPercent;
        if (tabData == null)
            return;
        tabData.GetFieldByName("wishPercent", out wishPercent);
        tabData.GetFieldByName("percent", out percent);
    }
}
