/*
 * Drives a sixteen-card flip board and its award panel, both kept in step with server replies. In
 * Awake, TaLuoUIController builds the 4×4 card cells, eight award icons and five award rows once,
 * then reacts to client events. A full card list repaints every cell, an open reply animates one
 * cell, and reset, sell and award-get replies update cell tints and row counts. TarotCell and
 * TarotAward wrap a spawned cell object and push state into its TaLuoCellController, whose Update
 * runs the flip animation. Open requests are queued by position so each reply is matched, in send
 * order, to the cell it was sent for.
 */
using System.Collections.Generic;
using UnityEngine;

using net_protocol;

/*  此文件负责管理Tarot界面的创建
 *  
 *  
 */
public class TaLuoAwardCellController : MonoBehaviour
{
    public UILabel Lbl_Group;
    public UILabel Lbl_Award;
    private int mCurIndex;
    private int mCurCount;
    private int mTotleCount;
    private int mGroup;
    /// <summary>
    /// Set by RefreshItemData: true only while the shown count equals the target. OnAwardBtn hands
    /// it to the click handler.
    /// </summary>
    bool bSucssChange;
    OnBtnClickHandle mClickHandle;

    public int CurIndex
    {
        get { return mCurIndex; }
    }

    public int TotleCount
    {
        get { return mTotleCount; }
    }

    public int Group
    {
        get { return mGroup; }
    }

    public void SetItemData(int index, OnBtnClickHandle handle, string titleStr, string awardStr)
    {
        mCurIndex = index;
        mClickHandle = handle;
        Lbl_Group.text = titleStr;
        Lbl_Award.text = awardStr;
    }

    /// <summary>
    /// mTotleCount is stored before RefreshItemData runs because the count is clamped against it.
    /// </summary>
    public void SetItemData(int index,OnBtnClickHandle handle, int group,int curcount,int totleCount,string awardStr) 
    {
        mCurIndex = index;
        mClickHandle = handle;
        mGroup = group;
        mTotleCount = totleCount;
        RefreshItemData(curcount);
        Lbl_Award.text = awardStr;
    }

    public void RefreshItemData(int count)
    {
        // The shown count is clamped to the target. Reaching the target both turns the number
        // green and enables claiming. Example: target 4 and count 2 give "x4 ([ff0000]2[-]/4)" in
        // NGUI colour markup, while count 6 gives 4/4 in green.
        mCurCount = count > mTotleCount ? mTotleCount : count;
        string countstr = string.Empty;
        if (mCurCount == mTotleCount)
        {
            countstr = "00ff00";
            bSucssChange = true;
        }
        else
        {
            countstr = "ff0000";
            bSucssChange = false;
        }
        string titlestr = string.Empty;
        // Groups 1 and 2 each have their own title text; any other group value takes a third text.
        if (mGroup == 1)
        {
            titlestr = CDataMgr.GetText(EClientText.E_CT_7173);
        }else if(mGroup == 2)
        {
            titlestr = CDataMgr.GetText(EClientText.E_CT_7174);
        }else
        {
            titlestr = CDataMgr.GetText(EClientText.E_CT_7180);
        }
        string awardstr = "x" + mTotleCount.ToString() + " (" + string.Format("[{0:s}]{1:d}{2:s}", countstr, mCurCount, "[-]") + "/" + mTotleCount.ToString() + ")";
        Lbl_Group.text = titlestr + awardstr;
    }

    /// <summary>
    /// Passes the row's index and whether its target was met; the handler then chooses between
    /// claiming and showing a notice.
    /// </summary>
    void OnAwardBtn()
    {
        if (mClickHandle != null)
        {
            mClickHandle(mCurIndex,bSucssChange);
        }
    }

    public delegate void OnBtnClickHandle(int pos,bool sucss);
}

//Talot单个抽奖Cell
public class TaLuoCellController : MonoBehaviour
{
    public UITexture ItemLogo;
    public UILabel Lbl_Count;
    /// <summary>
    /// CurItemCount and CurItemId are what ChangePic draws when a flip reaches its midpoint, so
    /// callers set them before PlayAnimal.
    /// </summary>
    public int CurItemCount;
    public int CurItemId;
    public int CurPosition;
    public OnTaLuoCellClickHandle mClickHandle;
    bool bStart = false;
    public float desSpeed;
    /// <summary>
    /// Full icon size (87, 87, 1), set in Awake. The flip shrinks and regrows only the x scale
    /// against it.
    /// </summary>
    Vector3 mScale = Vector3.zero;
    
