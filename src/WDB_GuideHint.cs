/// <summary>
/// Caches the field numbers of the six columns of the table in CDataMgr.GuideHint the first time
/// any of them is read. Id reads column 'ID' and the rest match their own names; a null table
/// leaves all six at 0.
/// </summary>
public class WDB_GuideHint
{
    public static readonly int Id;
    public static readonly int Title;
    public static readonly int Icon;
    public static readonly int Message;
    public static readonly int LinkButton;
    public static readonly int Priority;

    static WDB_GuideHint()
    {
        WDBData Data = CDataMgr.GuideHint;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out Id);
            Data.GetFieldByName("Title", out Title);
            Data.GetFieldByName("Icon", out Icon);
            Data.GetFieldByName("Message", out Message);
            Data.GetFieldByName("LinkButton", out LinkButton);
            Data.GetFieldByName("Priority", out Priority);
        }
    }
}
