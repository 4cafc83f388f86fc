/*
 * Runs the wing light map: it draws a marker for each non-idle light, lets the player collect one,
 * and replays a reveal when the map is refreshed. On first use, RefreshUI builds mLightList from
 * the wing manager's light list. After that it updates the existing markers by LightId, then
 * refills the counters and resource labels. A click on a marker goes through OnMapLightCallBack to
 * a collect request. The server answers through the SelectWingLight and RefreshWingLight events
 * and through day-count updates, which are hooked only while the panel is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public class WingLightUIController : MonoBehaviour
{
    public UITexture MapBack;
    public GameObject ParentGo;
    public GameObject TrebleGo;

    public GameObject EffectParent;
    public Transform TargetPos;
    public UILabel Lbl_Light;
    public UILabel Lbl_Money;
    public UILabel Lbl_Dymond;
    public UILabel Lbl_Cost;
    public UILabel Lbl_TimeNum;
    public UILabel Lbl_Tishi;
    /// <summary>
    /// Speed passed to the flying effect that carries a collected light to TargetPos.
    /// </summary>
    public float speed;

    public UISelectButton RefreshBtn;

    /// <summary>
    /// Filled by CreateMapVirtueList. Once it holds markers, RefreshUI only updates them by LightId
    /// and creates no new ones.
    /// </summary>
    private List<WingMapVirtue> mLightList = new List<WingMapVirtue>();

    void OnDestroy()
    {
        if (MapBack != null && MapBack.material != null && MapBack.material.mainTexture != null)
        {
            // Clearing mainTexture drops the background loaded in Start from the material when the
            // panel is destroyed.
            MapBack.material.mainTexture = null;
            MapBack = null;
        }

        if (mLightList != null)
        {
            mLightList.Clear();
            mLightList = null;
        }
    }

    void Start()
    {
        MapBack.material.mainTexture =  Singleton<Client>.Instance.BundleManager.SyncLoadTex("UITexture/WingTex/wing_heaven.jpg", false);
    }

    void OnEnable()
    {
        Singleton<Client>.Instance.DayCountUpdate += OnUpdateTimes;
        Client.WingMgr.SelectWingLight += OnSelectWingLight;
        Client.WingMgr.RefreshWingLight += OnRefreshWingLight;
        // Removes any flying effects left over from before the panel was hidden.
        NGUITools.RemoveChildImmediate(EffectParent.transform);
        RefreshUI();
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.DayCountUpdate -= OnUpdateTimes;
        Client.WingMgr.SelectWingLight -= OnSelectWingLight;
        Client.WingMgr.RefreshWingLight -= OnRefreshWingLight;
    }

    void OnUpdateTimes(DayCountEnum daycount)
    {
        // Each day-count kind updates only its own counter. The remaining-times label is hidden
        // when it reaches zero.
        if (daycount == DayCountEnum.WING_LIGHT_LESS_TIME)
        {
            Client.WingMgr.CurWingLight.SelectTimes = Client.QueryDayCountByType(DayCountEnum.WING_LIGHT_LESS_TIME);
            Lbl_TimeNum.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7298), Client.WingMgr.CurWingLight.SelectTimes);
            Lbl_TimeNum.gameObject.SetActive(Client.WingMgr.CurWingLight.SelectTimes > 0);
        }
        if (daycount == DayCountEnum.WING_LIGHT_ALREADY_BUY_TIME)
        {
            Client.WingMgr.CurWingLight.BuyTimes = Client.QueryDayCountByType(DayCountEnum.WING_LIGHT_ALREADY_BUY_TIME);
        }
    }

    void CreateMapVirtueList(List<St_WingMapLight> list)
    {
        if (list == null)
            return;

        mLightList.Clear();
        for (int i = 0; i < list.Count; ++i)
        {
            St_WingMapLight element = list[i];
            // Idle lights get no marker at all. Lights in any other state get a marker, shown only
            // when the light is Active.
            if (element.State == WingMapLightState.Idle)
                continue;

            GameObject _cellPrefab = (GameObject)Resources.Load("Prefab/UI/Wing/WingMapVirtue");
            GameObject go = NGUITools.AddChild(ParentGo, _cellPrefab);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = element.Pos;

            WingMapVirtue wmv = go.GetComponent<WingMapVirtue>();
            if (wmv != null)
            {
                wmv.SetData(element, OnMapLightCallBack);
            }

            go.SetActive(element.State == WingMapLightState.Active);

            mLightList.Add(wmv);
        }
    }

    private void OnMapLightCallBack(St_WingMapLight light)
    {
        // With no free collects left, a paid collect is offered whose cost depends on BuyTimes,
        // the number already bought. If the table returns -1, a notice is shown and no request is
        // sent.
        if (Client.WingMgr.CurWingLight.SelectTimes <= 0)
        {
            MessageBox m = new MessageBox();
            int buyTimes = Client.WingMgr.CurWingLight.BuyTimes;
            int cost = WDB_WingTimeCost.GetRedDymondCost(buyTimes);
            if (cost == -1)
            {
                Client.DoTishiCentre(0, CDataMgr.GetText(-10018), 1);
                return;
            }

            m.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_7287), cost), gameObject, delegate
            {
                SendMsgToSelectLight(light.LightId);
            });
        }
        else
        {
            SendMsgToSelectLight(light.LightId);
        }
    }

    void SendMsgToSelectLight(int lightId)
    {
        PBInt value = new PBInt();
        value.int_value = lightId;

        Client.NetWork.SendNetMessage<PBInt>(
            NetOpcodes_C2SEnum.C2S_WING_COLLECT_GOD_LIGHT, value);
    }

    private void OnSelectWingLight(St_WingMapLight light, int addNum)
    {
        foreach (WingMapVirtue element in mLightList)
        {
            // The tip and the flying effect play only if the collected light has a marker. The
            // labels below are refreshed either way.
            if (element.CurLight.LightId == light.LightId)
            {
                TextTip.Add("Prefab/UI/TextTip", TargetPos.gameObject, "+" + addNum, Color.green, new Vector3(0, 10, 0), 24);

                // 播放粒子效果。
                PlaySelectEffect(light);

                break;
            }
        }

        RefreshUI();

        // TrebleGo and the hint follow bTreble, the same as the RefreshUI call just above set
        // them.
        Lbl_Tishi.gameObject.SetActive(false);
        TrebleGo.SetActive(false);
        if (Client.WingMgr.CurWingLight.bTreble)
        {
            TrebleGo.SetActive(true);
            Lbl_Tishi.gameObject.SetActive(true);
        }
    }

    void PlaySelectEffect(St_WingMapLight light)
    {
        GameObject _cellPrefab = (GameObject)Resources.Load("Prefab/UI/Wing/WingMapVirtue");
        // A separate marker under EffectParent flies from the light's position to TargetPos, and
        // the marker on the map stays in place.
        GameObject go = NGUITools.AddChild(EffectParent, _cellPrefab);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = light.Pos;

        WingMapVirtue wmv = go.GetComponent<WingMapVirtue>();
        if (wmv != null)
        {
            wmv.SetData(light, null);
            wmv.PalyMoveEffect(light.Pos, TargetPos.localPosition, speed);
        }
    }

    private void RefreshUI()
    {
        // The first call builds the markers. Later calls match each marker to the light with the
        // same LightId, refresh it, and show it only when that light is Active.
        if (mLightList.Count <= 0)
        {
            CreateMapVirtueList(Client.WingMgr.CurWingLight.WingLightList);
        }
        else
        {
            for (int i = 0; i < mLightList.Count; i++)
            {
                WingMapVirtue element = mLightList[i];
                foreach (St_WingMapLight kv in Client.WingMgr.CurWingLight.WingLightList)
                {
                    if (kv.LightId == element.CurLight.LightId)
                    {
                        element.RefreshData(kv);
                        element.gameObject.SetActive(kv.State == WingMapLightState.Active);
                    }
                }
            }
        }

        // Re-enables the refresh button that OnRefreshWingLight turned off.
        RefreshBtn.enable = true;

        TrebleGo.SetActive(Client.WingMgr.CurWingLight.bTreble);
        Lbl_Tishi.gameObject.SetActive(Client.WingMgr.CurWingLight.bTreble);

        Lbl_Light.text = Client.WingMgr.CurWing.GodFeatherNum.ToString();
        Lbl_Money.text = Client.ClientRole.money >= 100000 ? 
            ((int)(Client.ClientRole.money / 10000)).ToString() + "w":
            Client.ClientRole.money.ToString();

        Lbl_Dymond.text = Client.RedDiamond.ToString();
        Lbl_Cost.text = string.Format("[{0:s}]{1:s}{2:s}",
            "fff8e7",
            WDB_WingConfig.GetRefreshLightCost().ToString(),
            "[-]");

        // The select and buy counts are read again from the day counts on every refresh. This
        // overwrites the values in the shared wing light state.
        Client.WingMgr.CurWingLight.SelectTimes = Client.QueryDayCountByType(DayCountEnum.WING_LIGHT_LESS_TIME);
        Lbl_TimeNum.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7298), Client.WingMgr.CurWingLight.SelectTimes);
        Lbl_TimeNum.gameObject.SetActive(Client.WingMgr.CurWingLight.SelectTimes > 0);
        Client.WingMgr.CurWingLight.BuyTimes = Client.QueryDayCountByType(DayCountEnum.WING_LIGHT_ALREADY_BUY_TIME);
    }

    void OnRefreshBtn()
    {
        // The server's reply arrives as the RefreshWingLight event.
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WING_REFRESH_HEAVEN);
    }

    /// <summary>
    /// Replays the reveal on every marker except visible Big lights. The final RefreshUI runs when
    /// the last effect callback brings the counter to 0, or at once if no marker is animated.
    /// </summary>
    private void OnRefreshWingLight()
    {
        RefreshBtn.enable = false;
        // Counter shared by all effect callbacks. With 5 markers, 2 of them visible Big ones, it
        // starts at 5 and drops to 3 in the loop. The third callback to finish brings it to 0 and
        // calls RefreshUI.
        int _lightCount = mLightList.Count;

        for (int i = 0; i < mLightList.Count; i++)
        {
            WingMapVirtue element = mLightList[i];
            if (element.gameObject.activeSelf
                && element.CurLight.Type == WingMapLightType.Big)
            {
                _lightCount--;
                continue;
            }

            element.gameObject.SetActive(true);

            // 先关闭图标。
            UISprite lsp = element.gameObject.GetComponentInChildren<UISprite>();
            if (lsp != null)
            {
                // The icon stays hidden until its effect finishes.
                lsp.enabled = false;
            }

            LightEffect.PlayEffect(element.gameObject, 1.6f, delegate
            {
                lsp.enabled = true;
                _lightCount--;
                if (_lightCount == 0)
                {
                    RefreshUI();
                }
            });
        }

        if (_lightCount == 0)
        {
            RefreshUI();
        }
    }

    void OnRuleBtn()
    {
        // Opens the rule panel, then fills it with the wing rule text from entry 1, field 1 of the
        // WingIntroduce table.
        Client.DoUINodeShow("RuleUI", true);

        string value = CDataMgr.WingIntroduce.GetData<string>(1, 1);
        Client.DoOpenGiftInfo(GiftInfoTypes.WingRule, value);
    }
}
