/// <summary>
/// Column indices for the activity table.
/// </summary>
public class CActivityTableField
{
    /// <summary>
    /// Column positions in the Activity table, looked up by header name in the static constructor.
    /// </summary>
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int sort;
    public static readonly int Desc;
    public static readonly int LvExplanation;
    public static readonly int Lv;
    public static readonly int time;
    public static readonly int award;
    public static readonly int Icon;
    public static readonly int Show;

    /// <summary>
    /// Runs once, on first use of the class, so CDataMgr.Activity must be loaded by then; if it is
    /// null, every index stays 0 and is never looked up again.
    /// </summary>
    static CActivityTableField()
    {
        WDBData tabData = CDataMgr.Activity;
        if (tabData == null)
            return;
        tabData.GetFieldByName("ID", out ID);
        tabData.GetFieldByName("Name", out Name);
        tabData.GetFieldByName("sort", out sort);
        tabData.GetFieldByName("Desc", out Desc);
        tabData.GetFieldByName("LvExplanation", out LvExplanation);
        tabData.GetFieldByName("Lv", out Lv);
        tabData.GetFieldByName("time", out time);
        tabData.GetFieldByName("award", out award);
        tabData.GetFieldByName("Icon", out Icon);
        tabData.GetFieldByName("Show", out Show);
    }
}
