/// <summary>
/// Caches, once, the field numbers of the table in CDataMgr.GvGLand as twelve static read-only
/// ints. Three fields read columns under other names: Icon reads 'Icon_UnActive', IconScale reads
/// 'Icon_Scale' and NameColor reads 'Color'; the rest match. Nothing is looked up when the table is
/// null on first use, so then all twelve stay 0.
/// </summary>
public class WDB_GvGLand
{
    public static readonly int ID;
    public static readonly int King;
    public static readonly int Name;
    public static readonly int Icon;
    public static readonly int IconScale;
    public static readonly int Pos_X;
    public static readonly int Pos_Y;
    public static readonly int Flag;
    public static readonly int NameColor;
    public static readonly int FlagScale;
    public static readonly int Flag_X;
    public static readonly int Flag_Y;

    static WDB_GvGLand()
    {
        WDBData Data = CDataMgr.GvGLand;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("King", out King);
            Data.GetFieldByName("Name", out Name);
            Data.GetFieldByName("Icon_UnActive", out Icon);
            Data.GetFieldByName("Icon_Scale", out IconScale);
            Data.GetFieldByName("Pos_X", out Pos_X);
            Data.GetFieldByName("Pos_Y", out Pos_Y);
            Data.GetFieldByName("Flag", out Flag);
            Data.GetFieldByName("Color", out NameColor);
            Data.GetFieldByName("FlagScale", out FlagScale);
            Data.GetFieldByName("Flag_X", out Flag_X);
            Data.GetFieldByName("Flag_Y", out Flag_Y);
        }
    }
}
