/// <summary>
/// One accept or finish condition of a quest as the quest table gives it: for a level condition
/// Param1 is the level, for a kill condition Param1 is the monster and Param2 the count.
/// </summary>
public class QuestCondition
{
    public QuestConditionType m_ConditionType;
    public int m_Param1;
    public int m_Param2;
    public int m_Param3;

    public QuestCondition()
    {
    }
}
