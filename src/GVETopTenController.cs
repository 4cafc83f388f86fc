/*
 * Shows the GVE ranking page, with switchable personal and union top lists. On enable it requests
 * the ranking from the server. It then fills two lists of KingGVERankMember when KingGVERankUpdate
 * delivers the reply, and serves the active list to the LKUITableView as its data source. A
 * KingGVEUpdate that reports the closed state destroys the page.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One ranking row shared by both lists; the ID that does not apply to a row is left at 0.
/// </summary>
public struct KingGVERankMember
{
    public int rankOrder;
    public string rankName;
    public int killNumber;
    public long roleID;
    public int unionID;
    public KingGVERankMember(int order, string name, int number, long roleid, int unionid)
    {
        rankOrder = order;
        rankName = name;
        killNumber = number;
        roleID = roleid;
        unionID = unionid;
    }
}

public class GVETopTenController : MonoBehaviour, ILKUITableViewDataSourceInterface {

    public UILabel m_tipsLabel;
    public UILabel m_personKills;
    public UILabel m_personOrders;
    public UILabel m_unionKills;
    public UILabel m_unionOrders;
    public LKUITableView m_tableView;
    public GameObject m_tableCellPrefab;
    public UILabel m_headNameLabel;

    void OnEnable()
    {
        // The data source is set before the request, so any reload triggered by the reply can
        // already query this controller.
        m_tableView.dataSource = this;

        CClientSendMessage.SendKingGVERank();
        Client.Instance.KingGVERankUpdate += RefreshUI;
        // While open, the page listens for state changes so it can close itself when the event
        // ends.
        Client.Instance.KingGVEUpdate += CloseRankPage;
    }

    void OnDisable()
    {
        Client.Instance.KingGVERankUpdate -= RefreshUI;
        Client.Instance.KingGVEUpdate -= CloseRankPage;
    }

    List<KingGVERankMember> personList = new List<KingGVERankMember>();
    List<KingGVERankMember> unionList = new List<KingGVERankMember>();
    /// <summary>
    /// Selects which list the table reads. Both the row count and the cell lookup depend on it.
    /// </summary>
    bool isPersonShow = true;
    /// <summary>
    /// Rebuilds both lists from the server reply, then fills the personal and union summary labels.
    /// Rank order is the 1-based position in the reply: the third role entry becomes order 3. A
    /// null reply leaves everything unchanged.
    /// </summary>
    private void RefreshUI(net_protocol.S2CKingGveRank ranks)
    {
        if (ranks == null)
            return;
        personList.Clear();
        unionList.Clear();
        int perCount = ranks.roleList.Count;
        int uniCount = ranks.unionList.Count;
        for (int index = 0; index < perCount; index++)
        {
            var data = ranks.roleList[index];
            // Personal entries show the server name and role name separated by a space.
            string name = string.Format("{0} {1}", data.serverName, data.roleName);
            personList.Add(new KingGVERankMember(index + 1, name, data.killNum, data.roleId, 0));
        }
        for (int index = 0; index < uniCount; index++)
        {
            var data = ranks.unionList[index];
            unionList.Add(new KingGVERankMember(index + 1, data.unionName, data.killNum, 0, data.unionId));
        }

        m_personKills.text = string.Format(CDataMgr.GetText(net_protocol.EClientText.E_CT_3395), ranks.roleKillNum);
        int perOrder = ranks.roleRankIndex;
        // A positive rank index is shown in a green NGUI colour tag. Zero or below shows the
        // unranked text in a tan tag instead.
        if (perOrder > 0)
        {
            m_personOrders.text = string.Format("{0} [6FFF20]{1}[-]", CDataMgr.GetText(net_protocol.EClientText.E_CT_7029), perOrder);
        }
        else
        {
            m_personOrders.text = string.Format("{0} [e3bf8f]{1}[-]", CDataMgr.GetText(net_protocol.EClientText.E_CT_7029), CDataMgr.GetText(net_protocol.EClientText.E_CT_6309));
        }

        // Without a union, the union kill and rank labels are not touched.
        if (Client.GVGMgr.m_MyUnion != null)
        {
            m_unionKills.text = string.Format(CDataMgr.GetText(net_protocol.EClientText.E_CT_3396), ranks.unionKillNum);
            int uniOrder = ranks.unionRankIndex;
            if (uniOrder > 0)
            {
                m_unionOrders.text = string.Format("{0} [6FFF20]{1}[-]", CDataMgr.GetText(net_protocol.EClientText.E_CT_7029), uniOrder);
            }
            else
            {
                m_unionOrders.text = string.Format("{0} [e3bf8f]{1}[-]", CDataMgr.GetText(net_protocol.EClientText.E_CT_7029), CDataMgr.GetText(net_protocol.EClientText.E_CT_6309));
            }
        }
        // Every refresh returns the table to the personal list, whichever tab was selected before.
        OnShowPersonTopTen();
    }

    void OnShowPersonTopTen()
    {
        m_headNameLabel.text = CDataMgr.GetText(net_protocol.EClientText.E_CT_3387);
        m_tipsLabel.text = CDataMgr.GetText(net_protocol.EClientText.E_CT_3389);
        isPersonShow = true;
        m_tableView.ReloadData();
    }

    void OnShowUnionTopTen()
    {
        m_headNameLabel.text = CDataMgr.GetText(net_protocol.EClientText.E_CT_3388);
        m_tipsLabel.text = CDataMgr.GetText(net_protocol.EClientText.E_CT_3390);
        isPersonShow = false;
        m_tableView.ReloadData();
    }

    void OnCloseTopTen()
    {
        // Destroying the object disables it first, so OnDisable unsubscribes both handlers.
        GameObject.Destroy(this.gameObject);
    }

    void CloseRankPage()
    {
        if (Client.GVGMgr.GetKingGVEState() == KingGVEState.KGS_Close)
        {
            OnCloseTopTen();
        }
    }

    /// <summary>
    /// Reuses an inactive cell registered as "gveTopTenCell" when available, otherwise instantiates
    /// the prefab. The index must be within whichever list isPersonShow selects, since it is read
    /// before any cell is created.
    /// </summary>
    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        LKUITableViewCell cell = tableView.GetUnactivedCell("gveTopTenCell");

        KingGVERankMember member;
        if (isPersonShow)
        {
            member = personList[index];
        }
        else
        {
            member = unionList[index];
        }
        if (cell == null)
        {
            cell = (Instantiate(m_tableCellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
        }

        GVETopTenCellController controller = cell.GetComponent<GVETopTenCellController>();
        controller.SetData(member.roleID, member.unionID, member.rankOrder, member.rankName, member.killNumber);
        return cell;
    }

    /// <summary>
    /// The row count must come from the same list as TableViewCellAtIndexPath, or the table would
    /// ask for indexes outside it.
    /// </summary>
    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        if (isPersonShow)
        {
            return personList.Count;
        }
        else
        {
            return unionList.Count;
        }
    }

    void OnObtainAward()
    {
        if (Client.GVGMgr.HasAward())
        {
            CClientSendMessage.SendKingGVEGetAward();
        }
        else
        {
            //[116]暂时没有可领取的奖励
            Client.DoTishiCentre(0, CDataMgr.GetText(net_protocol.EClientText.E_CT_3400), 1);
        }
    }
}
