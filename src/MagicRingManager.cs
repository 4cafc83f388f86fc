/*
 * Keeps the player's ring list and a message-box flag that starts true. It also holds a static
 * item id that stays 0 until SetItemID reads the "ItemID" field from row 1 of the ring config.
 */
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

public class MagicRingManager
{
    List<PBRing> m_RingList = new List<PBRing>();
    public List<PBRing> RingList
    {
        get { return m_RingList; }
        set { m_RingList = value; }
    }

    static int ItemID = 0;
    public static void SetItemID()
    { 
        ItemID = CDataMgr.Ring_Config.GetData<int>(1, "ItemID");
    }
    public static int GetItemID()
    {
        return ItemID;
    }

    bool m_OpenMessageBox = true;
    public bool OpenMessageBox
    {
        get { return m_OpenMessageBox; }
        set { m_OpenMessageBox = value; }
    }
}
