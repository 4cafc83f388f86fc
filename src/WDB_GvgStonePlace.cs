/*
 * Caches, once, the field numbers of the 'ID' and 'StonePos' columns of CDataMgr.GvgStonePlace;
 * both stay 0 if that table is null when the class is first used.
 */
using UnityEngine;

public class WDB_GvgStonePlace : MonoBehaviour
{
    public static readonly int ID;
    public static readonly int StonePos;

    static WDB_GvgStonePlace()
    {
        WDBData Data = CDataMgr.GvgStonePlace;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("StonePos", out StonePos);
        }
    }
}
