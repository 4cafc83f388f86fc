using System.Collections.Generic;
using net_protocol;

/// <summary>
/// One side of a king battle: its union, its players and how many lives it has left of its total.
/// </summary>
public class KingBattleParticipants
{
    public int unionId;
    public List<PBUnionPlayer> players = new List<PBUnionPlayer>();
    public int left_count;
    public int total_count;

    public KingBattleParticipants()
    {
    }
}
