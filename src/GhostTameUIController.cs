/*
 * Panel for raising the equipped ghost's quality. Awake subscribes to three Client events and
 * OnDestroy removes them. OnEnable calls RefreshUI, which reads the equipped item, counts matching
 * materials in the main bag with InitCellData, and picks one of three modes: materials, VIP
 * diamond payment, or unavailable. It passes that mode to Client.DoTameUpQuality. OnTameUpQuality,
 * fed by Client's TameUpQuality event, shows or hides the TameUp cost box. The tame button sends
 * C2S_SOUL_TAME right away when materials exist, or after a MessageBox confirmation when paying. A
 * UIClose from the parent GhostInfoUI destroys this object.
 */
using UnityEngine;
using net_protocol;

public class GhostTameUIController : MonoBehaviour {

    public  ItemCell    TameCell;
    public GhostTameRuleController RuleContro;      
    /// <summary>
    /// This is the ghost's raw QualityValue, used as the lookup key into WDB_GhostQualityField.
    /// mTameQuality holds the quality level.
    /// </summary>
    int mTameQualityNum = 0;

    int mTameQuality = 0;

    public int TameQualityNum
    {
        get
        {
            return mTameQualityNum;
        }
        set
        {
            mTameQualityNum = value;
        }
    }

    public int TameQuality
    {
        get
        {
            return mTameQuality;
        }
        set
        {
            mTameQuality = value;
        }
    }

    public UILabel  Lbl_UpQuatailityNum;
    public UILabel  Lbl_SkillName;
    public UILabel  Lbl_SkillEffect;
    public UILabel  Lbl_AddQualiry;
    public UILabel  Lbl_UpQuataility;
    public UIImageButton TameBtn;
    public UIImageButton FastTameBtn;

    GhostInfoUI m_ParentUI;

    public GameObject TameUp;
    public UILabel Lbl_UpTame;
    public UILabel Lbl_lb;
    public UILabel Lbl_Red;  
  
    void Awake()
    {
        Client.Instance.ItemDataChanged += OnItemDataChanged;
        Client.Instance.GhostFastTameStop += OnGhostFastTameStop;
        Client.Instance.TameUpQuality += OnTameUpQuality;
    }

    void Start()
    {
        // Unity runs OnEnable before Start, so m_ParentUI is already set here when the parent has
        // a GhostInfoUI.
        if (null != m_ParentUI)
        {
            m_ParentUI.UIClose += clearUI;
        }
    }

    void OnDestroy()
    {
        Client.Instance.ItemDataChanged -= OnItemDataChanged;
        Client.Instance.GhostFastTameStop -= OnGhostFastTameStop;
        Client.Instance.TameUpQuality -= OnTameUpQuality;

        if( m_ParentUI != null ){
            m_ParentUI.UIClose -= clearUI;
        }
        m_ParentUI = null;
    }

    void OnEnable()
    {
        // The rule list is hidden each time this panel opens. OnTameRuleBtnClick reopens it.
        RuleContro.gameObject.SetActive(false);
        Lbl_Red.text   = CDataMgr.GetText( EClientText.E_CT_7100 );
        if (null != transform.parent)
        {
            // TameUp is hidden before RefreshUI so that only the mode RefreshUI picks can show it
            // again.
            TameUp.SetActive(false); 
            RefreshUI();

            m_ParentUI = transform.parent.GetComponent<GhostInfoUI>();
            m_ParentUI.SetTitle(CDataMgr.GetText(7099));
        }
    }

