/// <summary>
/// Column indices for the tower table.
/// </summary>
public class WDB_TowerField
{
    public static readonly int Id;

    static WDB_TowerField()
    {
        WDBData tabData = CDataMgr.Tower;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Id", out Id);
    }
}
