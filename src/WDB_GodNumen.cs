/// <summary>
/// Column indices for the sprite training tier table: each row covers the inclusive MinNum..MaxNum range of a total.
/// </summary>
public class WDB_GodNumen
{
    public static readonly int MinNum;
    public static readonly int MaxNum;
    public static readonly int Quality;
    public static readonly int Quality1;
    public static readonly int Percent;
    public static readonly int Expend;

    static WDB_GodNumen()
    {
        WDBData tabData = CDataMgr.GodNumen;
        if (tabData == null)
            return;
        tabData.GetFieldByName("MinNum", out MinNum);
        tabData.GetFieldByName("MaxNum", out MaxNum);
        tabData.GetFieldByName("Quality", out Quality);
        tabData.GetFieldByName("Quality1", out Quality1);
        tabData.GetFieldByName("Percent", out Percent);
        tabData.GetFieldByName("Expend", out Expend);
    }
}
