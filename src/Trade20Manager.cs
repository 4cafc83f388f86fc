/// <summary>
/// The trade manager (trade table); the client keeps nothing in it.
/// </summary>
public class Trade20Manager
{
    public Trade20Manager()
    {
    }
}
