/// <summary>
/// 猎魔天试炼关卡表
/// </summary>
public class WDB_KnightTageSceneField
{
    public static readonly int Id;
    public static readonly int SceneName;
    public static readonly int GameScene;
    public static readonly int Floor;
    public static readonly int ParentNum;
    public static readonly int Num;
    /// <summary>
    /// BlessType_0 through Bless_2 form three pairs numbered 0 to 2, each a type column and a Bless
    /// column looked up under the same names.
    /// </summary>
    public static readonly int BlessType_0;
    public static readonly int Bless_0;
    public static readonly int BlessType_1;
    public static readonly int Bless_1;
    public static readonly int BlessType_2;
    public static readonly int Bless_2;


    /// <summary>
    /// Runs once on first access; if CDataMgr.KnightageScene is null then, all twelve fields stay
    /// 0.
    /// </summary>
    static WDB_KnightTageSceneField()
    {
        WDBData Data = CDataMgr.KnightageScene;
        if (null != Data)
        {
            Data.GetFieldByName("Id", out Id);
            Data.GetFieldByName("SceneName", out SceneName);
            // GameScene and Floor read the lower-case columns 'gamescene' and 'floor', and Id
            // reads 'Id'; the other fields use their own names.
            Data.GetFieldByName("gamescene", out GameScene);
            Data.GetFieldByName("floor", out Floor);
            Data.GetFieldByName("ParentNum", out ParentNum);
            Data.GetFieldByName("Num", out Num);
            Data.GetFieldByName("BlessType_0", out BlessType_0);
            Data.GetFieldByName("Bless_0", out Bless_0);
            Data.GetFieldByName("BlessType_1", out BlessType_1);
            Data.GetFieldByName("Bless_1", out Bless_1);
            Data.GetFieldByName("BlessType_2", out BlessType_2);
            Data.GetFieldByName("Bless_2", out Bless_2);
        }
    }
}
