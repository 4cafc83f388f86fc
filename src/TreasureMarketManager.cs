/// <summary>
/// The treasure market manager; the client keeps nothing in it.
/// </summary>
public class TreasureMarketManager
{
    public TreasureMarketManager()
    {
    }
}
