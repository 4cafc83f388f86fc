/// <summary>
/// The lkUpdateMode number of the platform XML.
/// </summary>
public enum SDKUpdateMode
{
}
