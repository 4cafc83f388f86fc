using UnityEngine;

/// <summary>
/// Root script of the arena scene: drives the client's per frame update and hands the room events
/// of Client.Pvp to the hall and the room screens for as long as the scene lives.
/// </summary>
public class PVPUIController : MonoBehaviour
{
    public PVPHall m_Hall;
    public PVPRoom m_Room;

    void Awake()
    {
        Client.Pvp.RoomList += m_Hall.OnRoomList;
        Client.Pvp.PvpCountChanged += m_Hall.OnPvpCountChanged;
        Client.Pvp.RoomCreated += m_Room.OnRoomCreated;
        Client.Pvp.RoomFastEntered += m_Room.OnRoomFastEntered;
        Client.Pvp.RoomPlayers += m_Room.OnRoomPlayers;
        Client.Pvp.RoomOuted += m_Room.OnRoomOuted;
        Client.Pvp.KickRole += m_Room.OnKickRole;
        Client.Pvp.SeatMoved += m_Room.OnSeatMoved;
        Client.Pvp.PlayerReadyed += m_Room.OnPlayerReadyed;
    }

    void Update()
    {
        Singleton<Client>.Instance.Update();
    }

    void OnDestroy()
    {
        Client.Pvp.RoomList -= m_Hall.OnRoomList;
        Client.Pvp.PvpCountChanged -= m_Hall.OnPvpCountChanged;
        Client.Pvp.RoomCreated -= m_Room.OnRoomCreated;
        Client.Pvp.RoomFastEntered -= m_Room.OnRoomFastEntered;
        Client.Pvp.RoomPlayers -= m_Room.OnRoomPlayers;
        Client.Pvp.RoomOuted -= m_Room.OnRoomOuted;
        Client.Pvp.KickRole -= m_Room.OnKickRole;
        Client.Pvp.SeatMoved -= m_Room.OnSeatMoved;
        Client.Pvp.PlayerReadyed -= m_Room.OnPlayerReadyed;
    }
}
