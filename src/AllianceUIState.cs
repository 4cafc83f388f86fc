/// <summary>
/// Alliance screen states; MainUI, the only value, is 0.
/// </summary>
public enum AllianceUIState
{
    MainUI
}
