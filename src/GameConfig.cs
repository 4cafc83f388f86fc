/*
 * Holds configuration read at start-up. CPlayerConfig parses a key/value file through GemConfig in
 * Init, copies each known key into a private field with a hard-coded fallback, and exposes the
 * fields as static properties that go through the singleton instance. Until Init runs, those
 * properties return field defaults or initializers, and the generic getters return 0 or null.
 * CClientConfig.Init is the entry that loads "Data/Player". CUpdateConfig reads one key the same
 * way, CIpConfig is a pair of static slots, and CClientConfig stores the login session's values.
 */
using System.Text;
using UnityEngine;



public class CPlayerConfig : Singleton<CPlayerConfig>
{
    private int m_nMaxMoney;                //金钱上限
    private int m_nEquipCraftStrDown;       //装备熔炼等级减1
    private int m_nDefaultScene;            // 主城
    private int m_nDefaultQuest;            // 开始任务
    private int m_iReLiveCoin;				//复活消耗绑定钻石
    private int m_iReliveUITime;			//复活等待时间
    private int m_SummonPlayerLevel;        //召唤玩家等级需求
    private int m_AcceptedDailyQuestLV;     //接受日常任务等级需求
    private int m_RfreshDailyQuestCoin;     //刷新日常任务消耗钻石
    private int m_RfreshFullQuestCoin;   //24小时后刷新日常任务消耗钻石
    private int m_DiamondFinishedCoin;      //秒杀日常任务所需钻石
    private int m_MaxDailyQuestStar;        //任务最大星级
    private string m_dailyQuestMoneyMultiple;       //日常任务金钱倍数
    private string m_dailyQuestExpMultiple;         //日常任务经验倍数
    private int m_RuneRefreshFreeCount;     //符石刷新免费次数
    private int m_GemBusinessRefresh;		//宝石商人初始化刷新钻石
    private int m_DiamondForBuyBoatHp;		//初级采矿血量花费钻石
    private int m_DiamondForBuyBoatHp_senior;//高级采矿血量花费钻石
    private int m_NeedLevelForRank;			//排行榜需要等级
    private int m_VipPlayTigerNum;			//vip赌马次数
    private int m_StoreHouseAutoRideNum;    //库房资源数量几把多时自动出动
    private int m_MaxStamina;				//体力最大值
    #region 装备打造价据配置功能
    /// <summary>
    /// Sized once to EquipSlot.MAX when the singleton is created. Init fills it by index and
    /// GetStrEquipPartMotify reads it with a range check.
    /// </summary>
    private float[] m_fStrEquipPartMotify = new float[EquipSlot.MAX];
    #endregion

    /// <summary>
    /// The initializer and Init's fallback differ. Before Init, ProtectTime reads 3; after a
    /// successful Analyze with no ProtectTime key, it reads 10.
    /// </summary>
    private int m_iProtectTime = 3;
    private int m_iComboTime = 3;
	/// <summary>
	/// These four initializers equal the fallbacks Init passes, so the star times read the same
	/// whether or not Init has run or the keys are present.
	/// </summary>
	private int m_iStarBaseTime = 120;
	private int m_iStarMaxTime = 180;
	private int m_iStarThreeTime = 600;
	private int m_iStarTwoTime = 400;

