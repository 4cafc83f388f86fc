/*
 * Drives the magic ring screen, which has two views. The main ring shows nine small ring cells on
 * a circle, with the resonance bonus set by the lowest small ring level; the other view shows one
 * small ring with three elements. ChangeToSmallRing tweens the cells to the centre and then swaps
 * the left and right panels, and OnBackMainRing reverses this. SceneFlag records which view is
 * shown, so OnClose either leaves for the hall or goes back. Upgrade buttons send element upgrade
 * requests, and UpdateSmallRing applies the answer and writes the ring back into
 * MagicRingMgr.RingList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using net_protocol;

public class MagicRingUI : MonoBehaviour
{
    public GameObject SmallRingList;
    public GameObject ElementList;
    public GameObject PrefabSmallRing;
    public GameObject PrefabElement;
    public GameObject GemSplitUI;
    public GameObject MainRingLeft;
    public GameObject SmallRingLeft;
    public GameObject MainRingRight;
    public GameObject SmallRingRight;
    public UITexture RingTex;
    public UILabel AdUpdateBtn;
    public UILabel UpdateBtn;
    public GameObject PrefabLblUpdate;
    public float Radius_Big;
    public float Radius_Small;
    public UISprite BrightCircle;
    public UILabel helpTipsLbl;
    public UILabel helpTitleLbl;
    public GameObject helpTips;

    public UILabel Explain;
    public UILabel[] Attrs;
    public UISlider expBar;
    public UILabel expLbl;
    public UILabel SmallRingName;
    public UILabel SmallRingLevel;
    public UILabel[] ElemNames;
    public UILabel[] ElemLevels;
    public UILabel[] ElemAttrs;
    public UILabel FragmentInfo;

    /// <summary>
    /// Cells built by InitMainUI, indexed the same way as MagicRingMgr.RingList.
    /// </summary>
    SmallRingCell[] m_SmallRingArray;
    /// <summary>
    /// Circle positions saved before the cells tween to the centre; OnBackMainRing tweens the cells
    /// back to them.
    /// </summary>
    Vector3[] m_OldPositionArray;
    readonly int m_SmallRingNum = 9;
    readonly int m_ElementNum = 3;
    SmallRingElementCell[] m_ElementArray;
    /// <summary>
    /// State for the focused element of the shown small ring, filled by RefreshSmallRingUI and read
    /// by the upgrade handlers, RefreshExpLevel and RefreshFragment.
    /// </summary>
    int curExp;
    int nextExp;
    int costFrag;
    int haveFrag;
    int diamondCost;
    /// <summary>
    /// ID of the shown small ring; UpdateSmallRing uses curRing - 1 as its index in RingList.
    /// </summary>
    int curRing;
    int curElement;
    /// <summary>
    /// True while the main ring view is shown and false in the small ring view; OnClose branches on
    /// it.
    /// </summary>
    bool SceneFlag;
    static MessageBox.OnCheckBox oz;
    
    void Awake()
    {
        m_OldPositionArray = new Vector3[m_SmallRingNum];
        m_SmallRingArray = new SmallRingCell[m_SmallRingNum];
        m_ElementArray = new SmallRingElementCell[m_ElementNum];
        // Set before RefreshFragment or the split panel call MagicRingManager.GetItemID.
        // InitMainUI must run before RefreshMainRingUI, which fills the cells that InitMainUI
        // creates.
        MagicRingManager.SetItemID();

        // 初始化主大环
        InitMainUI();

        // 初始化小环
        InitSmallRingUI();

        // 根据从服务器中读取到的大环数据初始化界面
        RefreshMainRingUI();

        // Attached in Awake and detached in OnDestroy, so these handlers also run while the object
        // is inactive.
        Singleton<Client>.Instance.ChangeToSmallRing += new Client.OnChangeToSmallRing(HandleChangeToSmallRing);
        Singleton<Client>.Instance.RefreshMagicRing += new Client.OnRefreshMagicRing(RefreshMainRingUI);
        Singleton<Client>.Instance.UpdateSmallRing += new Client.OnUpdateSmallRing(UpdateSmallRing);
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.ChangeToSmallRing -= new Client.OnChangeToSmallRing(HandleChangeToSmallRing);
        Singleton<Client>.Instance.RefreshMagicRing -= new Client.OnRefreshMagicRing(RefreshMainRingUI);
        Singleton<Client>.Instance.UpdateSmallRing -= new Client.OnUpdateSmallRing(UpdateSmallRing);
    }

    void HandleChangeToSmallRing(PBRing ring)
    {
        // Labels are hidden during the 0.6 s move, and each cell's current spot is saved for the
        // way back.
        for (int i = 0; i < m_SmallRingNum; i++)
        {
            m_SmallRingArray[i].explain.enabled = false;
            Vector3 curpos = m_SmallRingArray[i].transform.localPosition;
            m_OldPositionArray[i] = curpos;
            TweenPosition tp = TweenPosition.Begin(m_SmallRingArray[i].gameObject, 0.6f, new Vector3(0.0f, 0.0f, 0.0f));
            tp.method = UITweener.Method.Acceler;
            tp.from = curpos;
        }
        StartCoroutine(ChangeToSmallRing(ring));
    }

    /// <summary>
    /// The 0.4 s wait is shorter than the 0.6 s tween, so the panels switch before the cells reach
    /// the centre.
    /// </summary>
    IEnumerator ChangeToSmallRing(PBRing ring)
    {
        // 延时0.4秒后关闭主大环，显示小环
        yield return new WaitForSeconds(0.4f);
        MainRingLeft.SetActive(false);
        SmallRingLeft.SetActive(true);
        MainRingRight.SetActive(false);
        SmallRingRight.SetActive(true);
        RefreshSmallRingUI(ring);
    }

    void InitMainUI()
    {
        //根据设计，第一环最顶上，所以从90度开始
        int tempAngle = 360 / m_SmallRingNum;
        // With nine cells the step is 40 degrees. x uses sine and y uses cosine, so cell 0 sits at
        // (0, Radius_Big) and cell 1 at about (0.64, 0.77) times the radius, going clockwise.
        for (int i = 0; i < m_SmallRingNum; i ++)
        {
            GameObject go = NGUITools.AddChild(SmallRingList, PrefabSmallRing);
            SmallRingCell cell = go.GetComponent<SmallRingCell>();
            m_SmallRingArray[i] = cell;
            Vector3 pos = new Vector3();
            pos.x = Radius_Big * Mathf.Sin(Mathf.Deg2Rad * tempAngle * i);
            pos.y = Radius_Big * Mathf.Cos(Mathf.Deg2Rad * tempAngle * i);
            pos.z = 0.0f;
            go.transform.localPosition = pos;
        }
    }

    void InitSmallRingUI()
    {
        for (int i = 0; i < m_ElementNum; i ++)
        {
            GameObject go = NGUITools.AddChild(ElementList, PrefabElement);
            SmallRingElementCell cell = go.GetComponent<SmallRingElementCell>();
            m_ElementArray[i] = cell;
            // Element cells stay hidden until RefreshSmallRingUI fills them and shows them.
            go.SetActive(false);
        }
    }

    void RefreshSmallRingUI(PBRing smallRing)
    {
        SceneFlag = false;

        // curRing must be set here before any upgrade request or UpdateSmallRing call uses it.
        curRing = smallRing.id;
        string iconPath = "Textures/UI/Icon/" + CDataMgr.Ring.GetData<string>(smallRing.id, WDB_Ring.Icon);
        RingTex.material = Singleton<TextureMgr>.Instance.GetMaterialPath(iconPath, RingTex);
        RingTex.depth = 100;

        // 小环名称
        SmallRingName.text = CDataMgr.Ring.GetData<string>(smallRing.id, WDB_Ring.Name);
        // 小环等级
        if (smallRing.level > 0)
        {
            SmallRingLevel.text = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14022), smallRing.level);
        }
        else
        {
            SmallRingLevel.text = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14001));
        }

        // Reads elemList[0] to elemList[2], so the ring must carry at least three elements.
        for (int i = 0; i < m_ElementNum; i ++)
        {
            m_ElementArray[i].SetData(smallRing.id, smallRing.elemList[i]);
            m_ElementArray[i].gameObject.SetActive(true);
            ElemNames[i].text = CDataMgr.Ring_Element.GetData<string>(smallRing.elemList[i].id, WDB_Ring_Element.Name);
            int level = smallRing.elemList[i].level;
            int buffID = CDataMgr.Ring_Element.GetData<int>(smallRing.elemList[i].id, WDB_Ring_Element.Effect_1);
            string name = CDataMgr.MBuffers.GetData<string>(buffID, WDB_MBuffer.Name);

            if (level > 0)
            {
                ElemLevels[i].text = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14022), level);
                // The Ring_Element row for a given level is the element ID plus the level. For
                // example, ID 300 at level 2 reads row 302.
                ElemAttrs[i].text = string.Format("{0:s}[6fff20]" + Singleton<InnerLocalization>.Instance.Blank + "+{1:d}[-]", name, CDataMgr.Ring_Element.GetData<int>(
                    smallRing.elemList[i].id + level, WDB_Ring_Element.Eff_1_1));
            }
            else
            {
                ElemLevels[i].text = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14001));
                ElemAttrs[i].text = name + Singleton<InnerLocalization>.Instance.Blank + "+?";
            }
            // 选中焦点数据
            if (smallRing.elemList[i].pos == 1)
            {
                // The element at pos 1 is the focused one. Its next-level row (id + level) gives
                // the diamond cost, the exp needed and the fragment cost shown for the upgrade
                // buttons.
                curElement = smallRing.elemList[i].id;
                int nextId = smallRing.elemList[i].id + smallRing.elemList[i].level;
                diamondCost = CDataMgr.Ring_Element.GetData<int>(nextId, WDB_Ring_Element.Xcost);
                AdUpdateBtn.text = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14010), diamondCost);
                // A level 0 element has no exp to show, so the bar and its label are hidden.
                if (smallRing.elemList[i].level > 0)
                {
                    expBar.gameObject.SetActive(true);
                    expLbl.gameObject.SetActive(true);
                    curExp = smallRing.elemList[i].curExp;
                    nextExp = CDataMgr.Ring_Element.GetData<int>(nextId, WDB_Ring_Element.Exp);
                    RefreshExpLevel();
                }
                else
                {
                    expBar.gameObject.SetActive(false);
                    expLbl.gameObject.SetActive(false);
                }
                UpdateBtn.text = CDataMgr.GetText((int)EClientText.E_CT_14009);
                costFrag = CDataMgr.Ring_Element.GetData<int>(nextId, WDB_Ring_Element.Use);
                RefreshFragment();
            }
            Animation anim = m_ElementArray[i].GetComponent<Animation>();

            // Each position plays its own rotation clip; a pos outside 1 to 3 plays nothing.
            switch (m_ElementArray[i].m_Element.pos)
            {
                case 1:
                    anim.Play("RotateObject_2");
                    break;
                case 2:
                    anim.Play("RotateObject_1");
                    break;
                case 3:
                    anim.Play("RotateObject_3");
                    break;
            }
        }
        // The glow is hidden and shown again 0.3 s later by ResetBrightCricle, started by name.
        BrightCircle.enabled = false;
        StartCoroutine("ResetBrightCricle");
    }

    IEnumerator ResetBrightCricle()
    {
        yield return new WaitForSeconds(0.3f);
        BrightCircle.enabled = true;
    }

    void RefreshMainRingUI()
    {
        SceneFlag = true;
        // The main ring uses row 0 of the Ring table for its image.
        string iconPath = "Textures/UI/Icon/" + CDataMgr.Ring.GetData<string>(0, WDB_Ring.Icon);
        RingTex.material = Singleton<TextureMgr>.Instance.GetMaterialPath(iconPath, RingTex);
        RingTex.depth = 100;
        int count = Client.MagicRingMgr.RingList.Count;
        // Only as many cells are filled as RingList has entries, so the list must not hold more
        // than nine rings.
        if (count > 0)
        {
            // The lowest small ring level decides the resonance tier.
            int minLevel = Client.MagicRingMgr.RingList[0].level;
            for (int i = 0; i < count; i++)
            {
                m_SmallRingArray[i].SetData(Client.MagicRingMgr.RingList[i]);
                if (Client.MagicRingMgr.RingList[i].level < minLevel)
                {
                    minLevel = Client.MagicRingMgr.RingList[i].level;
                }
            }
            //计算大环加成
            int resRecords = CDataMgr.Ring_Resonate.GetRecordCount();
            // Tiers are scanned from the last record down, and the first one whose required level
            // is not above minLevel is active. With tier levels 5, 10 and 15 and a minLevel of 12,
            // tier 15 is skipped, tier 10's effects are shown, and Explain names the level 15 tier
            // as the next goal.
            for (int i = resRecords - 1; i >= 0; i--)
            {
                int level = CDataMgr.Ring_Resonate.GetDataByNumber<int>(i, WDB_Resonate.Level);
                if (minLevel < level)
                {
                    // If minLevel is below even the first tier, tier 0's effects are shown with a
                    // different colour tag and Explain names its requirement. Because i is 0, the
                    // continue then ends the loop.
                    if (i == 0)
                    {
                        int tempLevel = CDataMgr.Ring_Resonate.GetDataByNumber<int>(i, WDB_Resonate.Level);
                        string title = CDataMgr.Ring_Resonate.GetDataByNumber<string>(i, WDB_Resonate.Name);
                        Explain.text = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14004), tempLevel, title);

                        int num = Attrs.Length;
                        for (int j = 0; j < num; j++)
                        {
                            int buffId = CDataMgr.Ring_Resonate.GetDataByNumber<int>(i, WDB_Resonate.Effect[j]);
                            // A buff ID of -1 marks an empty effect slot and blanks that label.
                            if (buffId != -1)
                            {
                                string name = CDataMgr.MBuffers.GetData<string>(buffId, WDB_MBuffer.Name);
                                Attrs[j].text = string.Format("[686868]{0:s} +{1:d}[-]", name, CDataMgr.Ring_Resonate.GetDataByNumber<int>(i, WDB_Resonate.Eff[j]));
                            }
                            else
                            {
                                Attrs[j].text = string.Empty;
                            }

                        }
                    }
                    continue;
                }
                int numb = Attrs.Length;
                for (int j = 0; j < numb; j++)
                {
                    int buffId = CDataMgr.Ring_Resonate.GetDataByNumber<int>(i, WDB_Resonate.Effect[j]);
                    if (buffId != -1)
                    {
                        string name = CDataMgr.MBuffers.GetData<string>(buffId, WDB_MBuffer.Name);
                        Attrs[j].text = string.Format("[e3bf8f]{0:s} +{1:d}[-]", name, CDataMgr.Ring_Resonate.GetDataByNumber<int>(i, WDB_Resonate.Eff[j]));
                    }
                    else
                    {
                        Attrs[j].text = string.Empty;
                    }
                }
                // Below the top tier, Explain points at the next tier; at the top tier it only
                // shows the current tier's name.
                if (i != resRecords - 1)
                {
                    int tempLevel = CDataMgr.Ring_Resonate.GetDataByNumber<int>(i + 1, WDB_Resonate.Level);
                    string title = CDataMgr.Ring_Resonate.GetDataByNumber<string>(i + 1, WDB_Resonate.Name);
                    Explain.text = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14004), tempLevel, title);
                }
                else
                {
                    Explain.text = CDataMgr.Ring_Resonate.GetDataByNumber<string>(i, WDB_Resonate.Name);
                }

                break;
            }
        }
    }

    void RefreshExpLevel()
    {
        // For example, 30 of 120 exp gives a slider value of 0.25; the float cast keeps integer
        // division from truncating it to 0.
        expBar.sliderValue = (float)curExp / nextExp;
        expLbl.text = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14007), curExp, nextExp);
    }

    void UpdateSmallRing(PBRing ring, bool isCrt, int exp)
    {
        // A different pos on the first element means the elements rotated, so the whole view is
        // rebuilt. Otherwise the same element gained exp, and only the bar, the fragment count and
        // the floating label update. The ring is written back either way, so the next call
        // compares against it.
        if (ring.elemList[0].pos != Client.MagicRingMgr.RingList[curRing - 1].elemList[0].pos)
        {
            RefreshSmallRingUI(ring);
        }
        else
        {
            curExp += exp;
            RefreshExpLevel();
            RefreshFragment();
            CreateLbl(isCrt, exp);
        }
        Client.MagicRingMgr.RingList[curRing - 1] = ring;
    }

    void OnAcquire()
    {
        GemSplitUI.SetActive(true);
    }

    void OnBackMainRing()
    {
        // 小环消失，出现主大环
        MainRingLeft.SetActive(true);
        SmallRingLeft.SetActive(false);
        MainRingRight.SetActive(true);
        SmallRingRight.SetActive(false);
        for (int i = 0; i < m_SmallRingNum; i ++)
        {
            TweenPosition tp = TweenPosition.Begin(m_SmallRingArray[i].gameObject, 0.6f, m_OldPositionArray[i]);
            tp.method = UITweener.Method.Acceler;
            tp.from = new Vector3(0.0f, 0.0f, 0.0f);
        }
        StartCoroutine("ResetLabel");
        RefreshMainRingUI();
    }

    IEnumerator ResetLabel()
    {
        // Labels come back after 0.4 s, before the 0.6 s return tween ends.
        yield return new WaitForSeconds(0.4f);
        for (int i = 0; i < m_SmallRingNum; i++)
        {
            m_SmallRingArray[i].explain.enabled = true;
        }
    }
    void OnAdUpdate()
    {
        // While OpenMessageBox is set, a confirmation box opens. Its text depends on whether
        // BlueDiamond covers diamondCost, covers only part of it, or is zero. When MessageBox
        // calls the last callback, it clears the flag, so later presses take the direct path.
        if (Client.MagicRingMgr.OpenMessageBox)
        {
            string msg;
            if (Client.BlueDiamond >= diamondCost)
            {
                msg = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14019), diamondCost);
            }
            else if (Client.BlueDiamond > 0)
            {
                int diff = diamondCost - Client.BlueDiamond;
                msg = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14036), Client.BlueDiamond, diff);
            }
            else
            {
                msg = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14037), diamondCost);
            }
            MessageBox msgBox = new MessageBox();
            msgBox.Show(msg, gameObject, delegate
            {
                CClientSendMessage.SendRingElementUpgrade(curRing, curElement, true);
            }
            , null
            , true, delegate { Client.MagicRingMgr.OpenMessageBox = false; }, 0
            );
        }
        else
        {
            // On the direct path, the button's collider is disabled for 0.5 s so repeated clicks
            // send no extra requests.
            AdUpdateBtn.transform.parent.gameObject.collider.enabled = false;
            CClientSendMessage.SendRingElementUpgrade(curRing, curElement, true);
            StartCoroutine(ResetBtn(AdUpdateBtn.transform.parent.gameObject));
        }
    }

    void OnUpdate()
    {
        // Same 0.5 s button lock as the direct path of OnAdUpdate; the request flag is false here,
        // where OnAdUpdate sends true.
        UpdateBtn.transform.parent.gameObject.collider.enabled = false;
        CClientSendMessage.SendRingElementUpgrade(curRing, curElement, false);
        StartCoroutine(ResetBtn(UpdateBtn.transform.parent.gameObject));
    }

    IEnumerator ResetBtn(GameObject go)
    {
        yield return new WaitForSeconds(0.5f);
        go.collider.enabled = true;
    }

    void CreateLbl(bool isCrt, int num)
    {
        // The floating label starts 220 units right inside expBar's parent, and Crystallbl moves
        // it 70 units up. Scale is set after parenting so that it applies locally.
        Vector3 point = new Vector3(220.0f, 0.0f, -1f);

        GameObject go = Instantiate(PrefabLblUpdate, point, Quaternion.identity) as GameObject;
        Transform transf = go.transform;
        transf.parent = expBar.transform.parent;
        transf.localPosition = point;
        transf.localScale = new Vector3(20, 20, 20);

        Crystallbl crystalLbl = go.GetComponent<Crystallbl>();
        Vector3 pos = new Vector3(point.x, point.y, point.z);
        Vector3 targetPos2 = new Vector3(pos.x, pos.y + 70.0f, pos.z);
        crystalLbl.Init(pos, targetPos2);

        UILabel lbl = go.GetComponent<UILabel>();
        // Critical gains use a separate text.
        lbl.text = isCrt ? string.Format(CDataMgr.GetText((int)EClientText.E_CT_14021), num) : string.Format(CDataMgr.GetText((int)EClientText.E_CT_14020), num);
    }

    void RefreshFragment()
    {
        // Fragments are the summed quantity of main-bag items whose function code is 527. Enough
        // to cover costFrag selects one colour tag, and too few selects the other.
        int curFragment = 0;
        CContainer mainBag = Client.Inventory.GetMainBag();
        for (int i = 0; i < mainBag.GetCapability(); i++)
        {
            CItem item = mainBag.LookItem(i);
            if (item == null) { continue; }
            if (item.GetFunction() == 527)
            {
                curFragment += item.m_nQuantity;
            }
        }
        string color = string.Empty;
        if (curFragment >= costFrag)
        {
            color = string.Format("[6fff20]{0:d}[-]", curFragment);
        }
        else
        {
            color = string.Format("[ff0000]{0:d}[-]", curFragment);
        }
        string fragName = CDataMgr.Item.GetData<string>(MagicRingManager.GetItemID(), CItemTableField.ItemName);
        FragmentInfo.text = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14032), fragName, costFrag.ToString(), color);
    }

    void OnTipsLbl()
    {
        helpTipsLbl.text = CDataMgr.GetText(14029);
        helpTitleLbl.text = CDataMgr.GetText((int)EClientText.E_CT_7297);
    }

    void OnClickTips()
    {
        helpTips.SetActive(false);
    }

    void OnClose()
    {
        // In the main ring view this leaves for the hall and frees unused assets; in the small
        // ring view it only returns to the main ring.
        if (SceneFlag)
        {
            Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
            Resources.UnloadUnusedAssets();
        }
        else
        {
            OnBackMainRing();
        }
    }
}
