/// <summary>
/// Kind of cross-server integral room as the server sends it: one against one or two against two.
/// </summary>
public enum PvS_Type
{
    PvS_PvsOne = 1,
    PvS_PvsTwo = 2
}