    void Awake()
    {
        mScale = new Vector3(87f, 87f, 1f);
    }

    void OnDestroy()
    {
        ItemLogo = null;
    }

    /// <summary>
    /// OnDestroy clears ItemLogo, so clicks arriving after that are ignored.
    /// </summary>
    void OnClick()
    {
        if (ItemLogo == null)
        {
            return;
        }
        if (mClickHandle != null)
        {
            mClickHandle(CurPosition);
        }
    }

    public void SetItemPic(int itemID,int itemCount)
    {
        CurItemId = itemID;
        CItem item = new CItem();
        item.Init(CurItemId, 0, 0, string.Empty);
        ItemLogo.material = Singleton<TextureMgr>.Instance.GetMaterial(item.GetIcon(), ItemLogo);
        ItemLogo.MakePixelPerfect();
        // A positive count is shown on a white icon; a count of 0 or less hides the label and
        // greys the icon.
        if (itemCount > 0)
        {
            Lbl_Count.text = itemCount.ToString();
            ItemLogo.color = Color.white;
        }
        else
        {
            Lbl_Count.text = string.Empty;
            ItemLogo.color = Color.gray;
        }

        ItemLogo.transform.localScale = mScale;
    }

    /// <summary>
    /// Runs at the narrowest point of the flip. It loads the icon for CurItemId, shows CurItemCount
    /// only when positive, and restarts the width at 1.5 so the regrow begins edge-on. The colour
    /// is not changed here.
    /// </summary>
    void ChangePic()
    {
        CItem item = new CItem();
        item.Init(CurItemId, 0, 0, string.Empty);
        ItemLogo.material = Singleton<TextureMgr>.Instance.GetMaterial(item.GetIcon(), ItemLogo);
        ItemLogo.MakePixelPerfect();
        if (CurItemCount > 0)
        {
            Lbl_Count.text = CurItemCount.ToString();
        }
        else
        {
            Lbl_Count.text = string.Empty;
        }
        ItemLogo.transform.localScale = new Vector3(1.5f, mScale.y, mScale.z);
    }

    public void PlayAnimal()
    {
        bStart = true;
        // Taking the absolute value makes every flip start by shrinking, even though the previous
        // flip ended with the speed negated.
        desSpeed = Mathf.Abs(desSpeed);
    }

    /// <summary>
    /// Each frame, x shrinks by desSpeed until it drops below 1.5. Then the picture swaps and the
    /// speed changes sign so the icon grows back; at 87 or more it snaps to full size and stops.
    /// With desSpeed 10: 87, 77 … 7, -3, then swap at 1.5, then 11.5 … 81.5, 91.5, then snap to 87.
    /// Steps are per frame, not scaled by frame time.
    /// </summary>
    void Update()
    {
        if(bStart)
        {
            ItemLogo.transform.localScale = new Vector3(ItemLogo.transform.localScale.x - desSpeed, mScale.y, mScale.z);
            if (ItemLogo.transform.localScale.x < 1.5f)
            {
                //更换紹片
                ChangePic();
                desSpeed = -desSpeed;
            }
            if (ItemLogo.transform.localScale.x >= mScale.x)
            {
                ItemLogo.transform.localScale = new Vector3(mScale.x, mScale.y, mScale.z);
                bStart = false;
            }
        }
    }

    public delegate void OnTaLuoCellClickHandle(int pos);
}

/// <summary>
/// Shared state for a card cell or an award icon: the spawned object, its group, its item id and
/// the bExchange flag that drives its tint.
/// </summary>
public class Tarot
{
    public GameObject CellGo;
    public int Group;
    public int ItemId;
    public bool bExchange = true;

    static Color disable_color = new Color(0.25f,0.25f,0.25f,1f);
    static Color normal_color = new Color(1f, 1f, 1f, 1f);
    /// <summary>
    /// Only tints the icon and hides nothing: true gives the dark colour and false gives full
    /// white. Cells without a TaLuoCellController just store the flag.
    /// </summary>
    public void SetActive(bool bchanged)
    {
        this.bExchange = bchanged;
        TaLuoCellController Tacontroller = CellGo.GetComponent<TaLuoCellController>();
        if (Tacontroller != null)
        {
            if (bExchange)
            {
                Tacontroller.ItemLogo.color = disable_color;
            }
            else
            {
                Tacontroller.ItemLogo.color = normal_color;
            }
        }
    }
}

