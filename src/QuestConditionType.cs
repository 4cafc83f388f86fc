/// <summary>
/// Kind of an accept or finish condition in the quest table, from 1; 0 is an empty slot.
/// </summary>
public enum QuestConditionType
{
    QCT_None = 0,
    QCT_Level = 1,
    QCT_KillMonster = 2
}
