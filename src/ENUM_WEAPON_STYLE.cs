/// <summary>
/// An enum with a single member, WINGOFF, whose value is 0.
/// </summary>
public enum ENUM_WEAPON_STYLE
{
    WINGOFF
}