public class TarotCell : Tarot
{
    public bool bOpen;
    public int Position;
    public int Count;

    /// <summary>
    /// Binds the cell object and writes the position and click handler into its controller, so
    /// clicks report this position. Then the card state is applied.
    /// </summary>
    public void SetItemData(GameObject go, int pos, bool bchanged, bool bopen, int itemId, int group, int count, TaLuoCellController.OnTaLuoCellClickHandle handle)
    {
        CellGo = go;
        this.Position = pos;
        TaLuoCellController Tacontroller = CellGo.GetComponent<TaLuoCellController>();
        if (Tacontroller != null)
        {
            Tacontroller.CurPosition = Position;
            Tacontroller.mClickHandle = handle;
        }
        SetItemData(bchanged, bopen, itemId, group, count);
    }

    public void SetItemData(bool bchanged, bool bopen, int itemId, int group, int count)
    {
        this.bExchange = bchanged;
        this.bOpen = bopen;
        this.ItemId = itemId;
        this.Group = group;
        this.Count = count;
        CItem item = new CItem();
        item.Init(ItemId, 0, 0, string.Empty); 
        // An opened card's collider is disabled so it cannot be clicked again; a closed card stays
        // clickable.
        BoxCollider boxcollider = CellGo.GetComponent<BoxCollider>();
        if (boxcollider != null)
        {
            if (bOpen)
                boxcollider.enabled = false;
            else
                boxcollider.enabled = true;
        }

        TaLuoCellController Tacontroller = CellGo.GetComponent<TaLuoCellController>();
        if (Tacontroller != null)
        {
            Tacontroller.ItemLogo.material = Singleton<TextureMgr>.Instance.GetMaterial(item.GetIcon(), Tacontroller.ItemLogo);
            Tacontroller.ItemLogo.MakePixelPerfect();
            Tacontroller.ItemLogo.transform.localScale = new Vector3(87f, 87f, 1f);
            // The count label shows only on an opened card with a positive count. Count and id are
            // copied to the controller so a later flip redraws the same item.
            if (bOpen && Count > 0)
            {
                Tacontroller.Lbl_Count.text = Count.ToString();
            }
            else
            {
                Tacontroller.Lbl_Count.text = string.Empty;
            }

            Tacontroller.CurItemCount = Count;
            Tacontroller.CurItemId = ItemId;
        }
        SetActive(bExchange);
    }

    /// <summary>
    /// Same state update as SetItemData, but the icon is not loaded here. The controller gets the
    /// target id and count, and the flip swaps the picture halfway through. The tint applies at
    /// once, before the flip starts.
    /// </summary>
    public void PlayAnimation(bool bchanged, bool bopen, int itemId, int group, int count)
    {
        this.bExchange = bchanged;
        this.bOpen = bopen;
        this.ItemId = itemId;
        this.Group = group;
        this.Count = count;

        SetActive(bExchange);
        BoxCollider boxcollider = CellGo.GetComponent<BoxCollider>();
        if (boxcollider != null)
        {
            if (bOpen)
                boxcollider.enabled = false;
            else
                boxcollider.enabled = true;
        }
        TaLuoCellController Tacontroller = CellGo.GetComponent<TaLuoCellController>();
        if(Tacontroller != null)
        {
            Tacontroller.CurItemId = ItemId;
            Tacontroller.CurItemCount = Count;
            Tacontroller.PlayAnimal();
        }
    }
}

public class TarotAward : Tarot
{
    /// <summary>
    /// Builds an award icon for one item id. The count label stays empty and the tint follows
    /// bchanged, so true starts the icon dimmed.
    /// </summary>
    public void SetItemData(GameObject go,bool bchanged,int group,int itemId)
    {
        CellGo = go;
        this.bExchange = bchanged;
        this.Group = group;
        this.ItemId = itemId;
        CItem item = new CItem();
        item.Init(ItemId, 0, 0, string.Empty);
          
        TaLuoCellController Tacontroller = CellGo.GetComponent<TaLuoCellController>();
        if (Tacontroller != null)
        {
            Tacontroller.ItemLogo.material = Singleton<TextureMgr>.Instance.GetMaterial(item.GetIcon(), Tacontroller.ItemLogo);
            Tacontroller.ItemLogo.MakePixelPerfect();
            Tacontroller.ItemLogo.transform.localScale = new Vector3(87f, 87f, 1f);
            Tacontroller.Lbl_Count.text = string.Empty;
            Tacontroller.CurItemId = ItemId;
        }
        SetActive(bExchange);
    }
}

 #region ----------------TarataoUIController---------------
