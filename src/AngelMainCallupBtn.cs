/*
 * Call-up button that shows a free or a paid caption, depending on VipMgr, and opens a
 * confirmation box on click.
 */
using UnityEngine;

public class AngelMainCallupBtn : MonoBehaviour
{
    public GameObject m_TextFree;
    public GameObject m_TextPay;
    private void Start()
    {
        RefreshText();
    }
    private void OnClick()
    {
        string strMessage = string.Empty;
        if (!Client.VipMgr.CanCallupGodFree())
        {
            // A paid call-up costs 200 coin; with less, a notice is shown and no box opens.
            if (Client.ClientRole.coin < 200)
            {
                Client.ShowSystemText(EClientText.E_CT_5205);
                return;
            }
            strMessage = Client.GetText(5425);
            strMessage = string.Format(strMessage, 200);
        }
        else
        {
            strMessage = Client.GetText(5321);
        }
        MessageBox mb = new MessageBox();
        mb.Show(strMessage, gameObject.transform.parent.gameObject, gameObject, -100);
    }

    /// <summary>
    /// Sends the enable request; the coin check in OnClick is the only check on this side.
    /// </summary>
    void OnMessageBoxClickOK()
    {
        CClientSendMessage.SendRequestEnableNpc();
    }

    public void RefreshText()
    {
        if (Client.VipMgr.CanCallupGodFree())
        {
            m_TextFree.SetActive(true);
            m_TextPay.SetActive(false);
        }
        else
        {
            m_TextFree.SetActive(false);
            m_TextPay.SetActive(true);
        }
    }
}
