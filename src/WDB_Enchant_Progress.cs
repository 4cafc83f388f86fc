/// <summary>
/// Column indices for the hardening cost table, keyed by progress.
/// </summary>
public class WDB_Enchant_Progress
{
    public static readonly int Expend;
    public static readonly int Expend_1;

    static WDB_Enchant_Progress()
    {
        WDBData tabData = CDataMgr.Enchant_Progress;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Expend", out Expend);
        tabData.GetFieldByName("Expend_1", out Expend_1);
    }
}
