/// <summary>
/// Column indices for the gem table.
/// </summary>
public class CGemTableField
{
    public static readonly int Level;

    static CGemTableField()
    {
        WDBData tabData = CDataMgr.Gem;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Level", out Level);
    }
}
