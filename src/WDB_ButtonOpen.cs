/// <summary>
/// Column indices for the button-open table: the quest that opens each button.
/// </summary>
public class WDB_ButtonOpen
{
    public static readonly int QuestID;

    static WDB_ButtonOpen()
    {
        WDBData tabData = CDataMgr.ButtonOpen;
        if (tabData == null)
            return;
        tabData.GetFieldByName("QuestID", out QuestID);
    }
}
