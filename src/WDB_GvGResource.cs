/// <summary>
/// Caches, on first use, the field numbers of the table in CDataMgr.GvgRes. The static constructor
/// looks up the A and B positions and ranges, the battle and entry times, scene and background,
/// level and the money-related columns, each under its own name, and stores the results in static
/// read-only ints. If the table is null at that point, no lookup runs and every field stays 0 for
/// the life of the process.
/// </summary>
public class WDB_GvGResource
{
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int UnLockLevel;
    public static readonly int Icon_UnActive;
    public static readonly int Icon_Active;
    public static readonly int Icon_Widths;
    public static readonly int Icon_Heights;
    public static readonly int PosX;
    public static readonly int Posy;
    public static readonly int A_Pos_X;
    public static readonly int A_Pos_Y;
    public static readonly int A_Range;
    public static readonly int B_Pos_X;
    public static readonly int B_Pos_Y;
    public static readonly int B_Range;
    public static readonly int Real_Range;

    public static readonly int BattleTime;
    public static readonly int BattleTimeS;
    public static readonly int EnterSeconds;

    public static readonly int BackGround;
    public static readonly int SceneID;
    public static readonly int Level;
    public static readonly int Dendfit;
    public static readonly int MoneyTime;
    public static readonly int Money;
    public static readonly int Hour;
    public static readonly int Minute;
    public static readonly int ReadyTime;
    public static readonly int Money_1;

    /// <summary>
    /// The order of the lookups below doesn't matter, because each call writes only its own field,
    /// so a new column can be added anywhere in the block.
    /// </summary>
    static WDB_GvGResource()
    {
        WDBData Data = CDataMgr.GvgRes;
        if (null != Data)
        {
            // ID and Name come first, then the A and B position groups, which use the same column
            // names as WDB_GvGPower but are read from this table.
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("Name", out Name);
            Data.GetFieldByName("A_Pos_X", out A_Pos_X);
            Data.GetFieldByName("A_Pos_Y", out A_Pos_Y);
            Data.GetFieldByName("A_Range", out A_Range);

            Data.GetFieldByName("B_Pos_X", out B_Pos_X);
            Data.GetFieldByName("B_Pos_Y", out B_Pos_Y);
            Data.GetFieldByName("B_Range", out B_Range);
            Data.GetFieldByName("Real_Range", out Real_Range);

            // BattleTime, BattleTimeS and EnterSeconds are three separate columns, each looked up
            // by its own name.
            Data.GetFieldByName("BattleTime", out BattleTime);
            Data.GetFieldByName("BattleTimeS", out BattleTimeS);
            Data.GetFieldByName("EnterSeconds", out EnterSeconds);
            Data.GetFieldByName("BackGround", out BackGround);
            Data.GetFieldByName("SceneID", out SceneID);
            Data.GetFieldByName("Level", out Level);
            Data.GetFieldByName("Dendfit", out Dendfit);
            Data.GetFieldByName("MoneyTime", out MoneyTime);

            // Money and Money_1 are separate columns, as are Hour, Minute and ReadyTime, each with
            // its own lookup.
            Data.GetFieldByName("Money", out Money);
            Data.GetFieldByName("Hour", out Hour);
            Data.GetFieldByName("Minute", out Minute);
            Data.GetFieldByName("ReadyTime", out ReadyTime);
            Data.GetFieldByName("Money_1", out Money_1);
        }
    }
}
