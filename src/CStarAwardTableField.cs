/// <summary>
/// Column indices for the star award table (CDataMgr.StarAward).
/// </summary>
public class CStarAwardTableField
{
    public static readonly int Attribute;
    public static readonly int Attribute1;
    public static readonly int Award1;
    public static readonly int Attribute2;
    public static readonly int Award2;

    /// <summary>
    /// Runs once, before the first use of any field, filling each index from CDataMgr.StarAward by
    /// column name.
    /// </summary>
    static CStarAwardTableField()
    {
        WDBData tabData = CDataMgr.StarAward;
        // With no table loaded, all fields stay 0 for the whole run, since a static constructor
        // never runs twice.
        if (tabData == null)
        {
            return;
        }
        tabData.GetFieldByName("Attribute", out Attribute);
        tabData.GetFieldByName("Attribute1", out Attribute1);
        tabData.GetFieldByName("Award1", out Award1);
        tabData.GetFieldByName("Attribute2", out Attribute2);
        tabData.GetFieldByName("Award2", out Award2);
    }
}
