/*
 * One entry of the lobby room grid. PVPHall creates it and calls Init with a room's data; Init
 * fills the labels, parents the entry to the grid, and makes dragging it move the grid. OnPress
 * records whether the entry is held, which PVPHall checks before rebuilding the list. A click
 * stores the room's type and name in Client.Pvp and asks to enter the room.
 */
using net_protocol;
using System;
using UnityEngine;

public class PVPRoomItem : MonoBehaviour
{
    public int m_ID;
    public UILabel m_IDLabel;
    public UILabel m_NameLabel;
    public UILabel m_LimitLabel;
    public UILabel m_StateLabel;
    public UILabel m_NumLabel;
    public UISprite m_Back;
    private UIDragObject m_Drag;
    private PVPRoom pvpRoom;
    private int m_Type;
    private string m_strName;
    private bool m_bPress;

    void Awake()
    {
         m_Drag = GetComponent<UIDragObject>();
    }

    void OnClick()
    {
        pvpRoom.m_RoomName.text = CDataMgr.GetText(EClientText.E_CT_8715);
        // The id is appended with no separator, unlike the blank PVPRoom puts between them.
        pvpRoom.m_RoomName.text += m_ID;
        Client.Pvp.Type = m_Type;
        Client.Pvp.RoomName = m_strName;
        CClientSendMessage.SendPvpEnterRoom(m_ID, Client.Pvp.RoomTP);
    }

    public bool IsPress()
    {
        return m_bPress;
    }

    void OnPress(bool pressed)
    {
        m_bPress = pressed;
        if (pressed)
        {
            m_Back.gameObject.active = true;
        }
        else
        {
            m_Back.gameObject.active = false;
        }
    }

    public void Init(PVPRoom pr, int ID, string name, int playercout, int size, int level, int state, Transform parent)
    {
        pvpRoom = pr;
        m_ID = ID;

        m_IDLabel.text = ID.ToString();
        m_NameLabel.text = name;
        m_strName = name;
        // Level picks a text entry by offset: level 3 reads entry 4203.
        m_LimitLabel.text = CDataMgr.GetText((EClientText)(4200 + level));

        // State 2 has its own text; state 1 and every other value share one.
        if (1 == state)
        {
            m_StateLabel.text = CDataMgr.GetText(EClientText.E_CT_4018);
        }
        else if (2 == state)
        {
            m_StateLabel.text = CDataMgr.GetText(EClientText.E_CT_4019);
        }
        else
        {
            m_StateLabel.text = CDataMgr.GetText(EClientText.E_CT_4018);
        }

        // Shows occupancy such as "1/4".
        m_NumLabel.text = string.Format("{0:D}/{1:D}", playercout, size);
        // Same size-to-type mapping as PVPRoom.OnRoomFastEntered; other sizes leave m_Type
        // unchanged.
        if (size == 2)
        {
            m_Type = 1;
        }
        else if (size == 4)
        {
            m_Type = 2;
        }
        this.transform.parent = parent;
        Vector3 localScale = this.transform.localScale;
        localScale.x = 1f;
        localScale.y = 1f;
        localScale.z = 1f;
        this.transform.localScale = localScale;
        // Dragging an entry moves the grid it sits in.
        m_Drag.target = parent;
        m_Back.gameObject.active = false;
    }
}
