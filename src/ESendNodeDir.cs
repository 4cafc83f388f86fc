/// <summary>
/// An enum with a single member, ESND_BACK2FRONT, whose value is 0.
/// </summary>
public enum ESendNodeDir
{
    ESND_BACK2FRONT
}
