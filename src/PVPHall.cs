/*
 * Runs the PVP room lobby. It shows the player's name, level, prestige, wins, losses and match
 * count, and asks the server for the room list of the current room type. A request goes out on
 * enable, when practice mode is entered, every m_fRefreshTime seconds in Update, and on
 * ForceRequestRoomList. Replies arrive through OnRoomList, which only stores them. On the next
 * frame Update rebuilds the grid of room entries from the stored reply and then clears it, so each
 * reply is drawn at most once.
 */
using net_protocol;
using System.Collections.Generic;
using UnityEngine;

public class PVPHall : MonoBehaviour
{
    public GameObject m_RoomPrefab;
    public UIGrid m_UIGrid;
    public PVPRoom pvpRoom;

    public UILabel m_RoleName;
    public UILabel m_RoleLevel;
    public UILabel m_RoleNobility;
    public UILabel m_RoleWinCount;
    public UILabel m_RolePKCount;
    public UISprite m_RoleSprite;
    public GameObject VipAddNumBtn;
    public GameObject PvpZSZZBtn;
    public GameObject PvpPracticeBtn;
    public UILabel Lbl_RoomTitle;

    /// <summary>
    /// Seconds between automatic room-list requests. m_fCurrentTime counts up to this value and
    /// goes back to zero whenever a request is sent.
    /// </summary>
    public float m_fRefreshTime = 10f;
    private float m_fCurrentTime;

    /// <summary>
    /// Reply stored by OnRoomList. Update consumes it together with m_IsNeedUpdateRoomList and then
    /// clears both.
    /// </summary>
    private List<PBPvpRoom> m_rooms;
    private bool m_IsNeedUpdateRoomList;


    void Awake()
    {
        m_RoleName.text = Client.ClientRole.name;
        m_RoleSprite.spriteName = "role" + Client.ClientRole.occupation;

        m_RoleSprite.MakePixelPerfect();
        // The handler is added here and removed in OnDestroy, so it stays attached for the
        // object's whole life and not only while it is enabled.
        Client.Pvp.EnterPvpPractice += OnEnterPvpPractice;
    }

    void OnDestroy()
    {
        Client.Pvp.EnterPvpPractice -= OnEnterPvpPractice;
    }

    void OnEnable()
    {
        m_RoleLevel.text = Singleton<InnerLocalization>.Instance.LevelMark + Singleton<InnerLocalization>.Instance.Blank + Client.ClientRole.level;
        m_RoleNobility.text = string.Format(CDataMgr.GetText(EClientText.E_CT_4005),
                                            WDB_KnightField.GetKnight(Client.ClientRole.prestige),
                                            Client.ClientRole.prestige);
        m_RoleWinCount.text = string.Format(CDataMgr.GetText(EClientText.E_CT_4006),
                                            Client.Pvp.PvpWinCount, Client.Pvp.PvpLostCount);
        m_RolePKCount.text = string.Format(CDataMgr.GetText(EClientText.E_CT_4007),
                                            Client.Pvp.PvpCount);
        // Besides setting the mode, this call sends the first room-list request for the current
        // room type.
        OnEnterPvpPractice();
        if (PvpZSZZBtn.active)
        {
            CheckPvpZSZZBtn();
        }
    }

    void CheckPvpZSZZBtn()
    {
        if (Client.ActivityMgr.HasRunActivity(9) || Client.ActivityMgr.PvpZSZZBeDoing)
        {
            PvpZSZZBtn.GetComponent<UIImageButton>().enable = true;
        }
        else
        {
            PvpZSZZBtn.GetComponent<UIImageButton>().enable = false;
        }
    }

    /// <summary>
    /// Called on enable and on the EnterPvpPractice event. It switches the panel between practice
    /// and normal layout by Client.Pvp.RoomTP, then asks for that type's rooms.
    /// </summary>
    void OnEnterPvpPractice()
    {
        if (Client.Pvp.RoomTP == PVP_RoomType.TP_Pvp_Practice)
        {
            m_RolePKCount.gameObject.SetActive(false);
            m_RoleWinCount.gameObject.SetActive(false);
            VipAddNumBtn.SetActive(false);
            PvpZSZZBtn.SetActive(false);
            PvpPracticeBtn.SetActive(false);
            Lbl_RoomTitle.text = CDataMgr.GetText(EClientText.E_CT_7182);
        }
        else
        {
            m_RolePKCount.gameObject.SetActive(true);
            m_RoleWinCount.gameObject.SetActive(true);
            // The buy-more button is shown only when the VIP manager allows buying another match.
            VipAddNumBtn.SetActive(Client.VipMgr.CanBuyPvp());
            PvpZSZZBtn.SetActive(true);
            CheckPvpZSZZBtn();
            PvpPracticeBtn.SetActive(true);
            Lbl_RoomTitle.text = CDataMgr.GetText(EClientText.E_CT_8334);
        }
        CClientSendMessage.SendPvpRoomList(0, Client.Pvp.RoomTP);
    }