    public static int SummonPlayerLevel
    {
        // Every static accessor reads the singleton's field directly, so callers need no reference
        // to the instance. The value is whatever Init last stored, or the field's default if Init
        // never ran or Analyze failed.
        get { return Singleton<CPlayerConfig>.Instance.m_SummonPlayerLevel; }
    }
    public static string DailyQuestMoneyMultiple
    {
        get { return Singleton<CPlayerConfig>.Instance.m_dailyQuestMoneyMultiple; }
    }
    public static string DailyQuestExpMultiple
    {
        get { return Singleton<CPlayerConfig>.Instance.m_dailyQuestExpMultiple; }
    }
    public static int MaxCoin
    {
        get { return Singleton<CPlayerConfig>.Instance.m_nMaxMoney; }
    }
    public static int ReLiveCoin
    {

        get { return Singleton<CPlayerConfig>.Instance.m_iReLiveCoin; }
    }
    public static int ReliveUITime
    {
        get { return Singleton<CPlayerConfig>.Instance.m_iReliveUITime; }
    }
    public static int ProtectTime
    {
        get { return Singleton<CPlayerConfig>.Instance.m_iProtectTime; }
    }
    public static int EquipCraftStrDown
    {
        get { return Singleton<CPlayerConfig>.Instance.m_nEquipCraftStrDown; }
    }
    public static int DefaultScene
    {
        get { return Singleton<CPlayerConfig>.Instance.m_nDefaultScene; }
    }
    public static int DefaultQuest
    {
        get { return Singleton<CPlayerConfig>.Instance.m_nDefaultQuest; }
    }
    public static int ComboTime
    {
        get { return Singleton<CPlayerConfig>.Instance.m_iComboTime; }
    }
	public static int StarBaseTime
	{
		get { return Singleton<CPlayerConfig>.Instance.m_iStarBaseTime; }
	}
	public static int StarMaxTime
	{
		get { return Singleton<CPlayerConfig>.Instance.m_iStarMaxTime; }
	}
	public static int StarThreeTime
	{
		get { return Singleton<CPlayerConfig>.Instance.m_iStarThreeTime; }
	}
	public static int StarTwoTime
	{
		get { return Singleton<CPlayerConfig>.Instance.m_iStarTwoTime; }
	}
    public static int CanDoDailyQuestLV
    {
        get { return Singleton<CPlayerConfig>.Instance.m_AcceptedDailyQuestLV; }
    }

    public static int RuneRefreshFreeCount
    {
        get
        {
            return Singleton<CPlayerConfig>.instance.m_RuneRefreshFreeCount;
        }
    }
    public static int RefreshDailyCoin
    {
        get { return Singleton<CPlayerConfig>.Instance.m_RfreshDailyQuestCoin; }
    }
    public static int RfreshFullQuestCoin
    {
        get { return Singleton<CPlayerConfig>.Instance.m_RfreshFullQuestCoin; }
    }
    public static int FinishedDailyCoin
    {
        get { return Singleton<CPlayerConfig>.Instance.m_DiamondFinishedCoin; }
    }
    public static int MaxQuestStar
    {
        get { return Singleton<CPlayerConfig>.Instance.m_MaxDailyQuestStar; }
    }



	public static int GemBusinessRefreshNum
	{
		get { return Singleton<CPlayerConfig>.Instance.m_GemBusinessRefresh; }
	}
	public static int DiamondForBuyBoatHp
	{
		get { return Singleton<CPlayerConfig>.Instance.m_DiamondForBuyBoatHp; }
	}
	public static int DiamondForBuyBoatHp_senior
	{
		get { return Singleton<CPlayerConfig>.Instance.m_DiamondForBuyBoatHp_senior; }
	}

    #region 装备打造价据配置功能
    /// <summary>
    /// Indices outside 0 to EquipSlot.MAX - 1 yield 0 instead of throwing. For example, part -1 or
    /// part EquipSlot.MAX both return 0, as does any slot whose key was absent from the file.
    /// </summary>
    public static float GetStrEquipPartMotify(int part)
    {
        if (part >= 0 && part < EquipSlot.MAX)
            return Singleton<CPlayerConfig>.Instance.m_fStrEquipPartMotify[part];
        return 0;
    }
    #endregion

	public static int NeedLevelForRank
	{
		get { return Singleton<CPlayerConfig>.Instance.m_NeedLevelForRank; }
	}
	public static int VipPlayTigerNum
	{
		get { return Singleton<CPlayerConfig>.instance.m_VipPlayTigerNum; }
	}

    public static int StoreHouseAutoRideNum
    {
        get { return Singleton<CPlayerConfig>.instance.m_StoreHouseAutoRideNum; }
    }
	public static int MaxStamina
	{
		get { return Singleton<CPlayerConfig>.instance.m_MaxStamina; }
	}

    /// <summary>
    /// Kept after Init so the generic getters below can read keys that have no dedicated field; it
    /// stays null until Init runs.
    /// </summary>
    GemConfig mConfig;



