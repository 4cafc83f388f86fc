using UnityEngine;

/// <summary>
/// Root script of the cross-server tournament scene: drives the client's per frame update, shows
/// the page of the current stage (one per PVS_State, the final bracket last) and the waiting room
/// while the role is in one, and goes back to the hall when the server closes the tournament screen.
/// </summary>
public class PvStrideUIController : MonoBehaviour
{
    public GameObject m_Room;
    public GameObject[] m_Pages;

    void Awake()
    {
        Client.PvStrideMgr.RoomStateChange += OnRoomStateChange;
        Singleton<Client>.Instance.QuitPvStride += OnQuitPvStride;
        Singleton<Client>.Instance.PvStrideStateChange += OnPvStrideStateChange;
    }

    void Start()
    {
        OnPvStrideStateChange();
        OnRoomStateChange();
    }

    void OnDestroy()
    {
        Client.PvStrideMgr.RoomStateChange -= OnRoomStateChange;
        Singleton<Client>.Instance.QuitPvStride -= OnQuitPvStride;
        Singleton<Client>.Instance.PvStrideStateChange -= OnPvStrideStateChange;
    }

    void Update()
    {
        Singleton<Client>.Instance.Update();
    }

    void OnRoomStateChange()
    {
        m_Room.SetActive(Client.PvStrideMgr.bAtPvsRoom);
    }

    void OnPvStrideStateChange()
    {
        if (m_Pages == null)
        {
            return;
        }
        for (int i = 0; i < m_Pages.Length; i++)
        {
            if (m_Pages[i] != null)
            {
                m_Pages[i].SetActive(i == (int)Client.PvStrideMgr.CurPvsState);
            }
        }
    }

    void OnQuitPvStride()
    {
        Client.PvStrideMgr.QuitPvStrideUI();
    }
}
