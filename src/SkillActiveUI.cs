/*
 * Runs a panel that spends pet-bag items to raise the luck value of the viewed pet's active skill,
 * shown as an exp bar and a success-chance text. Each time the panel is enabled, Init lays the bag
 * out as sorted pages of six cells, and OnDisable destroys them again. The items and itemList
 * lists stay index-aligned, with one entry per cell, padding nulls included. A batch run sends
 * items of quality below 5 one at a time from WaitForUpdateBatch; each server result arrives in
 * HandlePetSkillActive. When FinishPetSkillActiveAnim fires, RefreshBag redraws the page and calls
 * UpdateBatch for the next item, as long as isUpdate holds and the last result type was 2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using net_protocol;

public class SkillActiveUI : MonoBehaviour
{
    public UILabel m_Possibly;
    public UIPageController m_PageController;

    public UISlider expBar;
    public UILabel expLbl;

    public UILabel UpdateBtnLbl;
    public GameObject UpdateBtn;

    /// <summary>
    /// pages holds the page objects in order, and itemList holds the cells in creation order, so
    /// cell n sits on page n / 6. items holds the sorted cloned items, with null for padding and
    /// for items already sent.
    /// </summary>
    List<GameObject> pages = new List<GameObject>();
    List<PetSkillActiveItemCell> itemList = new List<PetSkillActiveItemCell>();
    List<CItem> items = new List<CItem>();

    /// <summary>
    /// skillCount counts the cells created and pageCount the pages; both drive page creation and
    /// the cell layout in AddSkillCell.
    /// </summary>
    int skillCount = 0;
    int pageCount = 0;

    Pet pet;
    int updateType;
    int curPage;

    /// <summary>
    /// True while a batch run should continue. Pressing the update button during a run clears it,
    /// and RefreshBag then stops calling UpdateBatch.
    /// </summary>
    bool isUpdate = false;

    void OnEnable()
    {
        Init();

        RefreshUI();

        Client.Instance.RefreshPetSkillActiveUI += new Client.OnRefreshPetSkillActiveUI(HandlePetSkillActive);
        Client.Instance.FinishPetSkillActiveAnim += new Client.OnFinishPetSkillActiveAnim(RefreshBag);
    }
    void OnDisable()
    {
        Clear();

        Client.Instance.RefreshPetSkillActiveUI -= new Client.OnRefreshPetSkillActiveUI(HandlePetSkillActive);
        Client.Instance.FinishPetSkillActiveAnim -= new Client.OnFinishPetSkillActiveAnim(RefreshBag);
    }

    //初始化
    void Init()
    {
        // Init expects Clear to have emptied the lists and counters, which OnDisable does.
        UpdateBtn.collider.enabled = true;
        UpdateBtnLbl.text = CDataMgr.GetText(EClientText.E_CT_10688);
        isUpdate = false;
        // The page controller is moved back to the first page, and any leftover SpringPosition is
        // removed so an earlier tween cannot move it after the reset.
        m_PageController.transform.localPosition = new Vector3(0,0,0);
        SpringPosition stringP = m_PageController.gameObject.GetComponent<SpringPosition>();
        if (stringP != null)
        {
            Destroy(stringP);
        }
        CContainer bag = Client.Inventory.GetPetBag();
        //取出所有非雕文
        for (int i = 0; i < bag.GetCapability(); ++i)
        {
            CItem item = bag.LookItem(i);
            if (item == null)
            {
                continue;
            }
            //创建页
            if (skillCount/6 >= pageCount)
            {
                // A new page is loaded when the next cell would not fit on the existing pages:
                // after 6 cells, 6 / 6 = 1 >= 1 page, so the seventh item opens page 2. Pages sit
                // 420 units apart on x.
                GameObject pageCell = (GameObject)Resources.Load("Prefab/UI/PetSkillActivePage", typeof(GameObject));
                GameObject go = NGUITools.AddChild(m_PageController.gameObject, pageCell);
                go.transform.localPosition = new Vector3(420 * pageCount, 0, 0);
                pageCount++;
                pages.Add(go);
            }
            //创建cell
            AddSkillCell();
            // The bag item is cloned and marked with the pet-bag shop type, and the list keeps
            // these clones rather than the bag's own items.
            CItem item1 = item.Clone();
            item1.m_shopType = (int)EShopType.E_SHOP_TYPE_PET_BAG;
            items.Add(item1);
        }
        //itemList排序
        PetSkillItemCompare compare = new PetSkillItemCompare();
        // Items are sorted after all cells exist and then handed out in order, so cell order
        // follows the sort, not the bag slots.
        items.Sort(compare.Compare);
        int count = items.Count;
        for (int idx = 0; idx < count; ++idx)
        {
            itemList[idx].SetItem(items[idx]);
        }
        //背包没有道具空格补齐
        if (pages.Count == 0)
        {
            // An empty bag still gets one page of six empty cells; skillCount is then 6, so the
            // padding step below adds nothing.
            GameObject pageCell = (GameObject)Resources.Load("Prefab/UI/PetSkillActivePage", typeof(GameObject));
            GameObject go = NGUITools.AddChild(m_PageController.gameObject, pageCell);
            go.transform.localPosition = new Vector3(420 * pageCount, 0, 0);
            pageCount++;
            pages.Add(go);
            for (int i = 0; i < 6; ++i)
            {
                PetSkillActiveItemCell cell = AddSkillCell();
                CItem item = null;
                cell.SetItem(item);
                items.Add(item);
            }
        }
        //最后一页补齐
        int fillCount = skillCount % 6;
        if (fillCount != 0)
        {
            for (int i = 0; i < (6-fillCount); i++)
            {
                PetSkillActiveItemCell cell = AddSkillCell();
                CItem item = null;
                cell.SetItem(item);
                items.Add(item);
            }
        }
        //pageList Init
        m_PageController.pages = new GameObject[pageCount];
        for (int i = 0; i < pageCount; i++)
        {
            m_PageController.pages[i] = pages[i];
        }
        m_PageController.pageCell0 = pages[0];
        m_PageController.EventReceiver = gameObject;

        curPage = 0;
        int num = pages.Count;
        for (int i = 0; i < num; ++i)
        {
            // Each page's drag script gets the total page count and the controller transform
            // before SetEdge is called.
            UIDragXPage dragPage = pages[i].GetComponent<UIDragXPage>();
            dragPage.pageCount = num;
            dragPage.target = m_PageController.transform;
            dragPage.SetEdge();
        }
    }

    void Clear()
    {
        // Destroying each page also removes its cells, which are its children. The lists and
        // counters are reset so the next Init starts from an empty layout.
        m_PageController.pages = null;
        m_PageController.pageCell0 = null;
        for (int i = 0; i < pageCount; i++)
        {
            Destroy(pages[i]);
        }
        skillCount = 0;
        pageCount = 0;
        pages.Clear();
        itemList.Clear();
        items.Clear();
    }

    void RefreshUI()
    {
        // The SkillPercent row is looked up by the active hole plus one. Its skillPercent is the
        // base chance, and its wish is the luck needed, which also serves as the bar's maximum.
        pet = Client.PetMgr.GetViewPetItem();
        //扣血概率
        WDBSheetLine line = CDataMgr.SkillPercent.GetData(SkillUI.GetCurActiveHole() + 1);
        int possnum = line.GetData<int>(WDB_SkillPercent.skillPercent);
        int wish = line.GetData<int>(WDB_SkillPercent.wish);
        
        // rate is the luck ratio times 10000: luck 30 with wish 120 gives 2500.
        int rate = (int)((float)pet.GetActivePetSkillList().luckyValue / (float)wish * 10000);

        //加成概率
        int CountR = CDataMgr.WishPercent.GetRecordCount();
        // Scans WishPercent from the last row back to the first and adds the bonus of the first
        // row whose threshold the rate reaches. If no row matches, possnum keeps its base value.
        for (int i = CountR; i > 0; --i)
        {
            WDBSheetLine super_line = CDataMgr.WishPercent.GetDataByNumber(i - 1);
            if (rate >= super_line.GetData<int>(WDB_WishPercent.wishPercent))
            {
                possnum += super_line.GetData<int>(WDB_WishPercent.percent);
                break;
            }
        }
        //显示概率
        int CountP = CDataMgr.SkillProbability.GetRecordCount();
        // The same backward scan over SkillProbability picks the text for the final chance. If no
        // row matches, the label keeps its previous text.
        for (int i = CountP; i > 0; --i)
        {
            WDBSheetLine p_line = CDataMgr.SkillProbability.GetDataByNumber(i - 1);
            if (possnum >= p_line.GetData<int>(WDB_SkillProbability.percent))
            {
                m_Possibly.text = p_line.GetData<string>(WDB_SkillProbability.word);
                break;
            }
        }
        RefreshExpLevel(wish);
    }

    void RefreshExpLevel(int next_exp)
    {
        int luckyValue = pet.GetActivePetSkillList().luckyValue;
        // A zero target shows a full bar instead of dividing by zero.
        if (next_exp != 0)
        {
            expBar.sliderValue = (float)luckyValue / (float)next_exp;
        }
        else
        {
            expBar.sliderValue = 1;
        }
        expLbl.text = string.Format(CDataMgr.GetText(EClientText.E_CT_10694), luckyValue, next_exp);
    }

    PetSkillActiveItemCell AddSkillCell()
    {
        GameObject trigger_ui = (GameObject)Resources.Load("Prefab/UI/PetSkillActiveCell", typeof(GameObject));
        // Always adds the cell to the newest page, so callers must create the page first.
        GameObject go = NGUITools.AddChild(pages[pages.Count - 1], trigger_ui);

        // Cells form three columns at x -130, 0 and 130, and two rows: the top row at y 60 for
        // positions 0 to 2 on a page, the bottom row at y -60 for positions 3 to 5. Example: with
        // skillCount 4, the cell goes to x 0, y -60 and gets index 5.
        float x_value = -130 + (skillCount % 3 )*130;
        float y_value = (skillCount % 6 > 2) ? -60 : 60;
        go.transform.localPosition = new Vector3(x_value, y_value, 0);

        ++skillCount;
        PetSkillActiveItemCell pItem = go.GetComponent<PetSkillActiveItemCell>();
        // index is one-based because it is set after the increment.
        pItem.index = skillCount;
        itemList.Add(pItem);

        return pItem;
    }

    /// <summary>
    /// Acts as a toggle. When no run is active, it asks for confirmation and starts one; otherwise
    /// it only resets the label and clears isUpdate.
    /// </summary>
    void OnUpdate()
    {
        if (!isUpdate)
        {
            MessageBox message = new MessageBox();
            message.Show(CDataMgr.GetText(EClientText.E_CT_10689), gameObject,
                delegate
                {
                    isUpdate = true;
            //查找第一个低品质的物品
            int count = items.Count;
            // If no item has quality below 5, i stays 0.
            int i = 0;
            for (int n = 0; n < count; ++n )
            {
                if (items[n] != null && items[n].GetQuality() < 5)
                {
                    i = n;
                    break;
                }
            }
            //1.不是最后一个物品 2.是最后一个物品      
            if (i != (count - 1))
            {
                UpdateBtnLbl.text = CDataMgr.GetText(EClientText.E_CT_10693);
                // The controller turns to the page holding that item (index 7 gives page 1). The
                // button is then locked, and WaitASecond starts the first step half a second
                // later.
                curPage = i / 6;
                m_PageController.SendMessage("OnTurnToPage", curPage, SendMessageOptions.DontRequireReceiver);
                UpdateBtn.collider.enabled = false;
                StartCoroutine("WaitASecond");
            }
            else
            {
                UpdateBtnLbl.text = CDataMgr.GetText(EClientText.E_CT_10688);
            }
                    return;
                }, null);
        }
        else
        {
            UpdateBtnLbl.text = CDataMgr.GetText(EClientText.E_CT_10688);
            isUpdate = false;
        }
    }

    IEnumerator WaitASecond()
    {
        // Re-enables the button after the half-second wait and then runs the first batch step.
        yield return new WaitForSeconds(0.5f);
        UpdateBtn.collider.enabled = true;
        UpdateBatch();
    }

    void UpdateBatch()
    {
        //是否跨页翻转
        bool isWait = false;
        // Only when there are several pages and the current one is not the last does it look for
        // the page now centred, meaning the one whose combined x lies within 20 units of zero.
        if (pages.Count > 1 && curPage != (pages.Count - 1))
        {
            for (int i = 0; i < pages.Count; ++i)
            {
                float x_value = pages[i].transform.localPosition.x + m_PageController.transform.localPosition.x;
                if (x_value < 20 && x_value > -20)
                {
                    // If the centred page has no items left, it searches forward for the first
                    // page holding any and turns there; if none does, startIndex stays at the next
                    // page. isWait then adds half a second before the next send.
                    if (items[6 * i] == null) //第一个页面全空
                    {
                        bool isblank = true;
                        for (int j = 0; j < 6; ++j )
                        {
                            if (items[j + 6 * i] != null)
                            {
                                isblank = false;
                                break;
                            }
                        }
                        if (isblank)
                        {
                            bool isNotEmpty = false;
                            int startIndex = i+1;
                            for (int k = startIndex; k < pages.Count; ++k)
                            {
                                if (isNotEmpty)
                                {
                                    break;
                                }
                                for (int j = 0; j < 6; ++j)
                                {
                                    if (items[j + k * 6] != null)
                                    {
                                        startIndex = k;
                                        isNotEmpty = true;
                                        break;
                                    }
                                }
                            }
                            m_PageController.SendMessage("OnTurnToPage", startIndex, SendMessageOptions.DontRequireReceiver);
                            curPage = startIndex;
                            isWait = true;
                            break;
                        }
                    }
                }
            }
        }
        // The button stays locked until WaitForUpdateBatch runs.
        UpdateBtn.collider.enabled = false;
        StartCoroutine(WaitForUpdateBatch(isWait));
    }
    //翻页结束后判断是否继续下一轮
    IEnumerator WaitForUpdateBatch(bool isWait)
    {
        if (isWait)
        {
            yield return new WaitForSeconds(0.5f);
        }
        else
        {
            yield return new WaitForSeconds(0f);
        }
        UpdateBtn.collider.enabled = true;
        isUpdate = false;
        // Each step sends only the first remaining item of quality below 5.
        for (int i = 0; i < items.Count; ++i)
        {
            CItem item = items[i];
            if (item == null)
            {
                continue;
            }
            if (item.GetQuality() < 5)
            {
                int iCount = itemList.Count;
                for (int j = 0; j < iCount; ++j)
                {
                    // The cell showing the same item id becomes the one-based selected cell, which
                    // PlaySelectEffect uses as the effect's start. The items entry at that cell
                    // index is nulled, so the next redraw empties that cell; this depends on both
                    // lists being aligned.
                    if (itemList[j].GetItem() != null && itemList[j].GetItem().m_lItemID == item.m_lItemID)
                    {
                        Client.PetMgr.PetSkillActiveSelect = j + 1;
                        items[j] = null;                        
                    }
                }
                CClientSendMessage.SendPetSkillActiveBatch(item.m_lItemID);
                isUpdate = true;
                break;
            }
        }
        // With nothing left to send, isUpdate stays false and the label returns to its idle text.
        if (isUpdate)
        {
            UpdateBtnLbl.text = CDataMgr.GetText(EClientText.E_CT_10693);
        }
        else
        {
            UpdateBtnLbl.text = CDataMgr.GetText(EClientText.E_CT_10688);
        }
    }

    //龙骨高阶注灵道具使用结果
    void HandlePetSkillActive(int type)
    {
        // A luck value of zero closes the panel and refreshes the slot of the last skill with a
        // non-zero skill item id. Type 3 only recomputes the chance and the bar. Any other type is
        // stored for RefreshBag and plays the flying effect.
        PBPetSkillList pSkillActive = pet.GetActivePetSkillList();
        if (pSkillActive.luckyValue == 0)
        {
            gameObject.SetActive(false);
            int numSkill = pSkillActive.petSkill.Count;
            for (int i = numSkill - 1; i >= 0; --i)
            {
                if (pSkillActive.petSkill[i].skillItemId != 0)
                {
                    Client.DoPetSkillRefresh(pSkillActive.petSkill[i].slot);
                    break;
                }
            }
            return;
        }
        else if(type == 3)  //扣血
        {
            RefreshUI();
        }       
        else
        {
            updateType = type;
            PlaySelectEffect();
        }
    }

    void PlaySelectEffect()
    {
        GameObject go = (GameObject)Resources.Load("Prefab/UI/PetSkillActiveVirtue");
        GameObject effect = NGUITools.AddChild(gameObject, go);
        effect.transform.localScale = Vector3.one;

        // Applies the same grid formula as AddSkillCell to the selected cell's zero-based
        // position, so the effect starts over that cell's spot on a page.
        int petSkillSelect = Client.PetMgr.PetSkillActiveSelect - 1;
        float x_value = -130 + (petSkillSelect % 3) * 130;
        float y_value = (petSkillSelect % 6 > 2) ? -60 : 60;
        effect.transform.localPosition = new Vector3(x_value, y_value, 0);
        PetSkillActiveVirtue priseEffect = effect.GetComponent<PetSkillActiveVirtue>();
        if (priseEffect != null)
        {
            priseEffect.InitSpriteAnimation();
            // The target x follows the bar's fill: at sliderValue 0.5 it is -192 + 0.5 × 590 ×
            // 0.65 = -0.25, with y at -200.
            priseEffect.PalyMoveEffect(effect.transform.localPosition, new Vector3(-192 + expBar.sliderValue * 590 * 0.65f, -200 + 0, 0), 500);
        }      
    }

    void RefreshBag()
    {
        // Finds the centred page the same way UpdateBatch does, then redraws that page's six
        // cells. Only cells still showing an item are set again, which empties the one whose items
        // entry was nulled.
        int count = pages.Count;
        for (int j = 0; j < count; ++j)
        {
            float x_value = pages[j].transform.localPosition.x + m_PageController.transform.localPosition.x;
            if (x_value < 20f && x_value > -20f)
            {
                curPage = j;
                break;
            }
        }
        int items_index = curPage * 6;
        //刷新数据
        for (int i = items_index; i < (items_index + 6); ++i)
        {
            if (itemList[i].GetItem() != null)
            {
                itemList[i].SetItem(items[i]);
            }
        }
        RefreshUI();
        // Continues the batch only after a type 2 result and while the run has not been stopped.
        if (updateType == 2 && isUpdate)
        {
            UpdateBatch();
        }
    }
    //购买道具
    void OnAdvance()
    {
        // The price and wish gain come from the first Pet_config row and appear in the
        // confirmation; confirming sends the buy-wish request.
        WDBSheetLine line = CDataMgr.Pet_config.GetDataByNumber(0);
        int YB = line.GetData<int>(WDB_Pet_config.buy);
        int gWish = line.GetData<int>(WDB_Pet_config.addWish);
        string str = string.Format(CDataMgr.GetText(EClientText.E_CT_10692), YB, gWish);
        MessageBox message = new MessageBox();
        message.Show(str, gameObject, delegate
        {
            CClientSendMessage.SendPetSkillAddWish();
            return;
        }, null);
    }

    //按照itemID查找
    void itemsUpdate(long itemID)
    {
        // Nulls the first items entry with the given id; the matching cell keeps showing the item
        // until the next redraw.
        int count = items.Count;
        for (int i = 0; i < count; ++i)
        {
            if (items[i] != null && items[i].m_lItemID == itemID)
            {
                items[i] = null;
                break;
            }
        }
    }

    void OnTurnPage()
    {
        // Redraws every cell from items. A cell showing an item takes its items entry, which may
        // now be null, and an empty cell stays empty.
        int count = itemList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (itemList[i].GetItem() != null)
            {
                itemList[i].SetItem(items[i]);
            }
            else
            {
                itemList[i].SetItem(null);
            }
        }
    }
}
