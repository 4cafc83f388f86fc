/*
 * Caches the field numbers of the help table in CDataMgr.Help, reading several columns under other
 * names. The lookups run inside a try block, so an exception from one of them is logged through
 * Unity's Debug.LogError and the lookups after it are skipped, leaving those fields at 0 instead
 * of failing the type's initialization.
 */
using System;
using UnityEngine;

class WDB_Help
{
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int Method;
    public static readonly int Type;
    public static readonly int Icon;
    public static readonly int Lv;
    public static readonly int Desc;
    public static readonly int AwardTypes;
    public static readonly int AwardStars;

    public static readonly int ReqMission;
    public static readonly int ReqParam2;
    public static readonly int ReqParam3;
    public static readonly int ReqParam4;

    static WDB_Help()
    {
        WDBData Data = CDataMgr.Help;
        if (null != Data)
        {
            try
            {
                Data.GetFieldByName("ID", out ID);
                Data.GetFieldByName("Name", out Name);
                // Method reads the column 'MethodName'.
                Data.GetFieldByName("MethodName", out Method);
                Data.GetFieldByName("Type", out Type);
                Data.GetFieldByName("Icon", out Icon);
                Data.GetFieldByName("Lv", out Lv);
                // Para1 to Para3 fill ReqMission, ReqParam2 and ReqParam3, while Function fills
                // AwardTypes and Para4 fills AwardStars further down.
                Data.GetFieldByName("Para1", out ReqMission);
                Data.GetFieldByName("Para2", out ReqParam2);
                Data.GetFieldByName("Para3", out ReqParam3);

                Data.GetFieldByName("Desc", out Desc);
                Data.GetFieldByName("Function", out AwardTypes);
                Data.GetFieldByName("Para4", out AwardStars);
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
        }
    }
}