    void RefreshUI()
    {
        // The button is enabled again on every refresh. SendMsgToServer disables it after a
        // material-based send, and the next refresh after an item change enables it again.
        TameBtn.enable = true;

        CItem item = Client.GhostMar.GetEquipGhostItem();
        // With no equipped ghost, labels and mode keep their old values.
        if (null == item)
            return;

        mTameQuality = item.ConstGhost.GetQualityLevel();

        mTameQualityNum = item.MutableGhost.QualityValue;

        string qualityName = WDB_GhostColor.GetGhostTameColor(item.ConstGhost.GetQualityLevel());
        string skillcolorname = WDB_GhostColor.GetSkillColorName( item.ConstGhost.GetQualityLevel());       

        // InnerLocalization's Blank separates the skill name from the skill color name inside one
        // color tag.
        Lbl_SkillName.text = string.Format("[{0:s}]{1:s}" + Singleton<InnerLocalization>.Instance.Blank + "{2:s}[-]",qualityName,item.ConstGhost.GetSkillName(),skillcolorname);
        Lbl_SkillEffect.text = string.Format("[{0:s}]{1:s}[-]", qualityName, item.ConstGhost.GetSkillDesc());
        
        // The tame-up value is divided by 10f, so 25 shows as "2.5", in fixed green "00ff00".
        string angle = string.Format("[{0:s}]{1:s}{2:s}", "00ff00",(WDB_GhostQualityField.GetGhostTameUpValue(mTameQualityNum)/10f).ToString(), "[-]" );
        Lbl_AddQualiry.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7156), angle);
        SetUpQualityLbl();

        // InitCellData has to run before the check below because it sets totleNum.
        InitCellData();

        // Materials in the bag take priority over VIP payment. The diamond mode is only considered
        // when totleNum is 0.
        if (totleNum != 0)
        {
            Lbl_UpQuataility.text = CDataMgr.GetText(EClientText.E_CT_7116);
            if (!Lbl_UpQuatailityNum.gameObject.active)
            {
                Lbl_UpQuatailityNum.gameObject.SetActive(true);
            }

            Client.DoTameUpQuality(0,false);
        }
        else
        {
            // In VIP mode the label shows a fixed 100%. The rate label is hidden and the cost is
            // passed with true.
            if (WDB_GhostQualityField.CanGhostTameUpByVip(mTameQualityNum, Client.VipMgr.Vip.Level))
            {
                 Lbl_UpQuataility.text = CDataMgr.GetText(EClientText.E_CT_7006) + CDataMgr.GetText(EClientText.E_CT_7116)+
                       string.Format("[{0:s}]{1:s}{2:s}","00ff00"," 100%", "[-]");
                if (Lbl_UpQuatailityNum.gameObject.active)
                {
                    Lbl_UpQuatailityNum.gameObject.SetActive(false);
                }
       
                int cost = WDB_GhostQualityField.GetGhostTameQualityCost(mTameQualityNum);
                Client.DoTameUpQuality(cost, true);
            }
            else
            {
                Lbl_UpQuataility.text = CDataMgr.GetText(EClientText.E_CT_7116);
                if (!Lbl_UpQuatailityNum.gameObject.active)
                {
                    Lbl_UpQuatailityNum.gameObject.SetActive(true);
                }

                Client.DoTameUpQuality(0,false);
            }          
        }
    }

    void SetUpQualityLbl()
    {
        // The rate is integer-divided by 100 for display: 5000 shows "50%". A FailedRate of 1500
        // adds " +15%".
        int num = WDB_GhostQualityField.GetGhostTameUpNum(mTameQualityNum);
        int failRate = Client.GhostMar.GetEquipGhostItem().MutableGhost.FailedRate;

        // When the rate label is hidden, its text is not updated. In RefreshUI this check runs
        // before the label may be shown again.
        if (!Lbl_UpQuatailityNum.gameObject.active)
            return;

        if (failRate == 0)
        {
            if (num == 0)
            {
                Lbl_UpQuatailityNum.text = string.Empty;
            }
            else
            {
                Lbl_UpQuatailityNum.text = string.Format("{0:d}%", num / 100);
            }
        }
        else
        {
            Lbl_UpQuatailityNum.text = string.Format("{0:d}%", num / 100)
                + string.Format("{0:s}", failRate == 0 ? string.Empty :
                                         " +" + (failRate / 100).ToString() + "%");
        }        
    }

    /// <summary>
    /// Total quantity of matching materials found by the last InitCellData. RefreshUI and
    /// SendMsgToServer use it to choose the mode.
    /// </summary>
    int totleNum = 0;
    void InitCellData()
    {      
        CContainer bag = Client.Inventory.GetMainBag();
        CItem item = new CItem();
        // The chain runs from quality value to GhostQuality record id to that record's ItemID.
        int id = WDB_GhostQualityField.GetGhostTameQualityID(mTameQualityNum);
        int itemId = CDataMgr.GhostQuality.GetData<int>(id, WDB_GhostQualityField.ItemID);

        item.Init(itemId, mTameQuality, 0, string.Empty);

        totleNum = 0;
        for (int i = 0; i < bag.GetCapability(); i++)
        {
            CItem bagItme = bag.LookItem(i);
            if (null == bagItme)
                continue;

            // Items with function 505 and the same quality level as the ghost count as materials.
            // The first match is cloned for display, and quantities are summed across stacks, so
            // stacks of 3 and 4 give 7.
            if (bagItme.GetFunction() == 505 && bagItme.GetQuality() == mTameQuality)
            {
                if(totleNum == 0){
                    item = bagItme.Clone();
                }
                totleNum += bagItme.m_nQuantity;
            }
        }
        
        TameCell.DisPlayCell(false);
        TameCell.SetItem(item);
        TameCell.SetItemCountAdColor(totleNum);
        TameCell.SetItemBackSpriteColor();
    }

    /// <summary>
    /// type goes to the server as int_value. OnTameBtnClick passes 0.
    /// </summary>
    void SendMsgToServer(int type)
    {  
        if (totleNum != 0)
        {
            Lbl_UpQuataility.text = CDataMgr.GetText(EClientText.E_CT_7116);
            if (!Lbl_UpQuatailityNum.gameObject.active)
            {
                Lbl_UpQuatailityNum.gameObject.SetActive(true);
            }

            Client.DoTameUpQuality(0, false);

            PBInt pb = new PBInt();
            pb.int_value = type;
            Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_SOUL_TAME, pb);
            // The button stays disabled until the next RefreshUI.
            TameBtn.enable = false;
        }
        else
        {
            if (WDB_GhostQualityField.CanGhostTameUpByVip(mTameQualityNum, Client.VipMgr.Vip.Level))
            {
                Lbl_UpQuataility.text = CDataMgr.GetText(EClientText.E_CT_7006) + CDataMgr.GetText(EClientText.E_CT_7116) +
                      string.Format("[{0:s}]{1:s}{2:s}","00ff00"," 100%", "[-]");
                if (Lbl_UpQuatailityNum.gameObject.active)
                {
                    Lbl_UpQuatailityNum.gameObject.SetActive(false);
                }
                int cost = WDB_GhostQualityField.GetGhostTameQualityCost(mTameQualityNum);
                Client.DoTameUpQuality(cost, true);
                // Here nothing is sent until the player confirms. The send happens only in the OK
                // callback, and TameBtn stays enabled.
                MessageBox mb = new MessageBox();
                mb.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_7224), cost.ToString()), gameObject, () =>
                {
                    PBInt pb = new PBInt();
                    pb.int_value = type;
                    Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_SOUL_TAME, pb);
                }, null);

            }
            else
            {
                Lbl_UpQuataility.text = CDataMgr.GetText(EClientText.E_CT_7116);
                if (!Lbl_UpQuatailityNum.gameObject.active)
                {
                    Lbl_UpQuatailityNum.gameObject.SetActive(true);
                }

                Client.DoTameUpQuality(0, false);

                // With no materials and no VIP eligibility, only a centered tip naming the quality
                // is shown, and nothing is sent.
                Client.DoTishiCentre(0, CDataMgr.GetText(-25001)+" : "+WDB_GhostQualityField.GetGhostTameQualityName(mTameQualityNum), 1);
            }
      
        }           
    }

    /// <summary>
    /// The changed item is not read. Any item change rescans the bag, refreshes this panel and also
    /// refreshes the parent.
    /// </summary>
    void OnItemDataChanged(CItem item)
    {
        this.RefreshUI();
        if (null != m_ParentUI)
        {
            m_ParentUI.RefreshUI();
        }
    }

    void OnGhostFastTameStop()
    {

    }

    void OnTameBtnClick()
    {
        SendMsgToServer(0);
    }

    void OnTameRuleBtnClick()
    {
        RuleContro.gameObject.SetActive(true);
    }
    
    void clearUI()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Lbl_Red holds text 7100 from OnEnable. Showing the cost moves that text into Lbl_lb and
    /// clears Lbl_Red. Hiding the cost moves it back.
    /// </summary>
    void OnTameUpQuality(int num, bool bShow)
    {
        if (bShow)
        {
            // Saving only non-empty text keeps a second show call from overwriting the saved text
            // with the cleared value.
            if (Lbl_Red.text != string.Empty)
            {
                Lbl_lb.text = Lbl_Red.text;
            }

            Lbl_Red.text = string.Empty;
            TameUp.SetActive(true);
            Lbl_UpTame.text = num.ToString();
        }
        else
        {
            if (!string.IsNullOrEmpty(Lbl_lb.text))
            {
                Lbl_Red.text = Lbl_lb.text;
            }

            if (TameUp.active)
            {
                TameUp.SetActive(false);
            }
        }
    }
}