    /// <summary>
    /// Returns 0 both before Init and for a missing key, so a caller cannot tell an absent key from
    /// a stored 0.
    /// </summary>
    public int GetInt(string key)
    {
        if (mConfig != null)
            return mConfig.GetInt(key, 0);
        return 0;
    }

    /// <summary>
    /// Returns null before Init. After Init, the result comes from GemConfig.GetInts, so callers
    /// must check for null before indexing.
    /// </summary>
    public int[] GetInts(string key)
    {
        if (mConfig != null)
            return mConfig.GetInts(key);
        return null;
    }

    public float GetFloat(string key)
    {
        if (mConfig != null)
            return mConfig.GetFloat(key, 0);
        return 0;
    }

    public float[] GetFloats(string key)
    {
        if (mConfig != null)
            return mConfig.GetFloats(key);
        return null;
    }




	#region Star
	/// <summary>
	/// Loaded by Init from the keys ComboNum, StarNum and SenceNum, and read through the Star_
	/// static properties below.
	/// </summary>
	private float mComboNum;
	private int mStarNum;
	private float mSenceNum;

	public static float Star_ComboTime
	{
		get { return Singleton<CPlayerConfig>.Instance.mComboNum; }
	}
	public static int Star_mStarNum
	{
		get { return Singleton<CPlayerConfig>.Instance.mStarNum; }
	}
	public static float Star_mSenceNum
	{
		get { return Singleton<CPlayerConfig>.Instance.mSenceNum; }
	}
	#endregion Star


    /// <summary>
    /// Builds a new GemConfig on each call and replaces the previous one, so calling Init again
    /// rereads the file. If Analyze returns false, mConfig is still set, but no field is touched.
    /// </summary>
    public void Init(string path)
    {
        mConfig = new GemConfig(path);
        if (mConfig.Analyze())
        {
            // Falls back to int.MaxValue when the file has no MaxMoney key, not to 0.
            m_nMaxMoney = mConfig.GetInt("MaxMoney", int.MaxValue);
            m_nEquipCraftStrDown = mConfig.GetInt("EquipCraftStrDown", 5);
            m_nDefaultScene = mConfig.GetInt("DefaultScene", 1000);
            m_nDefaultQuest = mConfig.GetInt("DefaultQuest", 1001);
            m_iReliveUITime =mConfig.GetInt("ReliveUITime",10);
            m_iReLiveCoin = mConfig.GetInt("ReLiveCoin", 10);
            m_iProtectTime = mConfig.GetInt("ProtectTime", 10);
            m_iComboTime = mConfig.GetInt("ComboTime", 3);
			m_iStarBaseTime = mConfig.GetInt("StarBaseTime", 120);
			m_iStarMaxTime = mConfig.GetInt("StarMaxTime", 180);
			m_iStarThreeTime = mConfig.GetInt("StarThreeTime", 600);
			m_iStarTwoTime = mConfig.GetInt("StarTwoTime", 400);

            m_RuneRefreshFreeCount = mConfig.GetInt("RuneRefreshFreeCount", 40);

            m_SummonPlayerLevel = mConfig.GetInt("SummonPlayerLevel", 40);

            #region DailyQuest
            m_AcceptedDailyQuestLV = mConfig.GetInt("AcceptedDailyQuestLV", 25);
            m_RfreshDailyQuestCoin = mConfig.GetInt("RfreshDailyQuestCoin", 5);
            m_RfreshFullQuestCoin = mConfig.GetInt("RfreshFullQuestCoin", 30);
            m_DiamondFinishedCoin = mConfig.GetInt("DiamondFinishedCoin", 5);
            m_MaxDailyQuestStar = mConfig.GetInt("MaxDailyQuestStar", 5);
            // Both multiples are kept as raw comma-separated strings for callers to split. Each
            // default has five entries, and the MaxDailyQuestStar default is also 5.
            m_dailyQuestMoneyMultiple = mConfig.GetString("dailyQuestMoneyMultiple", "1,2,3,4,5");
            m_dailyQuestExpMultiple = mConfig.GetString("dailyQuestExpMultiple", "1,1.2,1.5,2,2.5");
            #endregion DailyQuest

			#region Mining
			m_GemBusinessRefresh = mConfig.GetInt("GemBusinessRefresh", 50);
			m_DiamondForBuyBoatHp = mConfig.GetInt("DiamondForBuyBoatHp", 20);
			m_DiamondForBuyBoatHp_senior = mConfig.GetInt("DiamondForBuyBoatHp_senior", 200);

			#endregion Mining

			#region AngelRank
			m_NeedLevelForRank = mConfig.GetInt("NeedLevelForRank", 15);
			#endregion

            #region AngelTiger
            m_VipPlayTigerNum = mConfig.GetInt("VipPlayTigerNum", 20);
            #endregion

            #region StoreHouse
            m_StoreHouseAutoRideNum = mConfig.GetInt("StoreHouseAutoRideNum", 10);
            #endregion

			#region 体力
			m_MaxStamina = mConfig. GetInt("MaxStamina", 400); 
			#endregion
			#region Star
			mComboNum = mConfig.GetFloat("ComboNum", 0.08f);
			mStarNum = mConfig.GetInt("StarNum", 160);
			mSenceNum = mConfig.GetFloat("SenceNum", 0.5f);
			#endregion Star
            #region 装备打造价据配置功能
            // Keys follow the slot index in decimal, so slot 0 reads StrEquipMoney_0 and slot 3
            // reads StrEquipMoney_3. A missing key stores 0 for that slot.
            for (int i = 0; i < EquipSlot.MAX; ++i)
            {
                m_fStrEquipPartMotify[i] = mConfig.GetFloat(string.Format("StrEquipMoney_{0:d}", i), 0);
            }
            #endregion
        }
    }
}

