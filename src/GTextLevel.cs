/// <summary>
/// Colour level that Client.DoTishiCentre callers pass as a number (0, 1 or 2).
/// </summary>
public enum GTextLevel
{
    Tip = 1,
    Middle = 2
}
