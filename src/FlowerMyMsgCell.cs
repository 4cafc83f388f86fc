using net_protocol;
using UnityEngine;

/// <summary>
/// One flower a friend or stranger gave the player: who, how many, the experience and how long ago.
/// A giver who is not a friend yet can be added (OnAddFriend).
/// </summary>
public class FlowerMyMsgCell : MonoBehaviour
{
    public UILabel m_MsgLabel;
    public UILabel m_TimeLabel;
    public GameObject m_AddFriendBtn;

    private S2CGrantFlowerItem m_Data;

    public S2CGrantFlowerItem CellData
    {
        get { return m_Data; }
    }

    public void SetData(S2CGrantFlowerItem data)
    {
        m_Data = data;
        m_MsgLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7313), data.role_friend_name_, data.flower_count, data.exp);
        int hours = data.log_time / 3600;
        int days = hours / 24;
        if (hours <= 0)
        {
            m_TimeLabel.text = CDataMgr.GetText(EClientText.E_CT_7315);
        }
        else if (days <= 0)
        {
            m_TimeLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7316), hours);
        }
        else
        {
            m_TimeLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7317), days);
        }
        if (m_AddFriendBtn != null)
        {
            m_AddFriendBtn.SetActive(!data.is_friend);
        }
    }

    void OnAddFriend()
    {
        if (m_Data == null || m_Data.is_friend)
        {
            return;
        }
        PBLong roleId = new PBLong();
        roleId.long_value = m_Data.role_friend_id;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FLOWER_FRIEND_ADD, roleId);
    }
}
