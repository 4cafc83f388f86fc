/*
 * Shows the upgrade panel for one virtue and sends the upgrade and bless requests to the server.
 * SetData, or the wing manager's RefreshWingVirtueUI event, stores the virtue in mCurVirtue and
 * fills every label from level tables. The button handlers read mCurVirtue later, so SetData must
 * run before any button is pressed. The event is hooked only between OnEnable and OnDisable, so a
 * hidden panel ignores results. Results arrive through that event, which also shows a red tip for
 * a lost attempt and a green tip for a successful one.
 */
using UnityEngine;
using net_protocol;

public class UpgradeVirtueUIController : MonoBehaviour
{    
    public UILabel Lbl_WingName;
    public UILabel Lbl_VirtueName;
    public UILabel Lbl_Attr_01;
    public UILabel Lbl_Attr_02;

    public UILabel Lbl_SuccessNum;
    public UILabel Lbl_CostNum;
    public UILabel Lbl_MoneyCost;
    public UILabel Lbl_WingLightNum;
    public UILabel Lbl_UpgradeNum;
    public UILabel Lbl_Money;

    public UISprite VirtueSp;
    public UISlider Slider;

    public GameObject BlessBtn;
    public GameObject RedBtn;
    public GameObject BlueBtn;
    public GameObject TipParent;

    /// <summary>
    /// Set by RefreshData. Every request sends its ID, so it stays null until SetData or the
    /// refresh event has run.
    /// </summary>
    private St_Virtue mCurVirtue;
    
	void OnEnable ()
    {
        Client.WingMgr.RefreshWingVirtueUI += OnRefreshWingVirtueUI;
    }

    void OnDisable()
    {
        Client.WingMgr.RefreshWingVirtueUI -= OnRefreshWingVirtueUI;
    }

    private void OnRefreshWingVirtueUI(St_Virtue virtue, UpgreadeType type)
    {
        RefreshData(virtue);

        switch (type)
        {
            case UpgreadeType.None:
                break;
            case UpgreadeType.Lost:
                TextTip.Add("Prefab/UI/TextTip", TipParent, CDataMgr.GetText(EClientText.E_CT_7295), Color.red, new Vector3(0, 20, 0));
                break;
            case UpgreadeType.Success:
                TextTip.Add("Prefab/UI/TextTip", TipParent, CDataMgr.GetText(EClientText.E_CT_312), Color.green, new Vector3(0, 20, 0));
                break;
        }

        // The bless button is hidden first and shown again only when the 1.6 second effect on it
        // ends, so it can't be pressed during the effect. If bBless is false, the button stays
        // hidden.
        BlessBtn.SetActive(false);
        if (virtue.bBless)
        {
            LightEffect.PlayEffect(BlessBtn, 1.6f, delegate
                {
                    BlessBtn.SetActive(true);
                });
        }
    }

    public void SetData(St_Virtue virtue)
    {
        // Unlike the event path, this first fill shows the bless button at once, with no effect.
        BlessBtn.SetActive(virtue.bBless);
        RefreshData(virtue);
    }

    void RefreshData(St_Virtue virtue)
    {
        mCurVirtue = virtue;
        Lbl_WingName.text = WDB_VirtueLevel.GetVirtueLevelName(mCurVirtue.Level);
        // The name is wrapped in colour tags: nameColor ffffff gives [ffffff]Name[-].
        Lbl_VirtueName.text = string.Format("[{0:s}]{1:s}{2:s}", 
                                          mCurVirtue.nameColor, mCurVirtue.ViName, "[-]");
        Lbl_Attr_01.text = GetVirtueAttr(1);
        Lbl_Attr_02.text = GetVirtueAttr(2);

        Lbl_SuccessNum.text = GetSuccessStr();
        Lbl_CostNum.text = WDB_VirtueLevel.GetVirtueUpgradeLightCost(mCurVirtue.Level).ToString();

        int moneycost = WDB_VirtueLevel.GetVirtueUpgradeMoneyCost(mCurVirtue.Level);
        // Large costs are shortened with integer division. 250000 shows as 25w and 123456 as 12w,
        // while 99999 is shown in full.
        Lbl_MoneyCost.text = (moneycost >= 100000) ? (moneycost / 10000).ToString() + "w" : moneycost.ToString();

        Lbl_WingLightNum.text = Client.WingMgr.CurWing.GodFeatherNum.ToString();
        Lbl_UpgradeNum.text = CDataMgr.GetText(EClientText.E_CT_7296) 
            + Singleton<InnerLocalization>.Instance.Blank
            + mCurVirtue.GodPoint.ToString() + "/"
            + WDB_VirtueLevel.GetVirtueGodPointMaxValue(mCurVirtue.Level);

        // Same 100000 threshold and integer cut as the cost label, but with the localized unit
        // text.
        Lbl_Money.text = (Client.ClientRole.money >= 100000)? ((int)(Client.ClientRole.money / 10000)).ToString() + Singleton<InnerLocalization>.Instance.Unit : Client.ClientRole.money.ToString();

        VirtueSp.spriteName = WDB_VirtueLevel.GetUpgradeIconName(mCurVirtue.Level);
        VirtueSp.gameObject.transform.localScale = new Vector3(84, 84, 1);

        // The fill is GodPoint over the level maximum, so 30 of 120 gives 0.25.
        Slider.sliderValue = (float)mCurVirtue.GodPoint / (float)WDB_VirtueLevel.GetVirtueGodPointMaxValue(mCurVirtue.Level);;
    }

