/// <summary>
/// Column indices for CDataMgr.GameScene. The id and name columns are headed "SceneID" and
/// "SceneName", as other readers of the table name them; the reward columns are "Item1" to "Item5".
/// </summary>
public class WDB_GameSceneField
{
    public static readonly int Id;
    public static readonly int Name;
    public static readonly int Desc;
    public static readonly int Difficulty;
    public static readonly int Connect;
    public static readonly int TurnOn;
    public static readonly int BattleType;
    public static readonly int GateType;
    public static readonly int Number;
    public static readonly int UnLockLevel;
    public static readonly int MaxItemNum = 5;
    public static readonly int[] Items = new int[5];

    static WDB_GameSceneField()
    {
        WDBData Data = CDataMgr.GameScene;
        if (null != Data)
        {
            Data.GetFieldByName("SceneID", out Id);
            Data.GetFieldByName("SceneName", out Name);
            Data.GetFieldByName("Desc", out Desc);
            Data.GetFieldByName("Difficulty", out Difficulty);
            Data.GetFieldByName("Connect", out Connect);
            Data.GetFieldByName("TurnOn", out TurnOn);
            Data.GetFieldByName("BattleType", out BattleType);
            Data.GetFieldByName("GateType", out GateType);
            Data.GetFieldByName("Number", out Number);
            Data.GetFieldByName("UnLockLevel", out UnLockLevel);
            for (int i = 1; i <= MaxItemNum; ++i)
            {
                Data.GetFieldByName(string.Format("Item{0:d}", i), out Items[i - 1]);
            }
        }
    }
}
