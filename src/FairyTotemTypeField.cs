/// <summary>
/// Column indices for the totem type table.
/// </summary>
public class FairyTotemTypeField
{
    /// <summary>
    /// The indices come from CDataMgr.TotemType on first use of this class; if that table is not
    /// loaded yet, all of them stay 0.
    /// </summary>
    public static readonly int Icon;
    public static readonly int ColorStr;
    public static readonly int Buffers0;
    public static readonly int Buffers1;
    public static readonly int Buffers2;
    public static readonly int Buffers3;

    static FairyTotemTypeField()
    {
        WDBData tabData = CDataMgr.TotemType;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Icon", out Icon);
        tabData.GetFieldByName("ColorStr", out ColorStr);
        tabData.GetFieldByName("Buffers0", out Buffers0);
        tabData.GetFieldByName("Buffers1", out Buffers1);
        tabData.GetFieldByName("Buffers2", out Buffers2);
        tabData.GetFieldByName("Buffers3", out Buffers3);
    }
}
