using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// The room of a tower or gang run: its seats, filled in the order the server lists the players.
/// The room master clicking another seat kicks its player, or opens or closes it when empty.
/// </summary>
public class RoomController : MonoBehaviour
{
    public RoomSeatController[] Seats;
    public UILabel RoomNameLabel;

    private bool m_bMaster;

    /// <summary>
    /// A room the local player just made: the local player as master in the first seat.
    /// </summary>
    public void ShowCreated(PBRooom room)
    {
        gameObject.SetActive(true);
        m_bMaster = true;
        SetName(room);
        for (int i = 0; i < Seats.Length; i++)
        {
            if (i == 0)
            {
                Seats[i].DisplayCreater(this);
            }
            else
            {
                Seats[i].DisplayPlayerOperate(this, false, false);
            }
        }
    }

    /// <summary>
    /// Seats the players as listed; the seats after them are empty.
    /// </summary>
    public void ShowPlayers(List<PBRooomPlayer> players)
    {
        gameObject.SetActive(true);
        m_bMaster = false;
        for (int i = 0; i < Seats.Length; i++)
        {
            PBRooomPlayer seat = players != null && i < players.Count ? players[i] : null;
            if (seat != null)
            {
                Seats[i].Display(this, seat);
                if (seat.isMaster == 1 && seat.player != null && seat.player.role_id == Client.ClientRole.role_id)
                {
                    m_bMaster = true;
                }
            }
            else
            {
                Seats[i].DisplayPlayerOperate(this, false, false);
            }
        }
    }

    /// <summary>
    /// Empties the seat of a player who was kicked.
    /// </summary>
    public void RemovePlayer(long roleId)
    {
        foreach (RoomSeatController seat in Seats)
        {
            if (seat.RoleId == roleId)
            {
                seat.DisplayPlayerOperate(this, false, false);
                seat.RoleId = 0;
            }
        }
    }

    public void OnRoomSeatClose(RoomSeatController seat)
    {
        if (!m_bMaster || seat == null)
        {
            return;
        }
        if (seat.RoleId > 0 && seat.RoleId != Client.ClientRole.role_id)
        {
            PBLong kick = new PBLong();
            kick.long_value = seat.RoleId;
            Client.NetWork.SendNetMessage<PBLong>(NetOpcodes_C2SEnum.C2S_ROOOM_KICK_PLAYER, kick);
        }
        else if (seat.RoleId <= 0)
        {
            PBInt operate = new PBInt();
            operate.int_value = seat.index;
            Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_ROOOM_OPERATE_SEAT, operate);
            seat.DisplayPlayerOperate(this, false, seat.Status != 5);
        }
    }

    private void SetName(PBRooom room)
    {
        if (RoomNameLabel != null && room != null)
        {
            RoomNameLabel.text = string.IsNullOrEmpty(room.name) ? room.id.ToString() : room.name;
        }
    }
}
