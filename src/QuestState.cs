/// <summary>
/// A quest's state for the role; QuestManager keeps QS_Acceptable quests in no list.
/// </summary>
public enum QuestState
{
    QS_CanotAccept,
    QS_Acceptable,
    QS_Accepted,
    QS_Finishable,
    QS_Finished
}
