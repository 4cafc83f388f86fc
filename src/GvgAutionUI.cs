using net_protocol;
using UnityEngine;

/// <summary>
/// The bidding panel of a resource city: its name, owner, the time left of the current state and the
/// highest bids. While bidding is open, OnBid sends the price typed in priceInput.
/// </summary>
public class GvgAutionUI : MonoBehaviour
{
    public UILabel Lbl_Name;
    public UILabel Lbl_Owner;
    public UILabel Lbl_Time;
    public UILabel[] Lbl_Bids;
    public UIInput priceInput;
    public GameObject bidButton;

    private int m_CityId;
    private float m_TimeLeft;
    private bool m_Bidding;

    public int CityId
    {
        get { return m_CityId; }
    }

    public void SetData(ModelGvgResCity model)
    {
        m_CityId = model.CityData.territoryId;
        Lbl_Name.text = model.BuName;
        Lbl_Owner.text = model.CityData.unionName;
        m_TimeLeft = model.CityData.timeCount;
        m_Bidding = model.CityState == GvgCityState.BIDDING;
        if (bidButton != null)
        {
            bidButton.SetActive(m_Bidding);
        }
        ShowTime();
        RefreshbidList(model);
    }

    /// <summary>
    /// The bids highest first (the model keeps them sorted), one a label; spare labels are emptied.
    /// </summary>
    public void RefreshbidList(ModelGvgResCity model)
    {
        for (int i = 0; i < Lbl_Bids.Length; i++)
        {
            Lbl_Bids[i].text = i < model.CityData.bidList.Count ? model.CityData.bidList[i].amount.ToString() : string.Empty;
        }
    }

    void Update()
    {
        if (m_TimeLeft <= 0f)
        {
            return;
        }
        m_TimeLeft -= Time.deltaTime;
        if (m_TimeLeft < 0f)
        {
            m_TimeLeft = 0f;
        }
        ShowTime();
    }

    void OnBid()
    {
        int price;
        if (!m_Bidding || priceInput == null || !int.TryParse(priceInput.text, out price) || price <= 0)
        {
            return;
        }
        C2SKingUnionBid bid = new C2SKingUnionBid();
        bid.territory_id = m_CityId;
        bid.price = price;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_KING_UNION_BID, bid);
    }

    private void ShowTime()
    {
        int seconds = (int)m_TimeLeft;
        Lbl_Time.text = string.Format("{0:d2}:{1:d2}:{2:d2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }
}
