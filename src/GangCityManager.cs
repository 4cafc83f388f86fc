/// <summary>
/// The gang city manager; the client keeps nothing in it.
/// </summary>
public class GangCityManager
{
    public GangCityManager()
    {
    }
}
