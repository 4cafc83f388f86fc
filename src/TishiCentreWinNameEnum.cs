/// <summary>
/// Client.DoTishiCentre colour argument that shows the text as a scrolling line, after the
/// three levels 0-2.
/// </summary>
public enum TishiCentreWinNameEnum
{
    ScrollLine = 3
}
