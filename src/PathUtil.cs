/// <summary>
/// Path helpers for the bundle cache.
/// </summary>
public class PathUtil
{
    /// <summary>
    /// Gives every separator as '/' and keeps the case, so "C:\Cache\ui/Main" becomes
    /// "C:/Cache/ui/Main".
    /// </summary>
    public static string UnifyPathNoLower(string path)
    {
        return path.Replace('\\', '/');
    }
}
