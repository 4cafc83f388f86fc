/// <summary>
/// The title table (Data/Title), keyed by profession id.
/// </summary>
public class WDB_Title
{
    private static readonly int Name;

    static WDB_Title()
    {
        WDBData tabData = CDataMgr.Title;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Name", out Name);
    }

    /// <summary>
    /// Empty for an unknown profession.
    /// </summary>
    public static string getProfessionName(int professionId)
    {
        WDBData tabData = CDataMgr.Title;
        if (tabData == null)
            return string.Empty;
        string name = tabData.GetData<string>(professionId, Name);
        return name == null ? string.Empty : name;
    }
}
