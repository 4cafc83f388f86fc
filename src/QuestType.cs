/// <summary>
/// Type column of the quest table, from 1.
/// </summary>
public enum QuestType
{
    QT_Main = 1,
    QT_Branch = 2
}
