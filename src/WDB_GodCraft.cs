/// <summary>
/// Column indices for the god craft table.
/// </summary>
public class WDB_GodCraft
{
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int Quality;
    public static readonly int Desc;
    public static readonly int Expend;
    public static readonly int Eff_1_1;
    public static readonly int Eff_1_2;

    /// <summary>
    /// Runs once on first use; with CDataMgr.GodCraft null then, all seven indices stay 0, the id
    /// column, and no later load changes them.
    /// </summary>
    static WDB_GodCraft()
    {
        WDBData tabData = CDataMgr.GodCraft;
        if (tabData == null)
            return;
        tabData.GetFieldByName("ID", out ID);
        tabData.GetFieldByName("Name", out Name);
        tabData.GetFieldByName("Quality", out Quality);
        tabData.GetFieldByName("Desc", out Desc);
        tabData.GetFieldByName("Expend", out Expend);
        // Eff_1_1 and Eff_1_2 are read by their exact headers; a missing one silently gives column
        // 0.
        tabData.GetFieldByName("Eff_1_1", out Eff_1_1);
        tabData.GetFieldByName("Eff_1_2", out Eff_1_2);
    }
}
