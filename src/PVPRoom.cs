/*
 * Room screen of the PVP mode, driven by server callbacks. On enable it builds seat objects in
 * Client.Pvp.Players, two for Type 1 and four for Type 2; later callbacks find a player by list
 * index or by role id. Creating a room puts the local player in seat 0 as a ready master. Entering
 * a room fills seats from the server's player list, and seat moves, ready changes, leaves and
 * kicks each update one seat. Leaving destroys the seats, clears Client.Pvp and returns to the
 * lobby with a fresh room list. Every 3 seconds the local ping is also sent out and shown.
 */
using net_protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVPRoom : MonoBehaviour
{
    public GameObject m_PvpBack;
    public GameObject m_PvpHall;
    public GameObject m_PvpRoleInfo;
    public GameObject m_PvpCreate;
    public GameObject m_PlayerPrefab;
    public UILabel m_RoomName;
    public UILabel m_PvpReady;
    // kakao add 1130    
    private Transform m_Transform;
    /// <summary>
    /// Id of the current room; it is passed to the friend panel.
    /// </summary>
    private int m_RoomID;
    public GameObject kakaoFriCon;
    #region MonoBehaviour

    void Awake()
    {
        Singleton<Client>.Instance.RoomPingNotify += OnRoomPingNotify;
        // Runs first after 1 second, then every 3 seconds; it is cancelled in OnDestroy.
        InvokeRepeating("ChangeSelfText", 1f, 3f);
        m_Transform = transform;
    }


    void OnEnable()
    {
        Client.Pvp.Clear();
        if (Client.Pvp.Type == 1)
        {
            // Seat index equals list index. For Type 2 this gives left-top 0, right-top 1,
            // left-bottom 2, right-bottom 3, so even seats are on the left and odd seats on the
            // right.
            AddSeat(new Vector3(-220f, -13.5f, 0f), true);
            AddSeat(new Vector3(220f, -13.5f, 0f), false);
        }
        else if (Client.Pvp.Type == 2)
        {
            AddSeat(new Vector3(-328f, 67.5f, 0f), true);
            AddSeat(new Vector3(328f, 67.5f, 0f), false);
            AddSeat(new Vector3(-154f, -13.5f, 0f), true);
            AddSeat(new Vector3(154f, -13.5f, 0f), false);
        }
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.RoomPingNotify -= OnRoomPingNotify;
        base.CancelInvoke("ChangeSelfText");
    }

    #endregion

    /// <summary>
    /// Updates the ping display of whichever seat holds this role id.
    /// </summary>
    void OnRoomPingNotify(long roleid,int time)
    {
        PVPPing.changeText(Client.Pvp.Players, roleid, time);
    }

    void ChangeSelfText()
    {
        UsPingNotify pingnotify;
        // The ping is sent twice, once as a room broadcast and once as the player's own ping
        // report, then shown locally without waiting for an echo.
        pingnotify.time = Singleton<Client>.Instance.netPing;
        pingnotify.role_id = Client.ClientRole.role_id;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_ROOM_BROADCAST, NetOpcodes_S2CEnum.S2C_ROOOM_PING_NOTIFY, UsStructTo.StructToBytes(pingnotify));
        PBInt time = new PBInt();
        time.int_value = Singleton<Client>.Instance.netPing;
        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_PLAYER_PING_TIME, time);
        OnRoomPingNotify(Client.ClientRole.role_id, Singleton<Client>.Instance.netPing);
    }

    void AddSeat(Vector3 vPos, bool left)
    {
        GameObject go = Instantiate(m_PlayerPrefab) as GameObject;
        Transform transform = go.transform;
        transform.parent = this.m_Transform;
        Vector3 localScale = transform.localScale;
        localScale.x = 1f;
        localScale.y = 1f;
        localScale.z = 1f;
        // Assigning parent keeps the world transform, so the local scale is reset to one
        // afterwards.
        transform.localScale = localScale;
        transform.localPosition = vPos;
        PVPRoomPlayer item = go.GetComponent<PVPRoomPlayer>();
        Client.Pvp.Players.Add(item);
        // A seat's number is its position in Players.
        item.seat = Client.Pvp.Players.Count - 1;
        Transform roleTransform = item.m_SpriteRole.transform;
        Vector3 roleScale = roleTransform.localScale;
        // Right-hand seats mirror the role sprite horizontally so the two sides face each other.
        roleScale.x *= left ? 1f : -1f;
        roleTransform.localScale = roleScale;
        item.Reset();
    }

    /// <summary>
    /// Server reply after this player creates a room. It switches to the room view, makes the local
    /// player master in seat 0, and fills that seat from the local role, equipment and usable
    /// skills.
    /// </summary>
    public void OnRoomCreated(int roomId)
    {
        m_RoomID = roomId;
        if (m_PvpCreate.active)
        {
            m_PvpCreate.SetActive(false);
        }
        if (!m_PvpBack.active)
        {
            m_PvpBack.SetActive(true);
        }
        if (m_PvpHall.active)
        {
            m_PvpHall.SetActive(false);
            // Lets the lobby clear its room grid; the receiver is optional.
            m_PvpHall.SendMessage("OnClose", SendMessageOptions.DontRequireReceiver);
        }
        if (m_PvpRoleInfo.active)
        {
            m_PvpRoleInfo.SetActive(false);
        }
        if (!this.gameObject.active)
        {
            gameObject.SetActive(true);
        }

        Client.Pvp.IsMaster = true;
        // Seat 0 comes from OnEnable, which runs when the object is activated above.
        PVPRoomPlayer room = Client.Pvp.Players[0];

        PlayerAttr attr = new PlayerAttr();
        attr.role_id = Client.ClientRole.role_id;
        attr.name = Client.ClientRole.name;
        attr.level = Client.ClientRole.level;
        attr.occupation = Client.ClientRole.occupation;
        attr.prestige = Client.ClientRole.prestige;
        attr.battleAttr = Client.RoleBattle.Battle;
        attr.pvp_win = Client.Pvp.PvpWinCount;
        attr.pvp_lose = Client.Pvp.PvpLostCount;
        attr.display_sprite = Client.FairyMgr.DisplaySpriteID;
        attr.skills.Clear();
        ArrayList skillListHere = Client.RoleSkills.GetUsableSkillsToGame();
        if (skillListHere != null)
        {
            foreach (GameUseableSkill item in skillListHere)
            {
                // Entries without a skill are skipped.
                if (item != null && item.skill != null)
                {
                    net_protocol.Skill skill = new net_protocol.Skill();
                    skill.skill_id = item.skill.GetID();
                    attr.skills.Add(skill);
                }
            }
        }
        CItem equip = Client.Inventory.GetEquipBag().LookItem(EquipSlot.BODY);
        if (equip != null)
            attr.body = equip.GetID();
        CItem weapon = Client.Inventory.GetEquipBag().LookItem(EquipSlot.WEAPON);
        if (weapon != null)
            attr.weapon = weapon.GetID();

        // Seat 0 is marked both master and ready.
        room.Init(attr, true, true);
        m_RoomName.text = CDataMgr.GetText(EClientText.E_CT_8715) + Singleton<InnerLocalization>.Instance.Blank + roomId;
        m_PvpReady.text = CDataMgr.GetText(EClientText.E_CT_4015);
    }

    public void OnRoomFastEntered(PBPvpRoom room, List<PBRoomPlayer> players)
    {
        m_RoomID = room.id;
        m_RoomName.text = CDataMgr.GetText(EClientText.E_CT_8715) + Singleton<InnerLocalization>.Instance.Blank + room.id;
        // Type must be set before OnRoomPlayers activates this object, because OnEnable builds the
        // seats from it. Sizes other than 2 and 4 leave the earlier type in place.
        if (room.size == 2)
        {
            Client.Pvp.Type = 1;
        }
        else if (room.size == 4)
        {
            Client.Pvp.Type = 2;
        }
        OnRoomPlayers(players);
    }

    public void OnRoomPlayers(List<PBRoomPlayer> players)
    {
        if (m_PvpHall.active)
        {
            m_PvpHall.SetActive(false);
        }
        if (!m_PvpBack.active)
        {
            m_PvpBack.SetActive(true);
        }
        if (m_PvpRoleInfo.active)
        {
            m_PvpRoleInfo.SetActive(false);
        }
        if (!this.gameObject.active)
        {
            gameObject.SetActive(true);
        }
        foreach (PBRoomPlayer player in players)
        {
            // Seat numbers come from the server and index straight into Players, so each must be
            // below the number of seats built.
            PVPRoomPlayer item = Client.Pvp.Players[player.seat];
            // The server sends these flags as ints; any non-zero value counts as true.
            item.Init(player.player, player.isMaster == 0 ? false : true
                , player.isReday == 0 ? false : true);

		}
    }

    /// <summary>
    /// Copies the moving player's seat into the target seat and clears the old one. Only the first
    /// seat holding that role id is handled.
    /// </summary>
    public void OnSeatMoved(long roleId, int seat)
    {
        foreach (PVPRoomPlayer item in Client.Pvp.Players)
        {
            if (item.m_Attr != null && item.m_Attr.role_id == roleId)
            {
                Client.Pvp.Players[seat].Set(item);
                item.Reset();
                return;
            }
		}
    }

    /// <summary>
    /// Handles a player leaving. If it is the local player, the room is left. Otherwise the new
    /// master is marked ready, since a master counts as ready, and the departed player's seat is
    /// cleared.
    /// </summary>
    public void OnRoomOuted(long roleId, long masterId)
    {
        if (roleId == Client.ClientRole.role_id)
        {
            OnLeaveRoom();
        }
        else
        {
            foreach (PVPRoomPlayer item in Client.Pvp.Players)
            {
                if (item.m_Attr != null)
                {
                    if (item.m_Attr.role_id == masterId)
                    {
                        item.SetMaster();
                        item.SetReady(true);
                        // When the local player inherits the room, the button switches to the
                        // master's start label.
                        if (masterId == Client.ClientRole.role_id)
                        {
                            m_PvpReady.text = CDataMgr.GetText(EClientText.E_CT_4015);
                            Client.Pvp.IsMaster = true;
                        }
                    }
                    else if (item.m_Attr.role_id == roleId)
                    {
                        item.Reset();
                    }
                }
            }
        }
    }

    public void OnPlayerReadyed(bool bReady, long roleId)
    {
        // The local player's flag and button label are updated first, then the seat of whoever
        // changed state.
        if (roleId == Client.ClientRole.role_id)
        {
            Client.Pvp.IsReady = bReady;
            if (bReady)
            {
                m_PvpReady.text = CDataMgr.GetText(EClientText.E_CT_5);
            }
            else
            {
                m_PvpReady.text = CDataMgr.GetText(EClientText.E_CT_4016);
            }
        }
        foreach (PVPRoomPlayer item in Client.Pvp.Players)
        {
            if (item.m_Attr != null && item.m_Attr.role_id == roleId)
            {
                item.SetReady(bReady);
                return;
            }
		}
    }

    /// <summary>
    /// Acts only if the role id is seated. If the local player is the one kicked, the room is left.
    /// </summary>
    public void OnKickRole(long roleId)
    {
        foreach (PVPRoomPlayer item in Client.Pvp.Players)
        {
            if (item.m_Attr != null && item.m_Attr.role_id == roleId)
            {
                if(roleId == Client.ClientRole.role_id)
                {
                    OnLeaveRoom();
                }
                else
                {
                    item.Reset();
                }
                return;
            }
        }
    }

    /// <summary>
    /// Removes the room view and returns to the lobby.
    /// </summary>
    private void OnLeaveRoom()
    {
        foreach (PVPRoomPlayer item in Client.Pvp.Players)
        {
            Destroy(item.gameObject);
        }

        Client.Pvp.Clear();

        if (this.gameObject.active)
        {
            this.gameObject.SetActive(false);
        }

        if (!m_PvpHall.active)
        {
            m_PvpHall.SetActive(true);
        }

        if (!m_PvpRoleInfo.active)
        {
            m_PvpRoleInfo.SetActive(true);
        }

        // The lobby is found by object name; if no object has that name, the refresh is skipped.
        GameObject hall = GameObject.Find("PVPHall");
        if (null != hall)
        {
            PVPHall Hall = hall.GetComponent<PVPHall>();
            Hall.ForceRequestRoomList();
        }
    }
    /// <summary>
    /// Opens the friend panel inside kakaoFriCon at z -4 and hands it the current room id.
    /// </summary>
    private void OnKakaoFriendBtnClick()
    {
		string friendPanel = "Prefab/UI/Platform/KakaoFriendPanel";
		GameObject showInfo = (GameObject)Resources.Load (friendPanel);
        GameObject dropInfo = Instantiate(showInfo) as GameObject;
        dropInfo.transform.parent = kakaoFriCon.transform;
        dropInfo.transform.localPosition = new Vector3(0,0,-4);
        dropInfo.transform.localScale = Vector3.one;
        dropInfo.SendMessage("SetDataFromRoom", new int[] { 1, m_RoomID }); //判断由哪里调出友情panel；房间：1
        dropInfo.AddComponent<DestroyGameObjectForDisable>();
    }
}
