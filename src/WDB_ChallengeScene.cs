/// <summary>
/// Column indices for the challenge scene table; PosX/PosY are map coordinates with the origin at the top left.
/// </summary>
public class WDB_ChallengeScene
{
    public static readonly int SceneID;
    public static readonly int BattleID;
    public static readonly int UnLockLevel;
    public static readonly int PosX;
    public static readonly int PosY;

    static WDB_ChallengeScene()
    {
        WDBData tabData = CDataMgr.ChallengeScene;
        if (tabData == null)
            return;
        tabData.GetFieldByName("SceneID", out SceneID);
        tabData.GetFieldByName("BattleID", out BattleID);
        tabData.GetFieldByName("UnLockLevel", out UnLockLevel);
        tabData.GetFieldByName("PosX", out PosX);
        tabData.GetFieldByName("PosY", out PosY);
    }
}
