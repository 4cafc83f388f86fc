/// <summary>
/// Caches the field numbers of CDataMgr.GvGPower on first use: background and scene, two positions
/// with ranges labelled A and B, Real_Range and BattleTimeS, each read from the column of the same
/// name. The A and B columns share their names with WDB_GvGResource, but each class looks them up
/// in its own table. A null table leaves all eleven at 0.
/// </summary>
public class WDB_GvGPower
{
    public static readonly int ID;
    public static readonly int BackGround;
    public static readonly int SceneID;
    public static readonly int A_Pos_X;
    public static readonly int A_Pos_Y;
    public static readonly int A_Range;
    public static readonly int B_Pos_X;
    public static readonly int B_Pos_Y;
    public static readonly int B_Range;
    public static readonly int Real_Range;
    public static readonly int BattleTimeS;

    static WDB_GvGPower()
    {
        WDBData Data = CDataMgr.GvGPower;

        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("BackGround", out BackGround);
            Data.GetFieldByName("SceneID", out SceneID);
            Data.GetFieldByName("A_Pos_X", out A_Pos_X);
            Data.GetFieldByName("A_Pos_Y", out A_Pos_Y);
            Data.GetFieldByName("A_Range", out A_Range);

            Data.GetFieldByName("B_Pos_X", out B_Pos_X);
            Data.GetFieldByName("B_Pos_Y", out B_Pos_Y);
            Data.GetFieldByName("B_Range", out B_Range);
            Data.GetFieldByName("Real_Range", out Real_Range);
            Data.GetFieldByName("BattleTimeS", out BattleTimeS);
        }
    }
}
