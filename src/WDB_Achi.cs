/// <summary>
/// Column indices for the achievement table.
/// </summary>
public class WDB_Achi
{
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int Desc;
    public static readonly int Category1;
    public static readonly int Category2;
    public static readonly int AwardAchiPoint;
    public static readonly int IconEnable;
    public static readonly int IconDisable;

    /// <summary>
    /// Runs once, on first use of WDB_Achi; if CDataMgr.Achi is null then, every index stays 0 for
    /// the rest of the run, since readonly statics can only be set here.
    /// </summary>
    static WDB_Achi()
    {
        WDBData tabData = CDataMgr.Achi;
        if (tabData == null)
            return;
        // The false from GetFieldByName is ignored, so a missing or differently cased header
        // leaves its index at 0 and reads return the row id.
        tabData.GetFieldByName("ID", out ID);
        tabData.GetFieldByName("Name", out Name);
        tabData.GetFieldByName("Desc", out Desc);
        tabData.GetFieldByName("Category1", out Category1);
        tabData.GetFieldByName("Category2", out Category2);
        tabData.GetFieldByName("AwardAchiPoint", out AwardAchiPoint);
        tabData.GetFieldByName("IconEnable", out IconEnable);
        tabData.GetFieldByName("IconDisable", out IconDisable);
    }
}
