/// <summary>
/// Condition kinds of the challenge table; 0 is an empty condition.
/// </summary>
public enum ConditionTypes
{
    CT_Fariy = 1,
    CT_PassScene = 2,
    CT_BattleStar = 3
}
