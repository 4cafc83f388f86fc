/// <summary>
/// The soul quality table. Each row covers the inclusive MinValue..MaxValue range of a soul's
/// quality value (in tenths) and gives the tame rules at that range: the tame item, the premium
/// cost and the VIP level it needs, the success rate (UpNum, in 1/10000) and gain (UpValue, in
/// tenths), the refund range QaMin..QaMax, the name and the god soul quality.
/// </summary>
public class WDB_GhostQualityField
{
    public static readonly int ItemID;
    private static readonly int MinValue;
    private static readonly int MaxValue;
    private static readonly int Name;
    private static readonly int Cost;
    private static readonly int VipLevel;
    private static readonly int UpNum;
    private static readonly int UpValue;
    private static readonly int QaMin;
    private static readonly int QaMax;
    private static readonly int GodQuality;

    static WDB_GhostQualityField()
    {
        WDBData tabData = CDataMgr.GhostQuality;
        if (tabData == null)
            return;
        tabData.GetFieldByName("ItemID", out ItemID);
        tabData.GetFieldByName("MinValue", out MinValue);
        tabData.GetFieldByName("MaxValue", out MaxValue);
        tabData.GetFieldByName("Name", out Name);
        tabData.GetFieldByName("Cost", out Cost);
        tabData.GetFieldByName("VipLevel", out VipLevel);
        tabData.GetFieldByName("UpNum", out UpNum);
        tabData.GetFieldByName("UpValue", out UpValue);
        tabData.GetFieldByName("QaMin", out QaMin);
        tabData.GetFieldByName("QaMax", out QaMax);
        tabData.GetFieldByName("GodQuality", out GodQuality);
    }

    /// <summary>
    /// The id of the row whose range holds the value, or -1.
    /// </summary>
    public static int GetGhostTameQualityID(int qualityValue)
    {
        WDBSheetLine line = FindRange(qualityValue);
        return line == null ? -1 : line.GetData<int>(0);
    }

    public static int GetGhostTameItemID(int qualityValue)
    {
        return GetInt(qualityValue, ItemID);
    }

    public static int GetGhostTameQualityCost(int qualityValue)
    {
        return GetInt(qualityValue, Cost);
    }

    /// <summary>
    /// The premium tame is open when the range has a row and the VIP level reaches its VipLevel.
    /// </summary>
    public static bool CanGhostTameUpByVip(int qualityValue, int vipLevel)
    {
        WDBSheetLine line = FindRange(qualityValue);
        return line != null && vipLevel >= line.GetData<int>(VipLevel);
    }

    public static int GetGhostTameUpNum(int qualityValue)
    {
        return GetInt(qualityValue, UpNum);
    }

    public static float GetGhostTameUpValue(int qualityValue)
    {
        return GetInt(qualityValue, UpValue);
    }

    public static string GetGhostTameQualityName(int qualityValue)
    {
        WDBSheetLine line = FindRange(qualityValue);
        return line == null ? string.Empty : line.GetData<string>(Name);
    }

    public static int GetGodGhostQuality(int qualityValue)
    {
        return GetInt(qualityValue, GodQuality);
    }

    public static int GetQaMin(int qualityValue)
    {
        return GetInt(qualityValue, QaMin);
    }

    public static int GetQaMax(int qualityValue)
    {
        return GetInt(qualityValue, QaMax);
    }

    /// <summary>
    /// 0 when no row's range holds the value.
    /// </summary>
    private static int GetInt(int qualityValue, int column)
    {
        WDBSheetLine line = FindRange(qualityValue);
        return line == null ? 0 : line.GetData<int>(column);
    }

    private static WDBSheetLine FindRange(int qualityValue)
    {
        WDBData tabData = CDataMgr.GhostQuality;
        if (tabData == null)
            return null;
        for (int i = 0; i < tabData.GetRecordCount(); ++i)
        {
            WDBSheetLine line = tabData.GetDataByNumber(i);
            if (qualityValue >= line.GetData<int>(MinValue) && qualityValue <= line.GetData<int>(MaxValue))
                return line;
        }
        return null;
    }
}
