/// <summary>
/// The wing configuration table; its row 1 holds the red diamond costs of a light refresh and of a
/// virtue bless.
/// </summary>
public class WDB_WingConfig
{
    private static readonly int RefreshLightCost;
    private static readonly int UpgradeVirtueRedCost;

    static WDB_WingConfig()
    {
        WDBData tabData = CDataMgr.WingConfig;
        if (tabData == null)
            return;
        tabData.GetFieldByName("RefreshLightCost", out RefreshLightCost);
        tabData.GetFieldByName("UpgradeVirtueRedCost", out UpgradeVirtueRedCost);
    }

    public static int GetRefreshLightCost()
    {
        return GetInt(RefreshLightCost);
    }

    public static int GetUpgradeVirtueRedCost()
    {
        return GetInt(UpgradeVirtueRedCost);
    }

    private static int GetInt(int column)
    {
        WDBData tabData = CDataMgr.WingConfig;
        if (tabData == null)
            return 0;
        return tabData.GetData<int>(1, column);
    }
}
