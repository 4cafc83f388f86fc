/// <summary>
/// Column indices for the battle (chapter) table.
/// </summary>
public class WDB_BattleField
{
    public static readonly int Name;

    static WDB_BattleField()
    {
        WDBData tabData = CDataMgr.Battle;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Name", out Name);
    }
}
