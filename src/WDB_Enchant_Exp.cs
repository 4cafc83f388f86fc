/// <summary>
/// Column indices for the crystal experience table, keyed by crystal level.
/// </summary>
public class WDB_Enchant_Exp
{
    public static readonly int Exp;

    static WDB_Enchant_Exp()
    {
        WDBData tabData = CDataMgr.Enchant_Exp;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Exp", out Exp);
    }
}
