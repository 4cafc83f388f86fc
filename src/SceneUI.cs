/*
 * Drives the stage entry panel for Client.CurrentScene. It shows title, description, gate type
 * label and reward items from the scene data, plus two radio buttons whose user data hold the
 * normal and hero scene ids. Choosing a button switches the current scene and sets its level to 1
 * or 2. Auto play is enabled for passed scenes other than DIYU, with hero scenes further gated by
 * the VIP CanRefine flag. Hero scenes also show a daily count and, when the VIP manager allows, a
 * buy option priced by purchases already made. TurnStopMessage forwards a turn-stop notification
 * to a configured method on another object.
 */
using UnityEngine;


public class SceneUI : MonoBehaviour
{
    public UILabel m_Title;
    public UILabel m_Desc;
    public UILabel m_Type;
    public UILabel m_AutoPlay;
    public UILabel m_Enter;
    public UILabel m_Buy;
    public UILabel m_Count;
    public GameObject m_Item;
    public GameObject m_ItemPrefab;
    public GameObject m_AutoPlayButton;
    public GameObject m_EnterButton;
    public GameObject m_BuyScene;

    public GameObject[] m_RaidoBtnList;
    private Transform m_ItemTrans;

    public string heroAllCount = "2";
    void Awake()
    {
        m_ItemTrans = m_Item.transform;
        m_AutoPlay.text = CDataMgr.GetText((int)EClientText.E_CT_2000);
        m_Enter.text = CDataMgr.GetText((int)EClientText.E_CT_2001);
        m_Count.text = string.Empty;
        m_Buy.text = CDataMgr.GetText((int)EClientText.E_CT_2023);
    }

    /// <summary>
    /// Each radio button carries a scene id, or -1 when that difficulty has none; Auto is turned
    /// off on both.
    /// </summary>
    void InitUIRadioButton(int normal, int hero)
    {
        UIRadioButton b = m_RaidoBtnList[0].GetComponent<UIRadioButton>();
        b.user_data = normal;
        b.Auto = false;

        b = m_RaidoBtnList[1].GetComponent<UIRadioButton>();
        b.user_data = hero;
        b.Auto = false;
    }

    void SetItemUI()
    {
        // Old reward items are removed first so repeated calls do not stack them.
        NGUITools.RemoveChild(m_ItemTrans);

        GameScene scene = Client.BattleMgr.GetScene(Client.CurrentScene.ID);
        if (scene != null)
        {
            m_Title.text = scene.Name;
            m_Desc.text = scene.Desc;
            // Gate types map to consecutive text ids starting at E_CT_7291: type 1 uses E_CT_7291,
            // and type 2 uses the next id.
            m_Type.text = CDataMgr.GetText((int)EClientText.E_CT_7291 + (int)scene.GateType - 1);
            for (int i = 0; i < WDB_GameSceneField.MaxItemNum; i++)
            {
                AddItem(i, scene.Items[i]);
            }
        }
    }

    void OnEnable()
    {
        SetItemUI();
        m_BuyScene.SetActive(false);
        int difficult = CDataMgr.GameScene.GetData<int>(Client.CurrentScene.ID, WDB_GameSceneField.Difficulty);
        int normal = -1, hero = -1;
        // A hero scene shows the hero button and takes its normal counterpart from the Connect
        // column. A normal scene shows the hero button only once it has been passed and has a hero
        // scene; otherwise the hero id stays -1.
        if (difficult == (int)EGameSceneType.HERO)
        {
            m_RaidoBtnList[1].SetActive(true);
            hero = Client.CurrentScene.ID;
            normal = CDataMgr.GameScene.GetData<int>(Client.CurrentScene.ID, WDB_GameSceneField.Connect);
        }
        else
        {
            normal = Client.CurrentScene.ID;
            if (Client.BattleMgr.ContainsPassedScene(Client.CurrentScene.ID))
            {
                hero = Client.BattleMgr.QueryHeroSceneByCommonSceneID(Client.CurrentScene.ID);
                if (hero == -1)
                {
                    m_RaidoBtnList[1].SetActive(false);
                }
                else
                {
                    m_RaidoBtnList[1].SetActive(true);
                }
            }
            else
            {
                m_RaidoBtnList[1].SetActive(false);
            }
        }
        InitUIRadioButton(normal, hero);
    }

