/// <summary>
/// Column indices for the god soul element table.
/// </summary>
public class WDB_GodSoulElement
{
    public static readonly int Name;
    public static readonly int ColorSeqID;

    static WDB_GodSoulElement()
    {
        WDBData tabData = CDataMgr.GodSoulElement;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Name", out Name);
        tabData.GetFieldByName("ColorSeqID", out ColorSeqID);
    }
}
