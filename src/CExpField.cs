/// <summary>
/// Column indices for the experience table, keyed by role level.
/// </summary>
public class CExpField
{
    public static readonly int Experience;

    static CExpField()
    {
        WDBData tabData = CDataMgr.Exp;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Experience", out Experience);
    }
}
