/// <summary>
/// Column indices for the crystal craft table.
/// </summary>
public class WDB_Enchant_Craft
{
    public static readonly int id;
    public static readonly int name;
    public static readonly int quality;
    public static readonly int expend;
    public static readonly int desc;
    public static readonly int desc1;
    public static readonly int desc2;
    public static readonly int desc3;
    public static readonly int desc4;

    /// <summary>
    /// Runs once, on first access to a member; with CDataMgr.Enchant_Craft null at that point, all
    /// nine indices keep their default 0 and cannot be set afterwards.
    /// </summary>
    static WDB_Enchant_Craft()
    {
        WDBData tabData = CDataMgr.Enchant_Craft;
        if (tabData == null)
            return;
        // Headers match case-sensitively, in lower case here; an unmatched one gives 0, the id
        // column, and the false result is dropped.
        tabData.GetFieldByName("id", out id);
        tabData.GetFieldByName("name", out name);
        tabData.GetFieldByName("quality", out quality);
        tabData.GetFieldByName("expend", out expend);
        tabData.GetFieldByName("desc", out desc);
        tabData.GetFieldByName("desc1", out desc1);
        tabData.GetFieldByName("desc2", out desc2);
        tabData.GetFieldByName("desc3", out desc3);
        tabData.GetFieldByName("desc4", out desc4);
    }
}
