/*
 * Holds one boat's hp, buff flag and room, built from plain integers.
 */
using UnityEngine;

public struct BoatStat
{
    public int hp;
    public bool isBuff;
    public int room;

    public BoatStat(int lift, int buff, int position)
    {
        hp = lift;
        // Only a buff value of exactly 1 counts as buffed.
        isBuff = (buff == 1);
        room = position;
    }
}
