/// <summary>
/// Index of a dialog list in a quest's dialog text.
/// </summary>
public enum DialogType
{
    DT_Accept = 0,
    DT_NotFinish = 1,
    DT_Finish = 2
}
