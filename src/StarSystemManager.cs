using System.Collections;
using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The role's constellations: one Star per row of the star table with its level, the stars opened
/// in each constellation, the star records the server sends (level and extra success rate) and the
/// star stones.
/// </summary>
public class StarSystemManager
{
    private ArrayList m_StarList;
    private Dictionary<int, List<int>> m_OpenStars = new Dictionary<int, List<int>>();
    private List<PBStar> m_StarUpgradeList = new List<PBStar>();
    private long m_Stone;

    public StarSystemManager()
    {
    }

    public List<PBStar> StarUpgradeList
    {
        get { return m_StarUpgradeList; }
    }

    /// <summary>
    /// The open stars of every constellation.
    /// </summary>
    public void Init(List<PBConstellation> constellations)
    {
        m_OpenStars.Clear();
        foreach (PBConstellation constellation in constellations)
        {
            m_OpenStars[constellation.type] = new List<int>(constellation.open_star);
        }
    }

    /// <summary>
    /// One more star opened.
    /// </summary>
    public void Init(int number)
    {
        Star star = GetStar(number);
        if (star == null)
        {
            return;
        }
        List<int> open;
        if (!m_OpenStars.TryGetValue(star.GetType(), out open))
        {
            open = new List<int>();
            m_OpenStars.Add(star.GetType(), open);
        }
        if (!open.Contains(number))
        {
            open.Add(number);
        }
    }

    public void SetStone(long stone)
    {
        m_Stone = stone;
    }

    public long GetStone()
    {
        return m_Stone;
    }

    /// <summary>
    /// The stars in star table order.
    /// </summary>
    public ArrayList GetStarList()
    {
        if (m_StarList == null)
        {
            m_StarList = new ArrayList();
            int count = CDataMgr.Star.GetRecordCount();
            for (int i = 0; i < count; i++)
            {
                m_StarList.Add(new Star(CDataMgr.Star.GetDataByNumber<int>(i, CStarTableField.Number)));
            }
        }
        return m_StarList;
    }

    public Star GetStar(int number)
    {
        foreach (Star star in GetStarList())
        {
            if (star.GetNumber() == number)
            {
                return star;
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps the server's record of the star and the star's level.
    /// </summary>
    public void UpdateStarProList(PBStar record)
    {
        int index = m_StarUpgradeList.FindIndex(delegate(PBStar old) { return old.star_id == record.star_id; });
        if (index >= 0)
        {
            m_StarUpgradeList[index] = record;
        }
        else
        {
            m_StarUpgradeList.Add(record);
        }
        Star star = GetStar(record.star_id);
        if (star != null)
        {
            star.StarLevel = record.level;
        }
    }

    /// <summary>
    /// The extra success rate the server gives the star, in ten-thousandths.
    /// </summary>
    public int GetRateInStarUpgradeList(int number)
    {
        foreach (PBStar record in m_StarUpgradeList)
        {
            if (record.star_id == number)
            {
                return record.up_pro;
            }
        }
        return 0;
    }

    public bool BeFullLevel(int number)
    {
        Star star = GetStar(number);
        return star != null && star.StarLevel >= CDataMgr.Star.GetData<int>(number, CStarTableField.StarLevel);
    }

    /// <summary>
    /// Every star of the constellation at its full level.
    /// </summary>
    public bool BeFullUpgrade(int type)
    {
        return GetCurUpgradeNum(type, true) >= GetCurUpgradeNum(type, false);
    }

    /// <summary>
    /// The stars of the constellation at full level (bCur), or all its stars.
    /// </summary>
    public int GetCurUpgradeNum(int type, bool bCur)
    {
        int count = 0;
        foreach (Star star in GetStarList())
        {
            if (star.GetType() == type && (!bCur || BeFullLevel(star.GetNumber())))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// What the open stars of the constellation give together (Bit_1_1 of each).
    /// </summary>
    public int GetAllGet(int type)
    {
        int sum = 0;
        List<int> open;
        if (m_OpenStars.TryGetValue(type, out open))
        {
            foreach (int number in open)
            {
                sum += CDataMgr.Star.GetData<int>(number, CStarTableField.Bit_1_1);
            }
        }
        return sum;
    }

    /// <summary>
    /// What the levels of the constellation's stars give together: level times Level_1_1 (first)
    /// or Level_2_1 for each star.
    /// </summary>
    public int GetAllUpgradeAttr(int type, bool bFirst)
    {
        int column = bFirst ? CStarTableField.Level_1_1 : CStarTableField.Level_2_1;
        int sum = 0;
        foreach (Star star in GetStarList())
        {
            if (star.GetType() == type)
            {
                sum += star.StarLevel * CDataMgr.Star.GetData<int>(star.GetNumber(), column);
            }
        }
        return sum;
    }
}
