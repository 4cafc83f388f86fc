/*
 * Drives the mine panel of one GvG resource point: it lays out a MineCell per configured hole,
 * sends ore-click and ore-refresh requests, and redraws cells from the hole lists the server
 * returns. Server data arrives through three Client events hooked in OnEnable. The GetMineData
 * reply builds the cells and fills them, while later replies redraw either all holes or just the
 * clicked one. A click locks the refresh buttons and hides that cell until RefreshHole, run after
 * the mining effect, puts them back; a board refresh locks every cell until the shake animation
 * ends. CurMineId must be set before data arrives, since replies for another mine are dropped.
 */
using System;
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

public class GvgMineUI : MonoBehaviour
{
    public UITexture BackGroud;
    public GameObject MineParent;
    public UISelectButton RefreshBtn;
    public UISelectButton RefreshExBtn;
    public GameObject RefreshHg;
    public UILabel Lbl_Money;
    public UILabel Lbl_Dymond;
    public UILabel Lbl_Tishi;
    /// <summary>
    /// Id of the mine this panel shows. It is sent as buId in the click and refresh requests, and
    /// RefreshUI discards any S2CHoleList whose buId differs.
    /// </summary>
    public int CurMineId = 0;

    /// <summary>
    /// Last hole list accepted by RefreshUI; it is set to null when the panel is disabled.
    /// </summary>
    private S2CHoleList mMineData = new S2CHoleList();
    /// <summary>
    /// Cells built by CreateUI, searched by HoleId to match server holes. They are destroyed and
    /// the list released in OnDisable, then a new list is made in OnEnable.
    /// </summary>
    private List<MineCell> mMineList = new List<MineCell>();

    void OnEnable()
    {
        if (mMineList == null)
            mMineList = new List<MineCell>();

        AddBackGround();

        // The paid refresh group is shown only when the VIP check allows it. LockUI reads this
        // same flag to decide whether to touch RefreshExBtn.
        RefreshHg.SetActive(Client.VipMgr.CanStone());

        // Handlers are added on enable and removed on disable, so the panel reacts to server data
        // only while it is active.
        Client.Instance.GetMineData += OnGetMineData;
        Client.Instance.MineClickData += OnMineClickData;
        Client.Instance.RefreshMineData += OnRefreshMineData;
    }

    void OnDisable()
    {
        Client.Instance.GetMineData -= OnGetMineData;
        Client.Instance.MineClickData -= OnMineClickData;
        Client.Instance.RefreshMineData -= OnRefreshMineData;

        if (mMineData != null)
            mMineData = null;

        if (mMineList != null)
        {
            // Cells are destroyed here so that the next OnGetMineData can rebuild them from
            // scratch through CreateUI.
            foreach (MineCell m in mMineList)
            {
                if (m != null)
                    Destroy(m.gameObject);
            }
            mMineList.Clear();
            mMineList = null;
        }

        DelBackGround();
    }

    void AddBackGround()
    {
        // A new material is created on each enable; DelBackGround detaches it again on disable.
        Shader shader = Shader.Find("Unlit/Transparent Colored");
        Material material = new Material(shader);
        BackGroud.material = material;
        BackGroud.material.mainTexture = Client.Instance.BundleManager.SyncLoadTex("UITexture/GVG/ledge_back.jpg", false);
        BackGroud.depth = 0;
    }

    void DelBackGround()
    {
        if (BackGroud != null && BackGroud.material != null)
        {
            BackGroud.material = null;
        }
    }

    public void CreateUI()
    {
        // Cost labels: SCost for the normal refresh, VipSCost for the paid one only when its label
        // is active, and StoneCost formatted into the hint text.
        if (CDataMgr.GvGConfig != null)
        {
            Lbl_Money.text = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.SCost).ToString();
            if (Lbl_Dymond.gameObject.active)
            {
                Lbl_Dymond.text = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.VipSCost).ToString();
            }

