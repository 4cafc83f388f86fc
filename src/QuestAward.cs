/// <summary>
/// One award of a quest: for items Param1 holds the comma separated item ids and Param2 the count
/// of each; for the other kinds Param1 is the amount.
/// </summary>
public class QuestAward
{
    public AwardType m_AwardType;
    public string m_Param1;
    public int m_Param2;

    public QuestAward()
    {
    }
}