    void OnClose()
    {
        NGUITools.RemoveChild(m_UIGrid.transform);
    }

    /// <summary>
    /// The index argument is not used here.
    /// </summary>
    public void OnRoomList(int index, List<PBPvpRoom> rooms, int roomType)
    {
        // A reply is dropped while any room entry is held down, so the list is never rebuilt under
        // the player's finger; the polling timer asks again later.
        for (int t = 0; t < m_UIGrid.transform.GetChildCount(); t++)
        {
            PVPRoomItem item = m_UIGrid.transform.GetChild(t).gameObject.GetComponent<PVPRoomItem>();
            if (item.IsPress())
            {
                return;
            }
        }
        // Replies for a room type other than the one now shown are ignored.
        if (roomType == (int)Client.Pvp.RoomTP)
        {
            m_IsNeedUpdateRoomList = true;
            m_rooms = rooms;
        }
    }

    void AsyncUpdateRoomList()
    {
        if (m_IsNeedUpdateRoomList && null != m_rooms)
        {
            // Old entries are removed immediately so that Reposition below lays out only the new
            // ones.
            NGUITools.RemoveChildImmediate(m_UIGrid.transform);

            foreach (PBPvpRoom room in m_rooms)
            {
                GameObject go = Instantiate(m_RoomPrefab) as GameObject;
                PVPRoomItem item = go.GetComponent<PVPRoomItem>();
                // Each entry parents itself to the grid inside Init.
                item.Init(pvpRoom, room.id, room.name, room.playerCount, room.size, room.level, room.state, m_UIGrid.transform);
            }
            m_UIGrid.Reposition();
        }
    }

    void Update()
    {
        m_fCurrentTime += Time.deltaTime;
        if (m_fCurrentTime >= m_fRefreshTime)
        {
            m_fCurrentTime = 0.0f;
            CClientSendMessage.SendPvpRoomList(0, Client.Pvp.RoomTP);
        }

        // The stored reply is cleared every frame, whether or not it was drawn.
        AsyncUpdateRoomList();
        m_IsNeedUpdateRoomList = false;
        m_rooms = null;
    }

    /// <summary>
    /// Sends a request now and restarts the polling interval. PVPRoom calls it after leaving a
    /// room.
    /// </summary>
    public void ForceRequestRoomList()
    {
        m_fCurrentTime = 0.0f;
        CClientSendMessage.SendPvpRoomList(0, Client.Pvp.RoomTP);
    }

    void AddPvpCount()
    {
        if (Client.VipMgr.CanBuyPvp())
        {
            MessageBox messageBox = new MessageBox();
            // The price rises by 5 for every 3 purchases counted for the day and is capped at 200.
            // With 7 bought: 7/3 = 2 (integer division), (2+1)*5 = 15. With 120 bought the formula
            // gives 205, which is clamped to 200.
            int price = (Client.QueryDayCountByType(DayCountEnum.DC_PVP_COUNT_BUY) / 3 + 1) * 5;
            price = price > 200 ? 200 : price;
            string str = string.Format(CDataMgr.GetText(EClientText.E_CT_6004), price);
            // This object is passed to the box as its receiver.
            messageBox.Show(str, gameObject, gameObject);
        }
    }

    public void OnPvpCountChanged(int count)
    {
        // Reads the current count from Client.Pvp; the count argument is not used.
        m_RolePKCount.text = string.Format(CDataMgr.GetText(EClientText.E_CT_4007),
                                            Client.Pvp.PvpCount);
    }

    void OnMessageBoxClickOK()
    {
        CClientSendMessage.SendPvpAddCount();
    }

    void OnPvpZSZZBtn()
    {
        if (PvpZSZZBtn.GetComponent<UIImageButton>().enabled)
            CClientSendMessage.SendPvpEnterZSZZ();
    }
}
