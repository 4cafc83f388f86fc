/*
 * One goddess card. SetData reads the name, icon and icon offset from the Goddess table and shows
 * the prayer price. A click shows a single-button notice if a prayer was already made; otherwise
 * it shows a confirm box whose OK sends the prayer request. On GoddessPraySuccess only the card
 * with the matching id shows its effect, and OnEnable hides the effect again.
 */
using UnityEngine;

public class GoddessCellController : MonoBehaviour {

    public UILabel m_moneyLabel;
    public UILabel m_nameLabel;
    public UITexture m_logo;

    private int m_goddessID;
    /// <summary>
    /// The price shown and put into the confirm text, stored so OnClick can use it later.
    /// </summary>
    private int m_money;

    public GameObject m_effect;

    void Awake()
    {
        Singleton<Client>.Instance.GoddessPraySuccess += PrayEffect;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.GoddessPraySuccess -= PrayEffect;
    }

    void OnEnable()
    {
        // The effect starts hidden each time the card is shown, and only a matching pray success
        // turns it on.
        m_effect.SetActive(false);
    }



	public void SetData(int gid, int money)
    { 
        m_goddessID = gid;
        m_money = money;
        m_nameLabel.text = CDataMgr.Goddess.GetData<string>(m_goddessID, WDB_Goddess.Name);
        string iconName = CDataMgr.Goddess.GetData<string>(m_goddessID, WDB_Goddess.Icon);
        m_logo.material = Singleton<TextureMgr>.Instance.GetMaterialPath(iconName, m_logo, true);

        m_moneyLabel.text = money.ToString();


        int posX = CDataMgr.Goddess.GetData<int>(m_goddessID, WDB_Goddess.PosX);
        int posY = CDataMgr.Goddess.GetData<int>(m_goddessID, WDB_Goddess.PosY);
        // The icon offset comes from the table per goddess; MakePixelPerfect then sizes the
        // texture to its native pixels.
        m_logo.transform.localPosition = new Vector3(posX,posY,0);
        m_logo.MakePixelPerfect();
    }

    private void OnClick()
    { 
        // The id stays 0 until SetData runs, so clicks before that do nothing.
        if (m_goddessID > 0)
        {
            MessageBox mb = new MessageBox();
            // isPrayed is shared state that GoddessContoller sets from the server's prayID, so
            // once any prayer exists every card shows the notice.
            if (Client.GoddessMgr.isPrayed)
            {
                mb.ShowSingleBtn(CDataMgr.GetText(-25907), gameObject);
            }
            else
            { 
                string tips = string.Format(CDataMgr.GetText(EClientText.E_CT_3229), m_money);
                // The lambda reads m_goddessID when OK is pressed and sends that value.
                mb.Show(tips, this.gameObject, new MessageBox.OnOK(() => { CClientSendMessage.SendGoddessPray(m_goddessID); }), null);
            }
        }
    }

    private void PrayEffect(int gid)
    { 
        if(m_goddessID == gid) { m_effect.SetActive(true); }
    }
}
