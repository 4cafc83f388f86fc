/// <summary>
/// Column indices for the soul level table: one row per ability group and level.
/// </summary>
public class WDB_GhostLevelField
{
    /// <summary>
    /// Each field is a column position within CDataMgr.GhostLevel rows, for use with
    /// WDBSheetLine.GetData or WDBData.GetData and a row id; a field left at 0 reads column 0, the
    /// row id.
    /// </summary>
    public static readonly int GroupID;
    public static readonly int Level;
    public static readonly int Life;
    public static readonly int Magic_Attack;
    public static readonly int Magic_Defence;
    public static readonly int Physics_Attack;
    public static readonly int Physics_Defence;
    public static readonly int Stunt_Attack;
    public static readonly int Stunt_Defence;
    public static readonly int Explvlup;
    public static readonly int Expfusion;
    public static readonly int GodCord;
    public static readonly int GetMoney;

    /// <summary>
    /// Runs once, before the first use of any field; if CDataMgr.GhostLevel is null then, all
    /// thirteen indices stay 0 for good, since readonly statics can only be set here.
    /// </summary>
    static WDB_GhostLevelField()
    {
        WDBData tabData = CDataMgr.GhostLevel;
        if (tabData == null)
            return;
        // An unmatched header (exact, case-sensitive) falls back to column 0 without notice.
        tabData.GetFieldByName("GroupID", out GroupID);
        tabData.GetFieldByName("Level", out Level);
        tabData.GetFieldByName("Life", out Life);
        tabData.GetFieldByName("Magic_Attack", out Magic_Attack);
        tabData.GetFieldByName("Magic_Defence", out Magic_Defence);
        tabData.GetFieldByName("Physics_Attack", out Physics_Attack);
        tabData.GetFieldByName("Physics_Defence", out Physics_Defence);
        tabData.GetFieldByName("Stunt_Attack", out Stunt_Attack);
        tabData.GetFieldByName("Stunt_Defence", out Stunt_Defence);
        tabData.GetFieldByName("Explvlup", out Explvlup);
        tabData.GetFieldByName("Expfusion", out Expfusion);
        tabData.GetFieldByName("GodCord", out GodCord);
        tabData.GetFieldByName("GetMoney", out GetMoney);
    }
}
