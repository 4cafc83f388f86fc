/// <summary>
/// Caches the field numbers of the seven columns of CDataMgr.GvGFace on first use of the class;
/// each field reads the column of its own name, including 'UnLockLevel', 'IconScale', 'Pos_X' and
/// 'Pos_Y'. If the table is null then, all seven keep 0.
/// </summary>
public class WDB_GvGFace
{
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int UnLockLevel;
    public static readonly int Icon;
    public static readonly int IconScale;
    public static readonly int Pos_X;
    public static readonly int Pos_Y;

    static WDB_GvGFace()
    {
        WDBData Data = CDataMgr.GvGFace;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("Name", out Name);
            Data.GetFieldByName("UnLockLevel", out UnLockLevel);
            Data.GetFieldByName("Icon", out Icon);
            Data.GetFieldByName("IconScale", out IconScale);
            Data.GetFieldByName("Pos_X", out Pos_X);
            Data.GetFieldByName("Pos_Y", out Pos_Y);
        }
    }
}
