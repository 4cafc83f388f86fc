using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// The room scene of tower and gang runs (the "Room" object): the list of open rooms and the room
/// the local player is in, kept up to date by the room messages. Its buttons make, join, ready,
/// start and leave a room; a listed room is joined by clicking it.
/// </summary>
public class RoomSceneController : MonoBehaviour
{
    public GameObject RoomListRoot;
    public GameObject RoomItemPrefab;
    public GameObject RoomItemParent;
    public RoomController Room;
    public GameObject CreateButton;
    public GameObject FastEnterButton;
    public GameObject ReadyButton;
    public GameObject StartButton;
    public GameObject QuitButton;

    private List<GameObject> m_lItems = new List<GameObject>();
    private List<PBRooom> m_lRooms = new List<PBRooom>();

    void Awake()
    {
        Client.RoomSceneControl = this;
        Button.SetDelegateToButton(CreateButton, OnCreateClick);
        Button.SetDelegateToButton(FastEnterButton, OnFastEnterClick);
        Button.SetDelegateToButton(ReadyButton, CClientSendMessage.SendRooomPlayerReady);
        Button.SetDelegateToButton(StartButton, CClientSendMessage.SendRooomStartGame);
        Button.SetDelegateToButton(QuitButton, CClientSendMessage.SendRooomQuit);
    }

    private void OnCreateClick()
    {
        CClientSendMessage.SendRooomCreate(Client.TowerMgr.TowerEnterID);
    }

    private void OnFastEnterClick()
    {
        CClientSendMessage.SendRooomFastEnter(Client.TowerMgr.TowerEnterID);
    }

    /// <summary>
    /// The rooms of the tower the player chose are asked for.
    /// </summary>
    void Start()
    {
        if (Client.PveState == E_PVE_STATE.E_PVE_STATE_TOWER)
        {
            CClientSendMessage.SendRooomList(Client.TowerMgr.TowerEnterID);
        }
    }

    void Update()
    {
        Singleton<Client>.Instance.Update();
    }

    void OnDestroy()
    {
        if (Client.RoomSceneControl == this)
        {
            Client.RoomSceneControl = null;
        }
    }

    /// <summary>
    /// Shows the open rooms: each item names its room and how many sit in it.
    /// </summary>
    public void AddRoomList(S2CRoooms list)
    {
        m_lRooms.Clear();
        if (list != null && list.rooms != null)
        {
            m_lRooms.AddRange(list.rooms);
        }
        foreach (GameObject item in m_lItems)
        {
            Destroy(item);
        }
        m_lItems.Clear();
        if (RoomItemPrefab != null && RoomItemParent != null)
        {
            foreach (PBRooom room in m_lRooms)
            {
                GameObject item = NGUITools.AddChild(RoomItemParent, RoomItemPrefab);
                item.name = "room_" + room.id;
                int roomId = room.id;
                Button.SetDelegateToButton(item, delegate() { CClientSendMessage.SendRooomEnter(roomId); });
                UILabel label = item.GetComponentInChildren<UILabel>();
                if (label != null)
                {
                    label.text = (string.IsNullOrEmpty(room.name) ? room.id.ToString() : room.name) + " (" + room.players.Count + ")";
                }
                m_lItems.Add(item);
            }
            UIGrid grid = RoomItemParent.GetComponent<UIGrid>();
            if (grid != null)
            {
                grid.repositionNow = true;
            }
        }
        ShowList(true);
    }

    public void CreateRoom(PBRooom room)
    {
        if (room == null)
        {
            return;
        }
        ShowList(false);
        if (Room != null)
        {
            Room.ShowCreated(room);
        }
    }

    /// <summary>
    /// The players of the room after someone came or went; a room without the local player is left.
    /// </summary>
    public void EnterRoom(S2CRooomPlayers msg)
    {
        if (msg == null || !HasLocalPlayer(msg.players))
        {
            LeaveRoom();
            return;
        }
        ShowList(false);
        if (Room != null)
        {
            Room.ShowPlayers(msg.players);
        }
    }

    public void KickPlayer(long roleId)
    {
        if (roleId == Client.ClientRole.role_id)
        {
            LeaveRoom();
        }
        else if (Room != null)
        {
            Room.RemovePlayer(roleId);
        }
    }

    /// <summary>
    /// Ready marks changed.
    /// </summary>
    public void RefreshState(S2CRooomPlayers msg)
    {
        if (msg != null && Room != null && HasLocalPlayer(msg.players))
        {
            Room.ShowPlayers(msg.players);
        }
    }

    private void LeaveRoom()
    {
        if (Room != null)
        {
            Room.gameObject.SetActive(false);
        }
        ShowList(true);
    }

    private void ShowList(bool show)
    {
        if (RoomListRoot != null)
        {
            RoomListRoot.SetActive(show);
        }
    }

    private static bool HasLocalPlayer(List<PBRooomPlayer> players)
    {
        if (players == null)
        {
            return false;
        }
        foreach (PBRooomPlayer seat in players)
        {
            if (seat != null && seat.player != null && seat.player.role_id == Client.ClientRole.role_id)
            {
                return true;
            }
        }
        return false;
    }
}