public class TaLuoUIController : MonoBehaviour
{
    public GameObject parentGo;
    public GameObject TaLuoCellPrafab;
    public GameObject AwardUI;
    public GameObject TarotAwardParent;
    public GameObject AwardParent;
    public GameObject TaLuoAwardCellPrafab;
    public UILabel Lbl_RefreshNum;
    public GameObject ResetBtn;
    public int posX;
    public int posY;
    public int offsetX;
    public int offsetY;

    /// <summary>
    /// Sixteen cards in a 4×4 grid, eight award icons with item ids 95001–95008, and five award
    /// rows.
    /// </summary>
    private int MaxTarotCellCount = 16;
    private int MaxAwardCellCount = 8;
    private int MaxAwardItemCount = 5;

    private bool bFirstOpenAwardUI = true;

    /// <summary>
    /// TarotList is keyed by card position 1–16, TarotAwardList by item id, and AwardItemList by
    /// row index 0–4. The loops below index these keys directly.
    /// </summary>
    private Dictionary<int, TarotCell> TarotList = new Dictionary<int, TarotCell>();
    private Dictionary<int, TarotAward> TarotAwardList = new Dictionary<int, TarotAward>();
    private Dictionary<int, GameObject> AwardItemList = new Dictionary<int, GameObject>();

    private int mCurTotleOpenCard = 0;/*当前已经翻过的牌*/
    private int refreshPrice = 0;/*刷新手续费*/
    private int perTarotPrice = 0;/*回收到羊皮纸的价格*/
    private int CurTouchTarot = 0;
    private Queue<int> mPendingOpenPos = new Queue<int>();/*已发送开牌请求的位置*/

    private int TotleRefreshNum = 0;/*总刷新次数*/
    private int mCurRefreshCount = 0;/*当前刷新次数*/

    /// <summary>
    /// Cells are built before the client events are hooked, since every handler indexes TarotList
    /// by position. The award panel, reset button and refresh label start hidden.
    /// </summary>
    void Awake()
    {
        CreateTarotList();
        CreatTarotAwardList();
        AwardUI.SetActive(false);
        ResetBtn.SetActive(false);
        Lbl_RefreshNum.gameObject.SetActive(false);
        Singleton<Client>.Instance.TLShow += OnTLShow;
        Singleton<Client>.Instance.TLOpen += OnTLOpen;
        Singleton<Client>.Instance.TLAwardShow += OnTLAwardShow;
        Singleton<Client>.Instance.TLAwardGet += OnTLAwardGet;
        Singleton<Client>.Instance.TLReSet += OnTLReSet;
        Singleton<Client>.Instance.TLSell += OnTLSell;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.TLShow -= OnTLShow;
        Singleton<Client>.Instance.TLOpen -= OnTLOpen;
        Singleton<Client>.Instance.TLAwardShow -= OnTLAwardShow;
        Singleton<Client>.Instance.TLAwardGet -= OnTLAwardGet;
        Singleton<Client>.Instance.TLReSet -= OnTLReSet;
        Singleton<Client>.Instance.TLSell -= OnTLSell;
    }

