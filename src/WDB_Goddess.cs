/// <summary>
/// Caches, on first use, the field numbers of the table in CDataMgr.Goddess; Icon reads the
/// 'PeopleIcon' column and PosX and PosY read 'Pos_X' and 'Pos_Y'. A null table leaves all five at
/// 0.
/// </summary>
public class WDB_Goddess
{
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int Icon;
    public static readonly int PosX;
    public static readonly int PosY;

    static WDB_Goddess()
    {
        WDBData Data = CDataMgr.Goddess;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("Name", out Name);
            Data.GetFieldByName("PeopleIcon", out Icon);
            Data.GetFieldByName("Pos_X", out PosX);
            Data.GetFieldByName("Pos_Y", out PosY);
        }
    }
}
