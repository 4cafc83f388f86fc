/*
 * Holds one level's data, which Init reads from the CDataMgr.GameScene table, and exposes it
 * through properties that are read-only apart from Star. Init must run before any property is
 * read, since every field except m_PreScene is filled there. OpenScenes lists the levels this one
 * unlocks. PreScene works the other way: it searches every table record for a level in the same
 * battle whose OpenScenes contains this ID, then caches the answer.
 */
using System;

/// <summary>
/// 游戏关卡
/// </summary>
public class GameScene
{
    private int m_Id;
    //关卡名字
    private String m_strName;
    //解锁等级
    private int m_UnLockLevel;
    //连接地图
    private int m_Connect;
    //难度
    private ESceneDifficulty m_Difficulty;
    //战役ID
    private int m_BattleId;
    //关卡类型
    private EGateType m_GateType;
    //开启关卡ID
    private int[] m_OpenScenes;
    //关卡描述
    private String m_strDesc;
    //关卡道具
    private int[] m_Items;
    //当前关卡星级
    private int m_Star;
    /// <summary>
    /// -1 means the predecessor has not been searched for yet; after the first PreScene read it
    /// holds the found ID or 0.
    /// </summary>
    private int m_PreScene = -1;

    //难度
    public enum ESceneDifficulty
    {
        /// <summary>
        /// This enum starts at 1, unlike EGateType, which starts at 0. Init casts the table's int
        /// straight to these enums, so an out-of-range number becomes an unnamed enum value rather
        /// than an error.
        /// </summary>
        E_SD_Normal = 1,
        E_SD_Hero = 2,
        E_SD_Hard = 3
    }

    //关卡类型
    public enum EGateType
    {
        // 闯关
        E_GT_Pass = 0,
        // 限时
        E_GT_Time = 1,
        // 保命
        E_GT_Live = 2
    }

    public int ID
    {
        get { return m_Id; }
    }
    //名字
    public String Name
    {
        get { return m_strName; }
    }

    //解锁等级
    public int UnLockLevel
    {
        get { return m_UnLockLevel; }
    }

    //连接地图
    public int Connect
    {
        get { return m_Connect; }
    }
    //难度
    public ESceneDifficulty Difficulty
    {
        get { return m_Difficulty; }
    }

    //战役ID
    public int BattleId
    {
        get { return m_BattleId; }
    }

    //关卡类型
    public EGateType GateType
    {
        get{return m_GateType;}
    }

    //开启关卡ID
    public int[] OpenScenes
    {
        get { return m_OpenScenes; }
    }
    //关卡描述
    public String Desc
    {
        get { return m_strDesc; }
    }
    //关卡道具
    public int[] Items
    {
        get { return m_Items; }
    }

    public int Star
    {
        get { return m_Star; }
        set { m_Star = value; }
    }

    public int PreScene
    {
        get 
        {
            if (m_PreScene == -1)
            {
                // Walks table records by position, taking each ID from column 0 and skipping the
                // current level itself.
                for (int i = 0; i < CDataMgr.GameScene.GetRecordCount(); i++)
                {
                    int id = (int)CDataMgr.GameScene.GetDataByNumber(i, 0);
                    if (id != m_Id)
                    {
                        GameScene scene = Client.BattleMgr.GetScene(id);
                        // Only levels of the same battle count. Example: if level 12 in battle 2
                        // has OpenScenes {13, 14}, then PreScene of level 13 in battle 2 becomes
                        // 12.
                        if (scene.BattleId == m_BattleId)
                        {
                            if (scene.OpenScenes != null)
                            {
                                foreach (int s in scene.OpenScenes)
                                {
                                    if (m_Id == s)
                                    {
                                        m_PreScene = scene.ID;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // The inner break only leaves the foreach, so this check stops the outer loop
                    // at the first match; the earliest matching record in table order wins.
                    if (m_PreScene != -1)
                    {
                        break;
                    }
                }
                if (m_PreScene == -1)
                {
                    // 0 means no predecessor and also replaces the -1 marker, so a failed search
                    // is not repeated on later reads.
                    m_PreScene = 0;
                }
            }
            return m_PreScene;
        }
    }

    public void Init(int sceneId)
    {
        m_Id = sceneId;
        m_strName = (String)CDataMgr.GameScene.GetData(sceneId, WDB_GameSceneField.Name);
        m_UnLockLevel = (int)CDataMgr.GameScene.GetData(sceneId, WDB_GameSceneField.UnLockLevel);
        m_Connect = (int)CDataMgr.GameScene.GetData(sceneId, WDB_GameSceneField.Connect);
        m_Difficulty = (ESceneDifficulty)((int)CDataMgr.GameScene.GetData(sceneId, WDB_GameSceneField.Difficulty));
        // The battle ID comes from the BattleType column.
        m_BattleId = (int)CDataMgr.GameScene.GetData(sceneId, WDB_GameSceneField.BattleType);
        m_GateType = (EGateType)((int)CDataMgr.GameScene.GetData(sceneId, WDB_GameSceneField.GateType));
        m_OpenScenes = ParseOpenScene(sceneId);
        m_strDesc = (String)CDataMgr.GameScene.GetData(sceneId, WDB_GameSceneField.Desc);
        // The array is always sized to MaxItemNum, one slot per column listed in
        // WDB_GameSceneField.Items.
        m_Items = new int[WDB_GameSceneField.MaxItemNum];
        for (int i = 0; i < WDB_GameSceneField.MaxItemNum; i++)
        {
            m_Items[i] = (int)CDataMgr.GameScene.GetData(sceneId, WDB_GameSceneField.Items[i]);
        }
    }

    private int[] ParseOpenScene(int sceneId)
    {
        int[] scenes = null;
        object obj = CDataMgr.GameScene.GetData(sceneId, WDB_GameSceneField.TurnOn);
        if(obj != null)
        {
            string str = (string)obj;
            // Empty pieces are dropped, so "3,,5" gives {3, 5}. An empty string gives a
            // zero-length array, while a null field leaves the result null. int.Parse throws
            // FormatException on any piece that is not a whole number.
            string[] arrStrs = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            scenes = new int[arrStrs.Length];
            for (int i = 0; i < arrStrs.Length; ++i)
            {
                scenes[i] = int.Parse(arrStrs[i]);
            }
        }

        return scenes;
    }


    private bool ContainsOpenScene(int sceneId)
    {
        bool bContain = false;
        // A null OpenScenes list counts as containing nothing.
        if(m_OpenScenes != null)
        {
            foreach(int id in m_OpenScenes)
            {
                if(id == sceneId)
                {
                    bContain = true;
                    break;
                }
            }
        }

        return bContain;
    }
}
