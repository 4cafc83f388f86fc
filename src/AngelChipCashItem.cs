/*
 * One row of the chip exchange list. Init fills the name, description, cost and button labels from
 * values the caller reads from a table. CashEnable turns the button off while the player's chip
 * count is below the cost. OnBtnPressed calls OnCash, which shows a confirmation box whose OK
 * callback sends the exchange request for the stored id.
 */
using UnityEngine;

public class AngelChipCashItem : MonoBehaviour
{
    public UILabel Name;
    public UILabel Explain;
    public UILabel Value;
    public UIImageButton CashButton;
    private int m_cost;
    private int mChangeID;
    private int mColorIndex;
    private Color mColor;
    private string mName;
    public UILabel m_btnLabel;
    public int CostChip
    {
        set { m_cost = value; Value.text = string.Format("[fff8e7]*{0}[-]",m_cost); }
        get { return m_cost; }
    }
    public void Init(int color,int id,int cost,string name,string explain)
    {
        mColorIndex = color;
        mColor = CItemProto.QualityColor[mColorIndex];
        mChangeID = id;
        CostChip = cost;
        Name.color = mColor;
        mName = name;
        Name.text = string.Format("{0}",name);
        Explain.text = string.Format("[fff8e7]{0}[-]",explain);
        m_btnLabel.text = CDataMgr.GetText(231);
    }

    public void CashEnable(int countChip)
    {
        // A count equal to the cost still enables the button, so cost 30 with 30 chips is allowed.
        if (countChip < m_cost)
        {
            CashButton.enable = false;
        }
        else
        {
            CashButton.enable = true;
        }
    }

    private void OnBtnPressed()
    {
        OnCash();
    }

    private void OnCash()
    {
         string params1 = string.Format(CDataMgr.GetText(10012), m_cost, CItemProto.QuanlityColorString[mColorIndex], mName);
         MessageBox messageBox = new MessageBox();
        messageBox.Show(params1, gameObject, delegate()
        {
            CClientSendMessage.SendPowerExchange(mChangeID);
        }, null);
    }
}
