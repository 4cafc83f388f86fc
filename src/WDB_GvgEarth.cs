/*
 * Caches the six column field numbers of CDataMgr.GvgEarth in static read-only ints, set once by
 * the static constructor; each reads the column of its own name, and all six stay 0 if the table
 * is null on first use.
 */
using UnityEngine;

public class WDB_GvgEarth : MonoBehaviour
{
    public static readonly int ID;
    public static readonly int EarthPos;
    public static readonly int Kind;
    public static readonly int Cost;
    public static readonly int Photo;
    public static readonly int Scale;

    static WDB_GvgEarth()
    {
        WDBData Data = CDataMgr.GvgEarth;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("EarthPos", out EarthPos);
            Data.GetFieldByName("Kind", out Kind);
            Data.GetFieldByName("Cost", out Cost);
            Data.GetFieldByName("Photo", out Photo);
            Data.GetFieldByName("Scale", out Scale);
        }
    }
}
