/// <summary>
/// The virtue level table, keyed by virtue level: its name and icon, the feather (light), money
/// and diamond costs of the next upgrade, the god points that fill it, the base success rate
/// (0..1), and the attribute values: virtue v's attribute t is the column "Attr{v}_{t}".
/// </summary>
public class WDB_VirtueLevel
{
    /// <summary>
    /// Column indices, set once by the static constructor; they stay 0 if the table was missing
    /// when the type was first used.
    /// </summary>
    private static readonly int Name;
    private static readonly int Icon;
    private static readonly int LightCost;
    private static readonly int MoneyCost;
    private static readonly int DymondCost;
    private static readonly int DymondMoneyCost;
    private static readonly int GodPointMax;
    private static readonly int Success;

    static WDB_VirtueLevel()
    {
        WDBData tabData = CDataMgr.VirtueLevel;
        // With no table the constructor returns instead of throwing, so the type still loads and
        // each getter below makes its own null check against CDataMgr.VirtueLevel.
        if (tabData == null)
            return;
        tabData.GetFieldByName("Name", out Name);
        tabData.GetFieldByName("Icon", out Icon);
        tabData.GetFieldByName("LightCost", out LightCost);
        tabData.GetFieldByName("MoneyCost", out MoneyCost);
        tabData.GetFieldByName("DymondCost", out DymondCost);
        tabData.GetFieldByName("DymondMoneyCost", out DymondMoneyCost);
        tabData.GetFieldByName("GodPointMax", out GodPointMax);
        tabData.GetFieldByName("Success", out Success);
    }

    /// <summary>
    /// Empty for a level without a row.
    /// </summary>
    public static string GetVirtueLevelName(int level)
    {
        return GetString(level, Name);
    }

    public static string GetUpgradeIconName(int level)
    {
        return GetString(level, Icon);
    }

    public static int GetVirtueUpgradeLightCost(int level)
    {
        return GetInt(level, LightCost);
    }

    public static int GetVirtueUpgradeMoneyCost(int level)
    {
        return GetInt(level, MoneyCost);
    }

    public static int GetVirtueUpgradeDymondCost(int level)
    {
        return GetInt(level, DymondCost);
    }

    public static int GetVirtueUpgradeDymondMoneyCost(int level)
    {
        return GetInt(level, DymondMoneyCost);
    }

    /// <summary>
    /// The GodPointMax cell is read as int and widened to float, so a cell of 500 gives 500f.
    /// </summary>
    public static float GetVirtueGodPointMaxValue(int level)
    {
        return GetInt(level, GodPointMax);
    }

    public static float GetBassSuccessNum(int level)
    {
        WDBData tabData = CDataMgr.VirtueLevel;
        if (tabData == null)
            return 0f;
        // Unlike the int getters, Success is read as float because the rate lies between 0 and 1;
        // WDBSheetLine.ConvertCell returns a float cell as it is and converts any other type.
        return tabData.GetData<float>(level, Success);
    }

    public static int GetVirtueAttrNum(int virtueId, int level, int type)
    {
        WDBData tabData = CDataMgr.VirtueLevel;
        if (tabData == null)
            return 0;
        // The column is looked up by header on every call rather than cached; virtue 2 with type 3
        // reads the header "Attr2_3".
        return tabData.GetData<int>(level, string.Format("Attr{0:d}_{1:d}", virtueId, type));
    }

    private static int GetInt(int level, int column)
    {
        WDBData tabData = CDataMgr.VirtueLevel;
        if (tabData == null)
            return 0;
        // Shared by the int getters, so each of them gives 0 when the table is missing.
        return tabData.GetData<int>(level, column);
    }

    private static string GetString(int level, int column)
    {
        WDBData tabData = CDataMgr.VirtueLevel;
        // A missing table and a null cell both end as string.Empty, so the name and icon getters
        // never return null.
        string text = tabData == null ? null : tabData.GetData<string>(level, column);
        return text == null ? string.Empty : text;
    }
}
