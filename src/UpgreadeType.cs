/// <summary>
/// Three outcomes: None (0, the default value), Success (1) and Lost (2).
/// </summary>
public enum UpgreadeType
{
    None,
    Success,
    Lost
}
