/*
 * Keeps the friend rows in step with the client's friend data while the screen is enabled. The
 * three client events are subscribed in OnEnable and removed in OnDisable. A rebuild reuses row
 * objects, adding rows only when the list grows and hiding spare ones. Details come in two steps:
 * a basic info event stores the player and asks the server for attributes, and the detail reply is
 * then shown together with that stored player. m_CurRoleId, set by the rows, is the target of
 * remove and flower requests.
 */
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// The friend list screen: one row (FriendInfoController) per friend, rebuilt whenever the friend
/// data changes. A row click makes its friend the current one and shows the selection frame on it,
/// and the friend's details are asked for and shown with the row's info; OnRemoveFriend removes
/// the current friend and OnPresentFlower asks whether the current friend is online to be given
/// flowers.
/// </summary>
public class FrinedsUIController : MonoBehaviour
{
    public GameObject itemPrefab;
    public GameObject listParent;
    public GameObject chooseFrame;

    /// <summary>
    /// 0 means no friend is chosen, and remove and flower then send nothing.
    /// </summary>
    private long m_CurRoleId;
    /// <summary>
    /// Kept from the basic info event so that the later detail reply can be shown with it.
    /// </summary>
    private PlayerBasicInfoForShow m_PlayerInfo;
    private List<FriendInfoController> m_Items = new List<FriendInfoController>();

    void OnEnable()
    {
        // These three subscriptions must match the removals in OnDisable, or a hidden screen would
        // keep reacting and be subscribed twice on the next enable.
        Singleton<Client>.Instance.RefreshFriendData += RefreshList;
        Singleton<Client>.Instance.SetPlayerBasicInfo += OnSetPlayerBasicInfo;
        Singleton<Client>.Instance.SetFriendDetial += OnSetFriendDetial;
        // Before the first list has arrived it is requested here, and the RefreshFriendData event
        // rebuilds the rows once it comes.
        if (Client.FriendList.Inited)
        {
            RefreshList();
        }
        else
        {
            Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_FRIEND_LIST);
        }
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.RefreshFriendData -= RefreshList;
        Singleton<Client>.Instance.SetPlayerBasicInfo -= OnSetPlayerBasicInfo;
        Singleton<Client>.Instance.SetFriendDetial -= OnSetFriendDetial;
    }

    void OnSetPlayerBasicInfo(PlayerBasicInfoForShow playerInfo)
    {
        m_PlayerInfo = playerInfo;
        PBLong value = new PBLong();
        value.long_value = playerInfo.RoleId;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FRIEND_ATTR, value);
    }

    void OnSetFriendDetial(S2CFriendDetail detial)
    {
        if (m_PlayerInfo != null)
        {
            Client.DoShowFriendDetial(m_PlayerInfo, detial);
        }
    }

    public void setCurRoleInfo(long roleId)
    {
        m_CurRoleId = roleId;
    }

    public void setchooseFrame(int index, bool show)
    {
        if (chooseFrame == null)
        {
            return;
        }
        // Hiding covers both show false and an index with no row, such as the -1 that RefreshList
        // passes.
        if (!show || index < 0 || index >= m_Items.Count)
        {
            chooseFrame.SetActive(false);
            return;
        }
        Vector3 pos = m_Items[index].transform.localPosition;
        // Only x and y are copied, so the frame keeps its own z.
        chooseFrame.transform.localPosition = new Vector3(pos.x, pos.y, chooseFrame.transform.localPosition.z);
        chooseFrame.SetActive(true);
    }

    void RefreshList()
    {
        List<PBFriend> friends = Client.FriendList.Friends.friends;
        for (int i = 0; i < friends.Count; i++)
        {
            // Rows are only ever appended here, one at a time, so m_Items[i] always exists on the
            // next line; rows are never destroyed, only hidden.
            if (i == m_Items.Count)
            {
                GameObject go = NGUITools.AddChild(listParent, itemPrefab);
                m_Items.Add(go.GetComponent<FriendInfoController>());
            }
            PBFriend friend = friends[i];
            FriendInfoController item = m_Items[i];
            item.gameObject.SetActive(true);
            item.FriendMainUI = this;
            // The row keeps its list position, which is the index setchooseFrame expects.
            item.mIndexInList = i;
            item.SetData(friend.roleId, friend.role_name, friend.occupation, friend.upgraded_occupation, friend.gang_name, friend.level, friend.is_online);
        }
        for (int i = friends.Count; i < m_Items.Count; i++)
        {
            m_Items[i].gameObject.SetActive(false);
        }
        UIGrid grid = listParent.GetComponent<UIGrid>();
        if (grid != null)
        {
            // The grid is laid out again after rows are shown or hidden.
            grid.Reposition();
        }
        // The frame is hidden on every rebuild, but m_CurRoleId stays as it was.
        setchooseFrame(-1, false);
    }

    void OnRemoveFriend()
    {
        if (m_CurRoleId == 0)
        {
            return;
        }
        PBLong value = new PBLong();
        value.long_value = m_CurRoleId;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FRIEND_REMOVE, value);
        // Cleared right after sending, so a second click sends nothing until another row is
        // chosen.
        m_CurRoleId = 0;
    }

    void OnPresentFlower()
    {
        if (m_CurRoleId == 0)
        {
            return;
        }
        PBLong value = new PBLong();
        value.long_value = m_CurRoleId;
        // Only the online check is requested here, and the current friend stays chosen.
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FLOWER_GRANT_CHECK_ONLINE, value);
    }
}