    /// <summary>
    /// Asks for the card list each time the board becomes active; the reply arrives in OnTLShow.
    /// </summary>
    void OnEnable()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_TL_SHOW);
    }

    #region ----创建TaLot Cell----
    void CreateTarotList()
    {
        for (int i = 0; i < MaxTarotCellCount; i++ )
        {
            GameObject obj = NGUITools.AddChild(parentGo, TaLuoCellPrafab);
            // Positions run 1–16 in rows of four: index i goes to column i % 4 and row i / 4, so i
            // = 6 is position 7 in column 2, row 1. Every card starts closed with item 95000, the
            // same id ResetTarotList uses for closed cards.
            obj.transform.localPosition = new Vector3(
                    posX + offsetX * (i % 4),
                    posY - offsetY * (i / 4),
                    0);
            TarotCell cell = new TarotCell();
            cell.SetItemData(obj, i + 1, false, false, 95000, 0, 0,(int pos) => {
                Debug.Log("     mCurPos = " + pos);
                // Records the cell touched last; OnTLOpen animates the cell each open request
                // was sent for.
                CurTouchTarot = pos;
                // The next open would be card number mCurTotleOpenCard + 1. If the config charges
                // for that one, the cost is confirmed before the request is sent.
                if (WDB_TarotConfig.ShouldCostMoeny(mCurTotleOpenCard + 1))
				{
					string infoStr = WDB_TarotConfig.GetExpendStr(mCurTotleOpenCard + 1);

					MessageBox messageBox = new MessageBox();
					messageBox.Show(infoStr, gameObject, () =>
                    {
                        SendOpenMsgToServer(pos);
                    }, null);
				}
				else
				{
                    SendOpenMsgToServer(pos);
				}
            });
            TarotList.Add(i + 1, cell);
        }
    }

    void CreatTarotAwardList()
    {
        for (int i = 0; i < MaxAwardCellCount; i++)
        {
            GameObject obj = NGUITools.AddChild(TarotAwardParent, TaLuoCellPrafab);
            // Award icons sit in one row, 100 apart, from x = -348 to 352. The first four belong
            // to group 1 and the last four to group 2; each is keyed by its item id and starts
            // dimmed.
            obj.transform.localPosition = new Vector3(
                -348 + 100 * i,
                168f,
                0);
            TarotAward cell = new TarotAward();
            int group = i < 4 ? 1 : 2;
            cell.SetItemData(obj, true, group, 95001 + i);
            TarotAwardList.Add(95001 + i, cell);
        }

        for (int i = 0; i < MaxAwardItemCount; i++)
        {
            GameObject obj = NGUITools.AddChild(AwardParent, TaLuoAwardCellPrafab);
            // Award rows use two columns at x = -200 and 205, with rows 110 apart from y = 60, so
            // row 4 lands at (-200, -160).
            obj.transform.localPosition = new Vector3(
                    -200f + 405f * (i % 2),
                    60f - 110 * (i / 2),
                    0);
            AwardItemList.Add(i, obj);

        }
    }
    #endregion


    #region -----Server回调---------
    //开牌
    void OnTLOpen(net_protocol.S2CTLCard data)
    {
        // The queue is dequeued before the failure check, so a rejected open still consumes its
        // position and later replies stay aligned. With nothing queued, the last touched position
        // is used.
        int openPos = mPendingOpenPos.Count > 0 ? mPendingOpenPos.Dequeue() : CurTouchTarot;
        if (data == null || data.bopen == false)
        {
            return;
        }
        mCurTotleOpenCard++;
        TarotList[openPos].PlayAnimation(data.isavailable, data.bopen, data.itemId, data.group, data.count);
        // Opened items outside the award-card range 95001–95008 also show a centre notice with the
        // item's coloured name and a green count, e.g. "[00ff00]x3[-]".
        if (data.itemId < 95001 || data.itemId > 95008)
        { 
            CItem item = new CItem();
            item.Init(data.itemId, 0, 0, string.Empty);
            string str = CDataMgr.GetText(EClientText.E_CT_7035) + " " + item.GetColorName() + string.Format("[{0:s}]{1:s}{2:s}", "00ff00", "x" + data.count.ToString(), "[-]");
            Client.DoTishiCentre(0, str, 1);
        }
    }

    //初始化16张牌
    void OnTLShow(net_protocol.S2CTLCardList data)
    {
        if (data == null || data.cards == null || data.cards.Count < 1)
        {
            return;
        }

        RefreshTarotList(data);
    }

    void RefreshTarotList(net_protocol.S2CTLCardList data)
    {
        // A list that is not exactly sixteen cards is dropped whole. The open count is rebuilt
        // from the cards' bopen flags. The refreshes left are the limit minus the server's
        // refreshCount, e.g. 5 and 2 leave 3. Card i fills position i + 1 without animation.
        if (data.cards.Count != MaxTarotCellCount)
        {
            Debug.Log("the TarotList data from Server Error !!!");
            return;
        }
        mCurTotleOpenCard = 0;
        refreshPrice = data.refreshCost;
        perTarotPrice = data.singleCardPrice;
        TotleRefreshNum = data.refreshLtd;
        mCurRefreshCount = TotleRefreshNum - data.refreshCount;
        ReSetRefreshLbl();
        for (int i = 0; i < data.cards.Count; i++)
        {
            if (data.cards[i].bopen)
            {
                mCurTotleOpenCard++;
            }
            TarotList[i + 1].SetItemData(data.cards[i].isavailable, data.cards[i].bopen, data.cards[i].itemId, data.cards[i].group, data.cards[i].count);
        }
    }

    void OnTLAwardShow(net_protocol.S2CTLAwardList data)
    {
        if (data == null || data.awards.Count < 1)
        {
            return;
        }
        InitAwardList(data);
    }

    void InitAwardList(net_protocol.S2CTLAwardList data)
    {
        // Needs exactly five award rows. After a confirmation, each row's click handler sends the
        // row's server index to claim the award; while the target is unmet, it shows a notice
        // instead.
        if (data.awards.Count != MaxAwardItemCount)
        {
            Debug.Log("the AwardItem data from Server Error !!!");
            return;
        }

        for (int i = 0; i < MaxAwardItemCount; i++)
        {
            TaLuoAwardCellController acontroller = AwardItemList[i].GetComponent<TaLuoAwardCellController>();

            if (acontroller != null)
            {
                int count = GetGroupCount(data.awards[i].cardGroup);
                acontroller.SetItemData(data.awards[i].index, (pos, sucss) => {
                    Debug.Log("Click Award pos = " + pos);
                    if (sucss)
                    {
                        MessageBox messageBox = new MessageBox();
                        messageBox.Show(CDataMgr.GetText(EClientText.E_CT_7214), gameObject, () =>
                        {
                            PBInt msg = new PBInt();
                            msg.int_value = pos;
                            Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_TLAWARD_GET, msg);
                        }, null);
                    }
                    else
                    {
                        Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7178), 1);
                    }
                }, data.awards[i].cardGroup, count, data.awards[i].count, data.awards[i].award.str_value);
            }
        }
        // Recounting afterwards replaces the counts set above, so rows whose group is neither 1
        // nor 2 end up counting both groups.
        RefreshTarotAwardList();
    }

    /// <summary>
    /// Counts cards that are open, belong to group gp, and are not exchanged (bExchange false).
    /// Example: three open group-1 cards, one of them exchanged, give 2.
    /// </summary>
    int GetGroupCount(int gp)
    {
        int count = 0;
        for (int i = 0; i < TarotList.Count; i++)
        {
            if (TarotList[i + 1].bOpen == true
               && TarotList[i + 1].Group == gp
               && TarotList[i + 1].bExchange == false)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// The reply carries the full card list. Award rows and icons are recounted only while the
    /// award panel is visible; OnTarotBtn recounts them the next time the panel opens.
    /// </summary>
    void OnTLAwardGet(net_protocol.S2CTLCardList data)
    {
        if (data == null || data.cards == null || data.cards.Count < 1)
        {
            return;
        }
        RefreshTarotList(data);
        if (AwardUI.active)
        {
            RefreshTarotAwardList();
            RefreshTarotItemCellList();
        }
    }

    void SendOpenMsgToServer(int pos)
    {
        PBInt oppos = new PBInt();
        oppos.int_value = pos;
        // Enqueued before sending so OnTLOpen can pair replies with positions in send order.
        mPendingOpenPos.Enqueue(pos);
        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_TL_OPEN, oppos);
    }
    #endregion
    //打开Award界面
    void OnTarotBtn()
    {
        if (!AwardUI.active)
        {
            AwardUI.SetActive(true);
        }
        // The award list is requested from the server only on the first open, and its reply also
        // recounts the rows. Later opens just recount from the local card state.
        if (bFirstOpenAwardUI)
        {
            bFirstOpenAwardUI = false;
            Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_TLAWARD_SHOW);
        }
        else
        {
            RefreshTarotAwardList();
        }
        RefreshTarotItemCellList();
    }

    /// <summary>
    /// For each open card holding an award-card id, the icon with that id takes the card's tint.
    /// Icons with no matching open card keep their last tint; when two cards share an id, the
    /// higher position is applied last.
    /// </summary>
    void RefreshTarotItemCellList()
    {
        for (int i = 0; i < MaxTarotCellCount; i++)
        {
            if (TarotList[i + 1].bOpen == true
                && TarotList[i + 1].ItemId >= 95001
                && TarotList[i + 1].ItemId <= 95008)
            {
                foreach (TarotAward itemAward in TarotAwardList.Values)
                {
                    if (itemAward.ItemId == TarotList[i + 1].ItemId)
                    {
                        if (TarotList[i + 1].bExchange == true)
                        {
                            itemAward.SetActive(true);
                        }
                        else
                        {
                            itemAward.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    void RefreshTarotAwardList()
    {
        for (int i = 0; i < MaxAwardItemCount; i++)
        {
            TaLuoAwardCellController acontroller = AwardItemList[i].GetComponent<TaLuoAwardCellController>();
            if (acontroller != null)
            {
                int count = 0;
                // Rows of group 1 or 2 count their own group; any other row counts both groups
                // together.
                if (acontroller.Group == 1 || acontroller.Group == 2)
                {
                    count = GetGroupCount(acontroller.Group);
                }
                else
                {
                    count = GetGroupCount(1) + GetGroupCount(2);
                }
                acontroller.RefreshItemData(count);
            }

        }
    }

    //关闭Award界面
    void OnBackBtn()
    {
       if (AwardUI.active)
        {
            AwardUI.SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes left are totle minus less. Only open cards are flipped back to the closed id
    /// 95000, and the open count restarts at 0.
    /// </summary>
    void OnTLReSet(int less,int totle)
    {
        mCurTotleOpenCard = 0;
        mCurRefreshCount = totle - less;
        TotleRefreshNum = totle;
        ReSetRefreshLbl();
        ResetTarotList();
    }

    void ReSetRefreshLbl()
    {
        // The text is written only while the label is active, and Awake hides it.
        if(!Lbl_RefreshNum.gameObject.active)
        {
            return;
        }
        Lbl_RefreshNum.text = CDataMgr.GetText(EClientText.E_CT_7190) 
            + string.Format("[{0:s}]{1:s}{2:s}", "00ff00", mCurRefreshCount.ToString(), "[-]") + "/" + TotleRefreshNum.ToString();
    }

    void OnRefreshBtn()
    {
        // Refreshing needs at least one opened card and at least one refresh left. The
        // confirmation shows the refresh price and the resale value: perTarotPrice times the
        // unexchanged open cards of groups 1 and 2, e.g. 20 × 3 = 60.
        if(mCurTotleOpenCard == 0)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7177), 1);
            return;
        }
        if(mCurRefreshCount <= 0)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7191), 1);
            return;
        }
        int openCount = GetGroupCount(1) + GetGroupCount(2);
        string str = string.Format(CDataMgr.GetText(EClientText.E_CT_7166),refreshPrice) + "\n"
                   + string.Format(CDataMgr.GetText(EClientText.E_CT_7167), perTarotPrice*openCount);
        MessageBox messageBox = new MessageBox();
        messageBox.Show(str, gameObject, () =>
        {
            Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_TL_REFRESH);
        }, null);
    }

    void ResetTarotList()
    {
        for (int i = 0; i < MaxTarotCellCount; i++)
        {
            if (TarotList[i + 1].bOpen == true)
            {
                TarotList[i + 1].PlayAnimation(false, false, 95000, 0, 0);
            }
        }
    }

    void OnSellBtn()
    {
        // Selling needs at least one unexchanged open card in group 1 or 2, otherwise a notice is
        // shown. The confirmation quotes perTarotPrice times that count.
        int count =  GetGroupCount(1) + GetGroupCount(2);
        if (count > 0)
        {
            //卖出之前,给予提示
            string str = string.Format(CDataMgr.GetText(EClientText.E_CT_7167), perTarotPrice * count);
            MessageBox messageBox = new MessageBox();
            messageBox.Show(str, gameObject, () =>
            {
                Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_TL_SELL);
            }, null);
        }
        else
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7179), 1);
        }
    }

    /// <summary>
    /// Mirrors the sale locally: each open, unexchanged card with an award-card id, and its
    /// matching icon, is dimmed as exchanged. Then the row counts are recomputed. Cards are chosen
    /// by id range, not by group.
    /// </summary>
    void OnTLSell()
    {
        for (int i = 0; i < MaxTarotCellCount; i++)
        {
            if (TarotList[i + 1].bOpen == true
                && TarotList[i + 1].ItemId >= 95001
                && TarotList[i + 1].ItemId <= 95008
                && TarotList[i + 1].bExchange == false)
            {
                TarotList[i + 1].SetActive(true);
                foreach (TarotAward itemAward in TarotAwardList.Values)
                {
                    if (itemAward.ItemId == TarotList[i + 1].ItemId)
                    {
                        itemAward.SetActive(true);
                    }
                }
            }
        }
        RefreshTarotAwardList();
    }
}

#endregion
