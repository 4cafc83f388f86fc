/// <summary>
/// Comparer results: XFront sorts x before y.
/// </summary>
public enum SortResult
{
    XFront = -1,
    Equal = 0,
    XBack = 1
}
