/// <summary>
/// The soul colour table: one row per quality level with its colour (an NGUI hex colour such as
/// "ff0000"), the name of its skill colour, its quality range (in tenths) and its accreta count.
/// </summary>
public class WDB_GhostColor
{
    public static readonly int Quality;
    public static readonly int MinQuality;
    public static readonly int MaxQuality;
    private static readonly int Color;
    private static readonly int SkillColorName;
    private static readonly int AccretaTimes;

    static WDB_GhostColor()
    {
        WDBData tabData = CDataMgr.GhostColor;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Quality", out Quality);
        tabData.GetFieldByName("MinQuality", out MinQuality);
        tabData.GetFieldByName("MaxQuality", out MaxQuality);
        tabData.GetFieldByName("Color", out Color);
        tabData.GetFieldByName("SkillColorName", out SkillColorName);
        tabData.GetFieldByName("AccretaTimes", out AccretaTimes);
    }

    /// <summary>
    /// Empty for an unknown quality level.
    /// </summary>
    public static string GetGhostTameColor(int quality)
    {
        WDBSheetLine line = FindQuality(quality);
        return line == null ? string.Empty : line.GetData<string>(Color);
    }

    public static string GetSkillColorName(int quality)
    {
        WDBSheetLine line = FindQuality(quality);
        return line == null ? string.Empty : line.GetData<string>(SkillColorName);
    }

    /// <summary>
    /// 0 for an unknown quality level.
    /// </summary>
    public static int GetGhostAccretaTotleTimes(int quality)
    {
        WDBSheetLine line = FindQuality(quality);
        return line == null ? 0 : line.GetData<int>(AccretaTimes);
    }

    private static WDBSheetLine FindQuality(int quality)
    {
        WDBData tabData = CDataMgr.GhostColor;
        if (tabData == null)
            return null;
        for (int i = 0; i < tabData.GetRecordCount(); ++i)
        {
            WDBSheetLine line = tabData.GetDataByNumber(i);
            if (line.GetData<int>(Quality) == quality)
                return line;
        }
        return null;
    }
}