    void Start()
    {
        int difficult = CDataMgr.GameScene.GetData<int>(Client.CurrentScene.ID, WDB_GameSceneField.Difficulty);

        // Starts with the button matching the current scene's difficulty checked.
        if (difficult == (int)EGameSceneType.HERO)
        {
            m_RaidoBtnList[1].GetComponent<UIRadioButton>().check = true;
        }
        else
        {
            m_RaidoBtnList[0].GetComponent<UIRadioButton>().check = true;
        }
        Client.Instance.BuySceneCount += TheCountOfHero;

        Button.SetDelegateToButton(m_AutoPlayButton, () =>
        {
            ShowAutoFightUIandHideSelf();
        });
    }

    

    void OnDestroy()
    {
        Client.Instance.BuySceneCount -= TheCountOfHero;
    }

    
    void AddItem(int index, int itemId)
    {
        // Empty item slots are skipped but still use up their index, so later items keep their
        // fixed position.
        if (itemId == (int)EItemField.RECORD_NO_INIT)
        {
            return;
        }

        GameObject obj = (GameObject)GameObject.Instantiate(m_ItemPrefab);
        Transform trans = obj.transform;
        trans.parent = m_ItemTrans;
        Vector3 vec = trans.localPosition;
        // Items sit in one row 85 apart from x = -276: slot 2 is at -106.
        vec.x = -276f + 85 * index;
        vec.y = -183;
        vec.z = 0;
        trans.localPosition = vec;

        Vector3 scale = trans.localScale;
        scale.x = 1f;
        scale.z = 1f;
        scale.y = 1f;
        trans.localScale = scale;
        ItemCellProto proto = obj.GetComponent<ItemCellProto>();
        proto.SetItemProto(itemId);
    }

    void OnChoosedButton(object data)
    {
        int sceneid = (int)data;

        // The count label is hidden and auto play disabled before the -1 check, so choosing a
        // missing difficulty leaves both off.
        m_Count.gameObject.SetActive(false);
        m_AutoPlayButton.GetComponent<UIImageButton>().enable = false;

        if (sceneid == -1)
        {
            return;
        }

        Client.CurrentScene.ID = (int)data;

        SetItemUI();
        // Unpassed scenes and DIYU scenes keep auto play off. An opened hero scene, or the
        // configured default difficult scene, still gets its count display.
        if (!Client.BattleMgr.ContainsPassedScene(Client.CurrentScene.ID) ||
            CDataMgr.GameScene.GetData<int>(Client.CurrentScene.ID,WDB_GameSceneField.Difficulty)==(int)EGameSceneType.DIYU)
        {
            bool isOpen = Client.BattleMgr.ContainsOpenedScene(Client.CurrentScene.ID);
            bool isHeroScene = CDataMgr.GameScene.GetData<int>(Client.CurrentScene.ID, WDB_GameSceneField.Difficulty) == (int)EGameSceneType.HERO;
            int defaultId = Singleton<CPlayerConfig>.Instance.GetInt("DefaultDifficultScene");
            if (isOpen && isHeroScene || Client.CurrentScene.ID == defaultId)
            {
                TheCountOfHero();
            }
            // Must follow TheCountOfHero, which can turn auto play back on by VIP right.
            m_AutoPlayButton.GetComponent<UIImageButton>().enable = false;
        }
        else
        {
            m_AutoPlayButton.GetComponent<UIImageButton>().enable = true;	
        }
        int difficul = CDataMgr.GameScene.GetData<int>(Client.CurrentScene.ID, WDB_GameSceneField.Difficulty);
        if (difficul == (int)EGameSceneType.HERO)
        {
            TheCountOfHero();
            // TheCountOfHero may have enabled auto play by VIP right, so an unpassed hero scene is
            // switched off again after it.
            if (!Client.BattleMgr.ContainsPassedScene(Client.CurrentScene.ID))
            {
                m_AutoPlayButton.GetComponent<UIImageButton>().enable = false;
            }
            Client.CurrentScene.Level = 2;
        }
        else
        {
            m_BuyScene.gameObject.SetActive(false);
            Client.CurrentScene.Level = 1;

        }
    }

