/// <summary>
/// The wing barrier table, keyed by barrier (stage) id: the boss level of each stage.
/// </summary>
public class WDB_WingBattle
{
    private static readonly int BossLevel;

    static WDB_WingBattle()
    {
        WDBData tabData = CDataMgr.WingBattle;
        if (tabData == null)
            return;
        tabData.GetFieldByName("BossLevel", out BossLevel);
    }

    /// <summary>
    /// 0 for an unknown stage.
    /// </summary>
    public static int GetBossLevel(int barrierId)
    {
        WDBData tabData = CDataMgr.WingBattle;
        if (tabData == null)
            return 0;
        return tabData.GetData<int>(barrierId, BossLevel);
    }
}
