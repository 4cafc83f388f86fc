/// <summary>
/// Column indices for the totem table.
/// </summary>
public class FairyTotemField
{
    /// <summary>
    /// Each index is filled by the static constructor from the column of the same name in
    /// CDataMgr.Totem.
    /// </summary>
    public static readonly int ID;
    public static readonly int Type;
    public static readonly int Size;
    public static readonly int Location;
    public static readonly int ParentNum;
    public static readonly int Enable;
    public static readonly int XSitZ;
    public static readonly int YSitZ;
    public static readonly int DepleteType;
    public static readonly int Deplete0;
    public static readonly int Deplete1;
    public static readonly int Deplete2;
    public static readonly int Bit_1;
    public static readonly int Bit_1_1;
    public static readonly int Bit_2;
    public static readonly int Bit_2_1;
    public static readonly int Bit_3;
    public static readonly int Bit_3_1;

    /// <summary>
    /// This runs once, on first use of any field of this class; CDataMgr.Totem must already be
    /// loaded by then.
    /// </summary>
    static FairyTotemField()
    {
        WDBData tabData = CDataMgr.Totem;
        // If the table is missing when this runs, every index stays 0 for the rest of the session,
        // because a static constructor never runs again.
        if (tabData == null)
            return;
        tabData.GetFieldByName("ID", out ID);
        tabData.GetFieldByName("Type", out Type);
        tabData.GetFieldByName("Size", out Size);
        tabData.GetFieldByName("Location", out Location);
        tabData.GetFieldByName("ParentNum", out ParentNum);
        tabData.GetFieldByName("Enable", out Enable);
        tabData.GetFieldByName("XSitZ", out XSitZ);
        tabData.GetFieldByName("YSitZ", out YSitZ);
        tabData.GetFieldByName("DepleteType", out DepleteType);
        tabData.GetFieldByName("Deplete0", out Deplete0);
        tabData.GetFieldByName("Deplete1", out Deplete1);
        tabData.GetFieldByName("Deplete2", out Deplete2);
        tabData.GetFieldByName("Bit_1", out Bit_1);
        tabData.GetFieldByName("Bit_1_1", out Bit_1_1);
        tabData.GetFieldByName("Bit_2", out Bit_2);
        tabData.GetFieldByName("Bit_2_1", out Bit_2_1);
        tabData.GetFieldByName("Bit_3", out Bit_3);
        tabData.GetFieldByName("Bit_3_1", out Bit_3_1);
    }
}