    /// <summary>
    /// Looks up today's entry for the current scene. count is shown as the first number, and count2
    /// is added to the scene's Number column to form the second: with count 2, count2 1 and Number
    /// 3, the label reads (2/4). Without an entry the label reads 3 over the base total. With an
    /// entry, a count of 0 or below turns it gray; otherwise it is green.
    /// </summary>
    void TheCountOfHero()
    {
        int total = 0;
        int sub = 0;
        bool isInital = true;

        foreach (net_protocol.PBCount pBCount in Client.Instance.m_HeroDayCountList)
        {
            if (pBCount.id == Client.CurrentScene.ID)
            {
                isInital = false;
                total = pBCount.count;
                sub = pBCount.count2;
                break;
            }
        }
        
        m_Count.gameObject.SetActive(true);
        int rowcount = CDataMgr.GameScene.GetData<int>(Client.CurrentScene.ID, WDB_GameSceneField.Number);
        int cur_total = rowcount + sub;
        if (isInital)
        {
            m_Count.text = string.Format("(3/{0:d})", cur_total);
        }
        else
        {
            m_Count.text = string.Format("({0:d}/{1:d})", total, cur_total);
        }
        if (total <= 0 && (!isInital))
        {
            m_Count.color = Color.gray;
        }
        else
        {
            m_Count.color = Color.green;
        }
        // 在这里判断能否购买
        if (Client.VipMgr.CanBuyScene())
        {
            m_BuyScene.gameObject.SetActive(true);
        }
        else
        {
            m_BuyScene.gameObject.SetActive(false);
        }

        // Auto play is set here by the VIP CanRefine flag alone; callers that need it off override
        // it afterwards.
        if (Client.VipMgr.Vip.CanRefine)
        {
            m_AutoPlayButton.GetComponent<UIImageButton>().enable = true;
        }
        else
        {
            m_AutoPlayButton.GetComponent<UIImageButton>().enable = false;
        }
    }

    void EnterScene()
    {
        int unlock = CDataMgr.GameScene.GetData<int>(Client.CurrentScene.ID, WDB_GameSceneField.UnLockLevel);
        // Below the scene's unlock level, the player sees a centred notice with the required level
        // and no request is sent.
        if (Client.ClientRole.level < unlock)
        {
            Client.DoTishiCentre(0, string.Format(CDataMgr.GetText((int)EClientText.E_CT_2018), unlock), 1);
            return;
        }
        CClientSendMessage.SendEnterScene(Client.CurrentScene.ID);
    }

    void AutoPlay()
    {
    }

    void BuyScene()
    {
        if (Client.VipMgr.CanBuyScene())
        {
            MessageBox mb = new MessageBox();

            int sub = 0;
            foreach (net_protocol.PBCount pBCount in Client.Instance.m_HeroDayCountList)
            {
                if (pBCount.id == Client.CurrentScene.ID)
                {
                    sub = pBCount.count2;
                    break;
                }
            }

            // The price is five gold per purchase number: with two purchases made (count2 of 2),
            // the next costs 3 * 5 = 15.
            sub++;
            int gold = sub * 5;
            mb.Show(string.Format(CDataMgr.GetText((int)EClientText.E_CT_2024), gold), this.gameObject, new MessageBox.OnOK(() =>
                {
                    CClientSendMessage.SendBuySceneDayCount(Client.CurrentScene.ID);
                }), null);
        }
        else
        {
            m_BuyScene.gameObject.SetActive(false);
        }
    }

    void ShowAutoFightUIandHideSelf()
    {
        Client.DoUINodeShow("AutoFight", true);

        this.gameObject.SetActive(false);
    }

}

public class TurnStopMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnTurnStop(object obj)
    {
        if (target != null && !string.IsNullOrEmpty(functionName))
        {
            // DontRequireReceiver keeps a missing method on the target from raising an error;
            // nothing is sent without a target and a method name.
            target.SendMessage(functionName, obj, SendMessageOptions.DontRequireReceiver);
        }
    }
}
