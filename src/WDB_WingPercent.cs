/// <summary>
/// The wing upgrade chance table: rows ascend by Percent (a whole percent), each with the word and
/// the NGUI hex colour that describe chances from there up.
/// </summary>
public class WDB_WingPercent
{
    private static readonly int Percent;
    private static readonly int Name;
    private static readonly int Color;

    static WDB_WingPercent()
    {
        WDBData tabData = CDataMgr.WingPercent;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Percent", out Percent);
        tabData.GetFieldByName("Name", out Name);
        tabData.GetFieldByName("Color", out Color);
    }

    /// <summary>
    /// Takes the last row whose Percent the total reaches; value and color are left as they are
    /// when none does.
    /// </summary>
    public static void GetWingUpdatePercent(int total, ref string value, ref string color)
    {
        WDBData tabData = CDataMgr.WingPercent;
        if (tabData == null)
            return;
        for (int i = tabData.GetRecordCount() - 1; i >= 0; --i)
        {
            WDBSheetLine line = tabData.GetDataByNumber(i);
            if (total >= line.GetData<int>(Percent))
            {
                value = line.GetData<string>(Name);
                color = line.GetData<string>(Color);
                return;
            }
        }
    }
}
