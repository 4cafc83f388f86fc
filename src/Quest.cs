/// <summary>
/// A quest of the quest table with its state for the role; for a daily quest Level is its star
/// level.
/// </summary>
public class Quest : QuestData
{
    private QuestState m_State = QuestState.QS_CanotAccept;

    public Quest(int id)
    {
        Init(id);
        RefreshDailyQuestTarget();
    }

    public QuestState State
    {
        get { return m_State; }
        set { m_State = value; }
    }

    /// <summary>
    /// The level an accept condition asks for, 0 when no condition is a level.
    /// </summary>
    public int GetNextAcceptableLv()
    {
        foreach (QuestCondition condition in m_AcceptConditions)
        {
            if (condition != null && condition.m_ConditionType == QuestConditionType.QCT_Level)
            {
                return condition.m_Param1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Rebuilds the shown target from the table text and the kill conditions, e.g. "Wolf x10".
    /// </summary>
    public void RefreshDailyQuestTarget()
    {
        m_strShowTarget = m_strTarget;
        m_killMonster = string.Empty;
        foreach (QuestCondition condition in m_FinishConditions)
        {
            if (condition == null || condition.m_ConditionType != QuestConditionType.QCT_KillMonster)
            {
                continue;
            }
            if (m_killMonster.Length > 0)
            {
                m_killMonster += "\n";
            }
            m_killMonster += Client.QueryMonsterName(condition.m_Param1) + " x" + condition.m_Param2;
        }
        if (string.IsNullOrEmpty(m_strShowTarget))
        {
            m_strShowTarget = m_killMonster;
        }
    }
}
