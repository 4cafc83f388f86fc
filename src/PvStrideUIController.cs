using UnityEngine;

/// <summary>
/// Root script of the cross-server tournament scene: drives the client's per frame update, shows
/// the waiting room while the role is in one and goes back to the hall when the server closes the
/// tournament screen.
/// </summary>
public class PvStrideUIController : MonoBehaviour
{
    public GameObject m_Room;

    void Awake()
    {
        Client.PvStrideMgr.RoomStateChange += OnRoomStateChange;
        Singleton<Client>.Instance.QuitPvStride += OnQuitPvStride;
    }

    void Start()
    {
        OnRoomStateChange();
    }

    void OnDestroy()
    {
        Client.PvStrideMgr.RoomStateChange -= OnRoomStateChange;
        Singleton<Client>.Instance.QuitPvStride -= OnQuitPvStride;
    }

    void Update()
    {
        Singleton<Client>.Instance.Update();
    }

    void OnRoomStateChange()
    {
        m_Room.SetActive(Client.PvStrideMgr.bAtPvsRoom);
    }

    void OnQuitPvStride()
    {
        Client.PvStrideMgr.QuitPvStrideUI();
    }
}
