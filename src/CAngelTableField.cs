/// <summary>
/// Column indices for the angel table.
/// </summary>
public class CAngelTableField
{
    /// <summary>
    /// Positions of the Angel table's columns, by header name.
    /// </summary>
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int ActiveImage;
    public static readonly int UnActiveImage;
    public static readonly int Money;

    /// <summary>
    /// Looked up once, when the class is first used; if CDataMgr.Angel is not loaded yet, every
    /// index stays 0 for the rest of the run.
    /// </summary>
    static CAngelTableField()
    {
        WDBData tabData = CDataMgr.Angel;
        if (tabData == null)
            return;
        tabData.GetFieldByName("ID", out ID);
        tabData.GetFieldByName("Name", out Name);
        tabData.GetFieldByName("ActiveImage", out ActiveImage);
        tabData.GetFieldByName("UnActiveImage", out UnActiveImage);
        tabData.GetFieldByName("Money", out Money);
    }
}
