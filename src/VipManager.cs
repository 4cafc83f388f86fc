using System;
using net_protocol;

/// <summary>
/// The role's VIP level, total charge and VIP award states, and the rights and daily limits the
/// VIP table gives each level (one row per VIP level, from 0).
/// </summary>
public class VipManager
{
    /// <summary>
    /// The rights of one VIP level as the screens read them.
    /// </summary>
    public class VipLevel
    {
        public int Level;
        public bool CanAutoRide;
        public bool CanAutoRideTen;
        public bool CanRefine;
        public bool CanSummon;
        public bool CanTaskDone;
        public bool CanTaskFull;
        public int Fairy;
        public int Gambling;
    }

    private int m_Level;
    private VipLevel m_Vip;
    private int m_CurCost;
    private int m_VipAwardStates;

    public VipManager()
    {
    }

    public VipLevel Vip
    {
        get
        {
            if (m_Vip == null)
            {
                m_Vip = new VipLevel();
                m_Vip.Level = m_Level;
                m_Vip.CanAutoRide = GetInt("CanAutoRide") != 0;
                m_Vip.CanAutoRideTen = GetInt("CanAutoRideTen") != 0;
                m_Vip.CanRefine = GetInt("CanRefine") != 0;
                m_Vip.CanSummon = GetInt("CanSummon") != 0;
                m_Vip.CanTaskDone = GetInt("CanTaskDone") != 0;
                m_Vip.CanTaskFull = GetInt("CanTaskFull") != 0;
                m_Vip.Fairy = GetInt("Fairy");
                m_Vip.Gambling = GetInt("Gambling");
            }
            return m_Vip;
        }
    }

    /// <summary>
    /// Total charged so far, as the server counts it.
    /// </summary>
    public int CurCost
    {
        get { return m_CurCost; }
        set { m_CurCost = value; }
    }

    public int VipAwardStates
    {
        get { return m_VipAwardStates; }
        set { m_VipAwardStates = value; }
    }

    public void VipLevelUpdate(long level)
    {
        m_Level = (int)level;
        m_Vip = null;
    }

    public bool CanEnchant()
    {
        return GetInt("CanEnchant") != 0;
    }

    public bool CanPlaySeniorStorehouse()
    {
        return GetInt("CanSeniorStorehouse") != 0;
    }

    public bool CanStone()
    {
        return GetInt("CanStone") != 0;
    }

    /// <summary>
    /// Alchemy left today: the server gives today's maximum with the count used.
    /// </summary>
    public bool CanBuyAlchemy()
    {
        Client client = Singleton<Client>.Instance;
        return client.CurAlchemyCountOfDay < client.MaxAlchemyCountOfDay;
    }

    public bool CanBuyPvp()
    {
        return Used(Client.QueryDayCountByType(DayCountEnum.DC_PVP_COUNT_BUY)) < GetInt("BuyPvp");
    }

    public bool CanBuyVocation()
    {
        return Used(Client.QueryDayCountByType(DayCountEnum.GODPOWER_ENABLE_NPC)) < GetInt("BuyVocation");
    }

    public bool CanCallupGodFree()
    {
        int used = 0;
        foreach (PBDailyCount count in Singleton<Client>.Instance.m_DailyCountList)
        {
            if (count.id == (int)DailyCountEnum.FREE_GOD_CALLUP)
            {
                used = count.count;
                break;
            }
        }
        return used < GetInt("FreeCallupGod");
    }

    /// <summary>
    /// Fights of the current scene bought today against the level's limit.
    /// </summary>
    public bool CanBuyScene()
    {
        int bought = 0;
        if (Singleton<Client>.Instance.m_HeroDayCountList != null)
        {
            foreach (PBCount count in Singleton<Client>.Instance.m_HeroDayCountList)
            {
                if (count.id == Client.CurrentScene.ID)
                {
                    bought = count.count2;
                    break;
                }
            }
        }
        return bought < GetInt("BuyScene");
    }

    public bool CanOpenMagicbox()
    {
        return Client.MagicBoxManager.AddTimes < GetInt("MagicBox");
    }

    private static int Used(int dayCount)
    {
        return Math.Max(dayCount, 0);
    }

    private int GetInt(string column)
    {
        if (CDataMgr.Vip == null)
        {
            return 0;
        }
        return CDataMgr.Vip.GetData<int>(m_Level, column);
    }
}
