/*
 * Shows the diamond cost and gold reward of the next alchemy, and sends the request when OK is
 * clicked. The display is rebuilt on Start, on every later enable, and whenever Client raises the
 * Alchemy event. m_bStart keeps the first OnEnable, which runs before Start, from refreshing
 * early.
 */
using UnityEngine;

public class Dymond2Money : MonoBehaviour {

	public Gold m_Dymond = null;
	public Gold m_Moneny = null;
    public TishiCentreUIController m_Tishi = null;

    private static readonly int MaxCount = 200;
    private bool m_bStart = false;

    public UITexture Back_tex;

    void Awake()
    {
        Singleton<Client>.Instance.Alchemy += new Client.OnAlchemy(OnAlchemy);
    }
	// Use this for initialization
	void Start () 
    {
        m_bStart = true;
        SetAlchemyUI();
	}

    void OnDestroy()
    {
        // A new delegate for the same method and target compares equal, so this removes the
        // subscription made in Awake.
        Singleton<Client>.Instance.Alchemy -= new Client.OnAlchemy(OnAlchemy);
    }
	
	void OnEnable () 
    {
        if (m_bStart)
        {
            SetAlchemyUI();
        }
	}

    private void SetAlchemyUI()
    {
        int CurAlchemyTimes = Singleton<Client>.Instance.CurAlchemyCountOfDay;//炼金次数
        int Level = Client.ClientRole.level;
        int count = CDataMgr.Alchemy.GetRecordCount();

        // Picks the first table level from 1 where role level <= level*10, stopping at the record
        // count. For example, role level 25 gives level 3; with 10 records, role level 200 stops
        // at 10.
        int level = 1;
        for (; level < count; level++)
        {
            if (Level <= level * 10)
                break;
        }

        m_Moneny.Money = (int)CDataMgr.Alchemy.GetData(level, "Money");
        // The cost is twice the number of the next attempt, capped at MaxCount. With 0 uses today
        // it is 2, with 99 uses it is 200, and it stays 200 after that.
        int num = (CurAlchemyTimes + 1) * 2 > MaxCount ? MaxCount : (CurAlchemyTimes + 1) * 2;
        m_Dymond.Money = num;

        var val = Singleton<Client>.Instance.BundleManager.SyncLoadTex("diamond2money/magicaltar.png", false);
        if (val != null)
        {
            Back_tex.material.mainTexture = val;
        }
    }

    void OnClickOK()
    {
        // If the VIP check refuses, a one-button message box is shown and nothing is sent.
        if (Client.VipMgr.CanBuyAlchemy())
        {
            CClientSendMessage.SendAlchemy();
        }       
        else
        {
            MessageBox mbox = new MessageBox();
            mbox.ShowSingleBtn(CDataMgr.GetText(EClientText.E_CT_49), this.gameObject);
        }
    }

    private void OnAlchemy(int money)
    {
        SetAlchemyUI();
        // The reward amount from the event is shown as green floating text, and a coin sound
        // plays.
        TextTip.Add("Prefab/UI/TextTip", this.gameObject, string.Format(CDataMgr.GetText(EClientText.E_CT_1002), money), Color.green, Vector3.zero);

        NGUITools.PlaySound(Resources.Load("Music/scene/money_01") as AudioClip, Helper.GetMusicEffectVal());
    }
}
