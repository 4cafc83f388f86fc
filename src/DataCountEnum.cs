/// <summary>
/// Ids of the data counters (PBCount.id) as the server sends them.
/// </summary>
public enum DataCountEnum
{
}