            int cost = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.StoneCost);
            Lbl_Tishi.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7345), cost);
        }

        if (CDataMgr.GvgStone != null && CDataMgr.GvgStonePlace != null)
        {
            // Each GvgStonePlace row becomes one cell. StonePos holds an "x,y" pair, so "120,-40"
            // places the cell at local (120, -40, 0). The row's column 0 value is handed to the
            // cell's SetData.
            for (int i = 0; i < CDataMgr.GvgStonePlace.GetRecordCount(); i++)
            {
                WDBSheetLine line = CDataMgr.GvgStonePlace.GetDataByNumber(i);
                if (line != null)
                {
                    string[] pos = line.GetData<string>(WDB_GvgStonePlace.StonePos).Split(',');
                    Vector3 pos_v3 = new Vector3(int.Parse(pos[0]), int.Parse(pos[1]), 0);

                    GameObject mineobj = (GameObject)Resources.Load("Prefab/UI/GvG/GvgRes/MineCell", typeof(GameObject));
                    if (mineobj != null)
                    {
                        GameObject newmine = NGUITools.AddChild(MineParent, mineobj);
                        newmine.transform.localScale = Vector3.one;
                        newmine.transform.localPosition = pos_v3;
                        MineCell mcell = newmine.GetComponent<MineCell>();
                        if (mcell != null)
                        {
                            // Hole ids of 0 or less are ignored, and a click is refused with a tip
                            // when stamina is below StoneCost. Otherwise the buttons are disabled
                            // and this cell is hidden before C2SOreClick goes out, so the cell
                            // cannot be clicked again until RefreshHole unlocks it.
                            mcell.SetData(line.GetData<int>(0), delegate(int holeid, Vector3 scale)
                            {
                                if (holeid <= 0)
                                    return;

                                if (Client.ClientRole.stamina < CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.StoneCost))
                                {
                                    Client.DoTishiCentre(0, CDataMgr.GetText(-25200), 1);
                                    return;
                                }

                                LockUI(false, holeid);
                                C2SOreClick message = new C2SOreClick();
                                message.buId = CurMineId;
                                message.holeId = holeid;
                                Client.NetWork.SendNetMessage<C2SOreClick>(NetOpcodes_C2SEnum.C2S_ORE_CLICK, message);
                            });

                            mMineList.Add(mcell);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Locks or unlocks the refresh buttons and the one cell with this hole id. Unlocking reshows
    /// the cell only if it still holds a stone (StoneId &gt; 0), so an emptied hole stays hidden.
    /// </summary>
    void LockUI(bool bActive, int holeId)
    {
        RefreshBtn.enable = bActive;
        if (RefreshHg.active)
        {
            RefreshExBtn.enable = bActive;
        }

        foreach (MineCell m in mMineList)
        {
            if (m.HoleId == holeId)
            {
                if (!bActive)
                {
                    m.SetActive(false);
                }
                else if (m.StoneId > 0)
                {
                    m.SetActive(true);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Same as the overload above but applied to every cell; used around a full board refresh.
    /// </summary>
    void LockUI(bool bActive)
    {
        RefreshBtn.enable = bActive;
        if (RefreshHg.active)
        {
            RefreshExBtn.enable = bActive;
        }

        foreach (MineCell m in mMineList)
        {
            if (!bActive)
            {
                m.SetActive(false);
            }
            else if (m.StoneId > 0)
            {
                m.SetActive(true);
            }
        }
    }

    /// <summary>
    /// First reply after entering: the cells are built, then all holes are filled by passing -1.
    /// </summary>
    void OnGetMineData(S2CHoleList data)
    {
        CreateUI();
        RefreshUI(data, -1);
    }

    /// <summary>
    /// Reply to a click: data.holeId names the mined hole, which selects the effect path in
    /// RefreshUI.
    /// </summary>
    void OnMineClickData(S2CHoleList data)
    {
        RefreshUI(data, data.holeId);
    }
    
    void OnRefreshMineData(S2CHoleList data)
    {
        RefreshUI(data, -1);
    }

    //holeId为-1时全部刷新
    public void RefreshUI(S2CHoleList data, int holeId)
    {
        if (data == null)
            return;

        // Replies whose buId is not CurMineId are dropped without touching the cells.
        if (data.buId != CurMineId)
        {
            Debug.Log("Data Error!!!");
            return;
        }
        mMineData = data;

        // A holeId that matches a cell selects the effect path. -1, or any id with no cell, falls
        // through to a full redraw.
        if (ContainHole(holeId))
        { 
            //Special Handle
            foreach (PBHole h in data.holes)
            {
                if (h.holeId == holeId)
                {
                    foreach (MineCell m in mMineList)
                    {
                        if (m.HoleId == holeId)
                        {
                            // The effect is placed relative to the cell's current scale. Its
                            // callback calls RefreshHole with the hole list it receives and then
                            // refreshes king prestige, so the cell changes only after the
                            // animation.
                            MineEffect.PlayEffect(m.StoneId, data, null, m.gameObject, new Vector3(-55.0f, m.Scale.y / 2 + 40, m.Scale.z), EffectType.Mine, false, 
                                                    delegate(int idx, S2CHoleList pbmsg, S2CLandList data1)
                                                    {
                                                        RefreshHole(pbmsg); GVGSystemManager.DoRefreshKingPrestige();
                                                    }
                                                 );
                            break;
                        }
                    }
                    break;
                }
            }
        }
        else
        { 
            //Normal Handle
            for (int i = 0; i < mMineData.holes.Count; i++)
            {
                foreach (MineCell m in mMineList)
                {
                    if (m.HoleId == mMineData.holes[i].holeId)
                    {
                        if (mMineData.holes[i].stoneId <= 0)
                        {
                            m.RefreshData(mMineData.holes[i].stoneId, Vector3.one, string.Empty);
                        }
                        else
                        {
                            string[] temp = CDataMgr.GvgStone.GetData<string>(mMineData.holes[i].stoneId, "StoneScale").Split(',');
                            Vector3 scale = new Vector3(int.Parse(temp[0]), int.Parse(temp[1]), 1);
                            string path = CDataMgr.GvgStone.GetData<string>(mMineData.holes[i].stoneId, "StonePhoto");
                            m.RefreshData(mMineData.holes[i].stoneId, scale, path);
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows reward tips for the mined hole, then loads its new stone and unlocks it. The tips read
    /// m.StoneId before RefreshData runs, so they describe the stone that was just mined.
    /// </summary>
    void RefreshHole(S2CHoleList pbmsg)
    {
        foreach (MineCell m in mMineList)
        {
            if (m.HoleId == pbmsg.holeId)
            {
                // When capture == 1, an extra amount is appended to each tip. It is the stone
                // value scaled by Profit1 or Profit2 in units of 1/10000 and rounded up: a
                // StoneValue of 200 with Profit1 1500 gives ceil(200 * 1500 / 10000) = 30.
                bool ret = pbmsg.capture == 1;

                int lowval = CDataMgr.GvgStone.GetData<int>(m.StoneId, "StoneValue");
                int lowret = Mathf.CeilToInt((float)(lowval) * (float)CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.Profit1) / 10000.0f);
                string lowstr = CDataMgr.GetText(EClientText.E_CT_7344) + " +" + lowval.ToString();
                if (ret == true)
                    lowstr = lowstr + " " + string.Format(CDataMgr.GetText(EClientText.E_CT_7365), lowret);

                TextTip.Add("Prefab/UI/TextTip", m.gameObject, lowstr,
                                                    Color.green, new Vector3(0.0f, 10.0f,
                                                    0.0f), 24);

                // The second tip, for StoneHonor, appears only when gangManager.Me is set, and
                // sits below the first (y -20 versus 10).
                if (Client.gangManager.Me != null)
                {
                    int types = CDataMgr.GvgStone.GetData<int>(m.StoneId, "StoneHonor");
                    int ret1 = Mathf.CeilToInt((float)(types) * (float)CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.Profit2) / 10000.0f);
                    string typesstr = CDataMgr.GetText(EClientText.E_CT_7364) + " +" + types.ToString();
                    if (ret == true)
                        typesstr = typesstr + " " + string.Format(CDataMgr.GetText(EClientText.E_CT_7365), ret1);

                    TextTip.Add("Prefab/UI/TextTip", m.gameObject, typesstr,
                                                        Color.green, new Vector3(0.0f, -20.0f,
                                                        0.0f), 24);
                }

                //刷新矿石
                foreach (PBHole p in pbmsg.holes)
                {
                    if (p.holeId == pbmsg.holeId)
                    {
                        if (p.stoneId <= 0)
                        {
                            m.RefreshData(p.stoneId, Vector3.one, string.Empty);
                        }
                        else
                        {
                            string[] temp = CDataMgr.GvgStone.GetData<string>(p.stoneId, "StoneScale").Split(',');
                            Vector3 scale = new Vector3(int.Parse(temp[0]), int.Parse(temp[1]), 1);
                            string path = CDataMgr.GvgStone.GetData<string>(p.stoneId, "StonePhoto");
                            m.RefreshData(p.stoneId, scale, path);
                        }
                        break;
                    }
                }
                // Unlock comes after the new stone is set, so LockUI's StoneId > 0 check sees the
                // new value.
                LockUI(true, m.HoleId);
                break;
            }
        }
    }


    /// <summary>
    /// Linear search by HoleId; returns false for -1 unless some cell carries that id.
    /// </summary>
    private bool ContainHole(int holeId)
    {
        foreach (MineCell m in mMineList)
        {
            if (m.HoleId == holeId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Normal refresh is blocked with a tip when money is below SCost. Otherwise all cells and
    /// buttons are locked, and the panel shakes for 3 seconds. The type 1 C2SOreRefresh is sent at
    /// 1.5 seconds, and everything unlocks when the shake ends.
    /// </summary>
    private void OnRefreshBtn()
    {
        if (Client.ClientRole.money < CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.SCost))
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(-21007), 1);
            return;
        }
        LockUI(false);
        gameObject.GetComponent<GvgShakeUI>().Shake(3f, 1.5f, 0.1f, delegate()
        {
            C2SOreRefresh toserver = new C2SOreRefresh();
            toserver.buId = CurMineId;
            toserver.type = 1;
            Client.NetWork.SendNetMessage<C2SOreRefresh>(NetOpcodes_C2SEnum.C2S_ORE_REFRESH, toserver);
        }, 
        delegate()
        {
            LockUI(true);
        });
    }

    /// <summary>
    /// Paid refresh, same flow, with red diamonds checked against VipSCost and request type 2.
    /// </summary>
    private void OnrefreshExBtn()
    {
        if (Client.RedDiamond < CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.VipSCost))
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(-1445), 1);
            return;
        }
        LockUI(false);
        gameObject.GetComponent<GvgShakeUI>().Shake(3f, 1.5f, 0.1f, delegate()
        {
            C2SOreRefresh toserver = new C2SOreRefresh();
            toserver.buId = CurMineId;
            toserver.type = 2;
            Client.NetWork.SendNetMessage<C2SOreRefresh>(NetOpcodes_C2SEnum.C2S_ORE_REFRESH, toserver);
        }, 
        delegate()
        {
            LockUI(true);
        });
    }
}
