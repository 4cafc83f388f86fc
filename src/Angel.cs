/*
 * Wraps one row of the CDataMgr.Angel table, read through DBProtoBase.GetData, together with a
 * per-player Active value. Init resets Active to 0 and returns whether the row loaded.
 * AngelSystemManger.InitFlag later overwrites Active from server flags.
 */
using System;
using UnityEngine;

public class Angel : DBProtoBase 
{
    private Int32 mbActive;

    public Angel()
    {
    }

    public Int32 Active
    {
        get { return mbActive; }
        set { mbActive = value; }
    }

    public bool Init(int id)
    {
        mbActive = 0;
        return InitDB(id, CDataMgr.Angel);
    }

    public int GetID()
    {
        return (int)GetData(CAngelTableField.ID);
    }

    public String GetName()
    {
        return (String)GetData(CAngelTableField.Name);
    }

    public String GetActiveImage()
    {
        return (String)GetData(CAngelTableField.ActiveImage);
    }
    public String GetUnActiveImage()
    {
        return (String)GetData(CAngelTableField.UnActiveImage);
    }
    public Int32 GetMoney()
    {
        return (int)GetData(CAngelTableField.Money);
    }
}
