/// <summary>
/// Values resourse, cache and downnew, numbered 0 to 2 in order.
/// </summary>
public enum FileFrom
{
    resourse,
    cache,
    downnew
}