    /// <summary>
    /// Builds the text for attribute slot type (1 or 2 here) in three parts: the buff name from the
    /// MBuffers table, the base value in green, and a yellow wing bonus. It returns an empty string
    /// if that table is not loaded.
    /// </summary>
    string GetVirtueAttr(int type)
    {
        string result = string.Empty;
        WDBData wdb = CDataMgr.MBuffers;
        if (wdb != null)
        {
            int mbufid = WDB_WingVirtue.GetVirtueAttr(mCurVirtue.ID, 
                                                      Client.ClientRole.occupation, type);
            result = wdb.GetData<string>(mbufid, WDB_MBuffer.Name) + Singleton<InnerLocalization>.Instance.Blank;

            int attrNum = WDB_VirtueLevel.GetVirtueAttrNum(mCurVirtue.ID, mCurVirtue.Level, type);
            result += string.Format("[{0:s}]{1:s}{2:s}", "00ff00", "+" + attrNum.ToString(), "[-]");
            
            if (Client.WingMgr.CurWing.Level > 0)
            {
                // The wing bonus is a per-ten-thousand share of the base value, in integer math. A
                // base of 200 and a wing rate of 1500 give 300000 / 10000 = 30, shown as (+30). A
                // bonus that rounds down to 0 is not shown.
                int addNum = attrNum * WDB_WingWing.GetWingAttrNum(Client.WingMgr.CurWing.Level) / 10000;
                if (addNum > 0)
                {
                    result += string.Format("[{0:s}]{1:s}{2:s}", "ffff00", " (+" + addNum.ToString() + ")", "[-]");
                }
            }
        }

        return result;
    }

    /// <summary>
    /// The success percent is the base rate plus the remainder up to 100, scaled by how full
    /// GodPoint is. With base 0.3 and 50 of 100 points, floor(0.7 * 0.5 * 100) = 35, plus 30, gives
    /// 65. The table then maps that total to the text and colour shown.
    /// </summary>
    string GetSuccessStr()
    {
        float success = WDB_VirtueLevel.GetBassSuccessNum(mCurVirtue.Level);
        string result = string.Empty;

        float godperc = (1f - success) * mCurVirtue.GodPoint / WDB_VirtueLevel.GetVirtueGodPointMaxValue(mCurVirtue.Level);

        godperc = Mathf.Floor(godperc * 100);
        int total = Mathf.RoundToInt(godperc);
        total += (int)(success * 100);

        string value = string.Empty;
        string color = string.Empty;
        WDB_WingPercent.GetWingUpdatePercent(total, ref value, ref color);

        result = string.Format("[{0:s}]{1:s}{2:s}", color, value, "[-]");

        return result;
    }

    void OnDymondBtn()
    {
        int dymondcost = WDB_VirtueLevel.GetVirtueUpgradeDymondCost(mCurVirtue.Level);
        int moneycost = WDB_VirtueLevel.GetVirtueUpgradeDymondMoneyCost(mCurVirtue.Level);
        // The cut here divides by ten thousand and appends 0k, so 250000 shows as 250k.
        string value = (moneycost >= 100000) ? (moneycost / 10000 ).ToString() + "0k" : moneycost.ToString();

        MessageBox m = new MessageBox();
        // The request is sent only if the player confirms the box. mCurVirtue is read at confirm
        // time, not when the box opened.
        m.Show(string.Format(
                      CDataMgr.GetText(EClientText.E_CT_7282), dymondcost, value), gameObject, delegate
            {
                C2SUpgradeVirtue c2sUpgradeVirtue = new C2SUpgradeVirtue();
                c2sUpgradeVirtue.id = mCurVirtue.ID;
                c2sUpgradeVirtue.isUseDiamond = true;

                Client.NetWork.SendNetMessage<C2SUpgradeVirtue>(
                    NetOpcodes_C2SEnum.C2S_WING_UPGRADE_VIRTUE,
                    c2sUpgradeVirtue);
            }
            );
    }

    void OnUpgradeBtn()
    {
        // A plain upgrade is sent at once, with no confirmation and isUseDiamond false. The result
        // comes back through RefreshWingVirtueUI.
        C2SUpgradeVirtue c2sUpgradeVirtue = new C2SUpgradeVirtue();
        c2sUpgradeVirtue.id = mCurVirtue.ID;
        c2sUpgradeVirtue.isUseDiamond = false;

        Client.NetWork.SendNetMessage<C2SUpgradeVirtue>(
            NetOpcodes_C2SEnum.C2S_WING_UPGRADE_VIRTUE,
            c2sUpgradeVirtue);
    }

    void OnBlessBtn()
    {
        int cost = WDB_WingConfig.GetUpgradeVirtueRedCost();

        MessageBox m = new MessageBox();
        m.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_7283), cost), 
            gameObject, delegate {
                PBInt value = new PBInt();
                value.int_value = mCurVirtue.ID;

                Client.NetWork.SendNetMessage<PBInt>(
                    NetOpcodes_C2SEnum.C2S_WING_USE_BLESS, value);

                // Hidden right after sending so it can't be pressed twice. A later refresh with
                // bBless true brings it back.
                BlessBtn.SetActive(false);
            });
    }
}
