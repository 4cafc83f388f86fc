/// <summary>
/// Tab of the help window: the Type column of the Help table; tabs 1-10 exist.
/// </summary>
public enum HelpType
{
    Gold = 1
}
