/// <summary>
/// The god weapon battle manager; the client keeps nothing in it.
/// </summary>
public class GWBattleManager
{
    public GWBattleManager()
    {
    }
}
