using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The cross-server integral ranking and its award configuration, as the server sends them.
/// </summary>
public class PvPStrideRankManager
{
    private WorldS2CConsumeRank m_RankTop;
    private WorldS2CConsumeRank m_RankEnd;
    private int m_MyPoint;
    private int m_MyRank;
    private int m_RankStatus;
    private string m_ConsumeRule;
    private string m_BtnText1;
    private string m_BtnText2;
    private List<PBWorldRankAward> m_RankAward1;
    private List<PBWorldRankAward> m_RankAward2;
    private List<PBWorldRankAward> m_RankAward3;
    private List<PBWorldRankPointParam> m_RankPoint;

    public PvPStrideRankManager()
    {
    }

    /// <summary>
    /// The head of the cross-server ranking.
    /// </summary>
    public WorldS2CConsumeRank rankTop
    {
        get { return m_RankTop; }
        set { m_RankTop = value; }
    }

    /// <summary>
    /// The tail of the ranking, around the role.
    /// </summary>
    public WorldS2CConsumeRank rankEnd
    {
        get { return m_RankEnd; }
        set { m_RankEnd = value; }
    }

    public int MyPoint
    {
        get { return m_MyPoint; }
        set { m_MyPoint = value; }
    }

    /// <summary>
    /// The role's place, 0 when not ranked.
    /// </summary>
    public int MyRank
    {
        get { return m_MyRank; }
        set { m_MyRank = value; }
    }

    public int RankStatus
    {
        get { return m_RankStatus; }
        set { m_RankStatus = value; }
    }

    /// <summary>
    /// The rule text of the ranking.
    /// </summary>
    public string ConsumeRule
    {
        get { return m_ConsumeRule; }
        set { m_ConsumeRule = value; }
    }

    /// <summary>
    /// The names of the first two award steps.
    /// </summary>
    public string BtnText1
    {
        get { return m_BtnText1; }
        set { m_BtnText1 = value; }
    }

    public string BtnText2
    {
        get { return m_BtnText2; }
        set { m_BtnText2 = value; }
    }

    /// <summary>
    /// The awards of each step, by ranking range.
    /// </summary>
    public List<PBWorldRankAward> rankAward1
    {
        get { return m_RankAward1; }
        set { m_RankAward1 = value; }
    }

    public List<PBWorldRankAward> rankAward2
    {
        get { return m_RankAward2; }
        set { m_RankAward2 = value; }
    }

    public List<PBWorldRankAward> rankAward3
    {
        get { return m_RankAward3; }
        set { m_RankAward3 = value; }
    }

    /// <summary>
    /// The point ratios of the third step.
    /// </summary>
    public List<PBWorldRankPointParam> rankPoint
    {
        get { return m_RankPoint; }
        set { m_RankPoint = value; }
    }
}