/// <summary>
/// Plain static slots with no loading code; they hold null and 0 until some caller assigns them.
/// </summary>
public class CIpConfig 
{
    public static string Ip;
    public static ushort Port;
}

public class CUpdateConfig : Singleton<CUpdateConfig>
{
    string m_strStart;

    public static string Start
    {
        get { return Singleton<CUpdateConfig>.Instance.m_strStart; }
    }

    /// <summary>
    /// The GemConfig here is local and dropped after reading. Start falls back to string.Empty when
    /// the key is missing, and stays null if Init never ran or Analyze failed.
    /// </summary>
    public void Init(string path)
    {
        GemConfig mConfig = new GemConfig(path);
        if (mConfig.Analyze())
        {
            m_strStart = mConfig.GetString("start", string.Empty);
        }
    }
}

/// <summary>
/// Session values for the logged-in account. Each setter stores what it is given without checks,
/// and the getters return null, 0 or false until set.
/// </summary>
public class CClientConfig : Singleton<CClientConfig>
{
    private string m_sUserName;
    private string m_sPassWord;
    private int m_userType;
    private long m_userId;
    private int m_userBind;
    //记录上次登录的角色ID
    private long m_lLast_role_id;
    private bool m_userGM;
    private bool m_isInGMTalk;

    /// <summary>
    /// Only loads the player config from the path Data/Player; none of this class's own fields are
    /// filled here.
    /// </summary>
    public void Init()
    {
        CPlayerConfig.Instance.Init("Data/Player");
    }

    public string UserName
    {
        get { return m_sUserName; }
        set { m_sUserName = value; }
    }
    public string PassWord
    {
        get { return m_sPassWord; }
        set { m_sPassWord = value; }
    }
    public int UserType
    {
        get { return m_userType; }
        set { m_userType = value; }
    }
    public long LastRoleID
    {
        get { return m_lLast_role_id; }
        set { m_lLast_role_id = value; }
    }
    public long UserId
    {
        get { return m_userId; }
        set { m_userId = value; }
    }
    public int UserBind
    {
        get { return m_userBind; }
        set { m_userBind = value; }
    }
    public bool UserGM
    {
        get { return m_userGM; }
        set { m_userGM = value; }
    }
    public bool GMTalk
    {
        get { return m_isInGMTalk; }
        set { m_isInGMTalk = value; }
    }

}
