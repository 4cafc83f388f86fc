/*
 * Drives one row of the daily-quest table: a header row when given no quest, or a quest row with
 * description, award and state-dependent buttons. Accepted and finishable quests expand the row.
 * On a first init, PaddedDailyQuest tweens the background height while Update feeds the growing
 * height to the table cell, and the tween's finish calls OnPadded, which sets the final size,
 * stars and action buttons. OnEnable resets the row to its shrunk look and subscribes to the
 * Client daily-quest events, and OnDisable unsubscribes, so a recycled row starts clean. Button
 * handlers check quest state, VIP flags and coin, confirm with a MessageBox, then call QuestMgr.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static QuestUI;

public class QuestDailyItem : MonoBehaviour
{
    public UISlicedSprite m_Back;
    public UISlicedSprite m_BackGround;
    public string m_BigSprite;
    public string m_ActiveSprite;
    public UILabel m_TodayCount;
    public UILabel m_QuestName;
    public UILabel m_Award;
    public UILabel m_AwardTitle;
    public UILabel m_QuestDesc;
    public UILabel m_Button;
    public GameObject m_DiamondBtn;
    public GameObject m_AbandonBtn;
    public GameObject m_AcceptBtn;
    public GameObject m_RefreshBtn;
    public GameObject m_FullBtn;
    public UISprite m_Line;
    public GameObject m_QuestUI;

    /// <summary>
    /// Star instances currently shown on this row; DisplayStar and DestoryAllStar destroy them and
    /// clear the set, so a reused row never stacks old stars.
    /// </summary>
    private HashSet<QuestStarDisplay> stars;
    /// <summary>
    /// Loaded from Resources on the first DisplayStar call and kept for later calls.
    /// </summary>
    private GameObject starPrefab;

    private Quest m_Quest;
    /// <summary>
    /// Moves Shrinked to Padding while the tween runs, then to Padded in OnPadded; only Padding
    /// makes Update resize the cell.
    /// </summary>
    private ItemPaddingState mCurrentItemPaddingState = ItemPaddingState.Shrinked;

    private LKUITableViewCell mTableViewCell;
    private Transform mBackGroundTransform;

    /// <summary>
    /// Raised every frame while the row is growing, with this cell, so the owner can lay out the
    /// table again.
    /// </summary>
    public QuestItemSizeChanging itemSizeChanging;

    /// <summary>
    /// Local Y scales of the background; the cell height is this scale times the background's
    /// relativeSize.y, as Update and OnPadded compute it.
    /// </summary>
    public float paddedScaleY = 170f;
    public float shrinkedScaleY = 100f;
    /// <summary>
    /// Raised from OnDisable with this cell.
    /// </summary>
    public QuestItemDisable itemDisable;
    /// <summary>
    /// Caches the cell and background transform and creates the star set; OnEnable relies on all
    /// three, and Unity runs Awake before the first OnEnable.
    /// </summary>
    void Awake ()
    {
        mTableViewCell = GetComponent<LKUITableViewCell>();
        mBackGroundTransform = m_BackGround.transform;

        stars = new HashSet<QuestStarDisplay>();
    }

    void OnEnable ()
    {
        // A recycled row may still hold stars from its previous quest.
        DestoryAllStar();

        m_Quest = null;
        m_BackGround.spriteName = m_ActiveSprite;
        m_BackGround.MakePixelPerfect();
        // Background and cell go back to the shrunk height; here the cell height is shrinkedScaleY
        // itself, not multiplied by relativeSize.y.
        mBackGroundTransform.localScale = new Vector3(mBackGroundTransform.localScale.x, shrinkedScaleY, mBackGroundTransform.localScale.z);
        Layout(false);
        mTableViewCell.cellSize = new Vector2(mTableViewCell.cellSize.x, shrinkedScaleY);
        mCurrentItemPaddingState = ItemPaddingState.Shrinked;

        // Stops a TweenScale left over from a previous expansion, so it can neither keep scaling
        // nor fire OnPadded on the new content.
        TweenScale tween = m_BackGround.GetComponent<TweenScale>();
        if (tween != null)
        {
            tween.enabled = false;
        }

        // Each enable adds these handlers once, and OnDisable removes the same three.
        Singleton<Client>.Instance.DailyQuestRefresh += RefreshQuestStar;
        Singleton<Client>.Instance.DailyQuestAccepted += OnDailyQuestAccepted;
        Singleton<Client>.Instance.DailyQuestFinishable += OnDailyQuestFinishable;
    }

    void OnDisable()
    {
        if (itemDisable != null)
        {
            itemDisable(mTableViewCell);
        }

        Singleton<Client>.Instance.DailyQuestRefresh -= RefreshQuestStar;
        Singleton<Client>.Instance.DailyQuestAccepted -= OnDailyQuestAccepted;
        Singleton<Client>.Instance.DailyQuestFinishable -= OnDailyQuestFinishable;
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// A null quest builds the header row; otherwise isListFirstInit chooses between the animated
    /// expansion (true) and jumping straight to the expanded look (false).
    /// </summary>
    public void InitItem (Quest quest, bool isListFirstInit)
    {
        if (quest == null)
        {
            m_Quest = null;
            InitHeader();
        }
        else
        {
            m_Quest = quest;
            InitItem(isListFirstInit);
        }
    }

    void Update ()
    {
        if (mCurrentItemPaddingState == ItemPaddingState.Padding)
        {
            // Tracks the tween frame by frame; for example, a scale y of 135 with relativeSize.y
            // of 1 gives a 135-high cell.
            mTableViewCell.cellSize = new Vector2(mTableViewCell.cellSize.x, mBackGroundTransform.localScale.y * m_BackGround.relativeSize.y);
            if (itemSizeChanging != null)
            {
                itemSizeChanging(mTableViewCell);
            }
        }
    }

    void InitHeader()
    {
        // The header hides all quest widgets and shows only the count and description.
        Layout(true);

        string todayCount = CDataMgr.GetText(EClientText.E_CT_3017);
        // If the count text is missing, the count and description labels keep whatever they showed
        // before.
        if(todayCount ==null)
        {
            return;
        }
        
        int questCount = Client.QueryDayCountByType(DayCountEnum.DC_DAILY_QUEST);
        int maxQuestCount = Client.QueryDayCountByType(DayCountEnum.DC_DAILY_QUEST_COUNT);
        // Completed and maximum daily counts fill the first two placeholders of the format text.
        m_TodayCount.text = string.Format(todayCount, questCount, maxQuestCount);
        
        // Item id read from config entry (1, 3); RefreshQuestStar and OnRefreshBtnClick read the
        // same entry, and its bag count fills the description.
        int foodCookiesID = CDataMgr.Renovate_Config.GetData<int>(1, 3);
        int foodCookiesCount = Client.Inventory.CountInBagItem(foodCookiesID);
        m_QuestDesc.text = String.Format(CDataMgr.GetText(EClientText.E_CT_3448), foodCookiesCount);
        Vector3 pos = m_QuestDesc.transform.localPosition;
        m_QuestDesc.transform.localPosition = pos;
    }
    
    void InitItem(bool isFirstInit)
    {
        Layout(false);

        // Target is refreshed first so the description reads its current value.
        m_Quest.RefreshDailyQuestTarget();
        m_QuestDesc.text = m_Quest.Target;
        m_Award.text = m_Quest.DailyAwardText;
        
        // Accepted and Finishable expand the row and switch to the doubled award text; Acceptable
        // stays shrunk with the base award and the accept button that Layout showed; other states
        // get only the layout and texts above.
        switch (m_Quest.State)
        {
            case QuestState.QS_Accepted:
                if (isFirstInit)
                {
                    PaddedDailyQuest();
                }
                else
                {
                    OnPadded();
                }

                m_Award.text = m_Quest.DailyAwardTextDouble;
                m_Button.text = CDataMgr.GetText(EClientText.E_CT_3022);
                ChangeQuestName(m_Quest.Name, true);
                m_AcceptBtn.SetActive(false);
                break;
            case QuestState.QS_Finishable:
                if (isFirstInit)
                {
                    PaddedDailyQuest();
                }
                else
                {
                    OnPadded();
                }
                m_Button.text = CDataMgr.GetText(EClientText.E_CT_3008);
                m_Award.text = m_Quest.DailyAwardTextDouble;
                ChangeQuestName(m_Quest.Name, true);
                m_AcceptBtn.SetActive(false);
                break;
            case QuestState.QS_Acceptable:
                ChangeQuestName(m_Quest.Name, false);
                break;
        }
        
    }

    /// <summary>
    /// Row mode for header (true) or quest (false); the four action buttons and the line are always
    /// hidden here and only OnPadded shows them.
    /// </summary>
    public void Layout(bool isTop)
    {
        m_QuestName.gameObject.SetActive(!isTop);
        m_Award.gameObject.SetActive(!isTop);
        m_AwardTitle.gameObject.SetActive(!isTop);
        m_Button.gameObject.SetActive(!isTop);
        m_AcceptBtn.gameObject.SetActive(!isTop);
        m_TodayCount.gameObject.SetActive(isTop);
        m_QuestDesc.gameObject.SetActive(true);
        m_Line.gameObject.SetActive(false);
        
        m_DiamondBtn.gameObject.SetActive(false);
        m_AbandonBtn.gameObject.SetActive(false);
        m_RefreshBtn.gameObject.SetActive(false);
        m_FullBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts expansion: sets the big sprite, puts the scale back at shrinkedScaleY, then tweens Y
    /// up to paddedScaleY over 0.5 seconds.
    /// </summary>
    void PaddedDailyQuest()
    {
        m_BackGround.spriteName = m_BigSprite;
        m_BackGround.MakePixelPerfect();
        mBackGroundTransform.localScale = new Vector3(mBackGroundTransform.localScale.x, shrinkedScaleY, mBackGroundTransform.localScale.z);
        // Update starts copying the growing height into the cell from the next frame.
        mCurrentItemPaddingState = ItemPaddingState.Padding;

        TweenScale tween = UITweener.Begin<TweenScale>(m_BackGround.gameObject, 0.5f);
        tween.from = mBackGroundTransform.localScale;
        tween.to = new Vector3(mBackGroundTransform.localScale.x, paddedScaleY, mBackGroundTransform.localScale.z);
        tween.eventReceiver = this.gameObject;
        // The tween sends OnPadded to this object by name when it ends, so renaming OnPadded stops
        // the row from finishing its expansion.
        tween.callWhenFinished = "OnPadded";
    }

    /// <summary>
    /// End state of an expansion, reached from the tween or called directly; setting Padded stops
    /// Update's per-frame resizing.
    /// </summary>
    void OnPadded()
    {
        mCurrentItemPaddingState = ItemPaddingState.Padded;

        DisplayStar(m_Quest.Level);
        m_BackGround.spriteName = m_BigSprite;
        m_BackGround.MakePixelPerfect();

        // Snaps the scale to paddedScaleY, so a direct call without a tween gets the same final
        // size.
        mBackGroundTransform.localScale = new Vector3(mBackGroundTransform.localScale.x, paddedScaleY, mBackGroundTransform.localScale.z);
        mTableViewCell.cellSize.y = m_BackGround.relativeSize.y * mBackGroundTransform.localScale.y;

        m_AcceptBtn.gameObject.SetActive(false);
        // Shown for both Accepted and Finishable; OnRefreshBtnClick hands the quest in when it is
        // Finishable and rerolls it when it is Accepted.
        m_RefreshBtn.gameObject.SetActive(true);
        m_Line.gameObject.active = true;
        
        // A finishable quest offers no diamond, full or abandon action; otherwise diamond and full
        // follow the two VIP flags and abandon is always offered.
        if (m_Quest.State == QuestState.QS_Finishable)
        {
            m_DiamondBtn.gameObject.SetActive(false);
            m_FullBtn.gameObject.SetActive(false);
            m_AbandonBtn.gameObject.SetActive(false);
        }
        else
        {
            if (Client.VipMgr.Vip.CanTaskDone == true)
            {
                m_DiamondBtn.gameObject.SetActive(true);
            }

            if (Client.VipMgr.Vip.CanTaskFull == true)
            {
                m_FullBtn.gameObject.SetActive(true);
            }

            m_AbandonBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Accepts this quest only when no daily quest is Accepted or Finishable, so at most one daily
    /// quest is in progress; otherwise a system text is shown.
    /// </summary>
    void OnAcceptBtnClick()
    {
        bool noExist = true;

        foreach (int index in Client.QuestMgr.DailyQuests)
        {
            Quest quest = Client.QuestMgr.GetQuest(index);

            if (quest.State == QuestState.QS_Accepted || quest.State == QuestState.QS_Finishable)
            {
                noExist = false;
                break;
            }
        }

        if (noExist)
        {
            Client.QuestMgr.AcceptedDailyQuest(m_Quest.ID);
        }
        else
        {
            Client.ShowSystemText(EClientText.E_CT_3021);
        }
    }

    // 钻石
    void OnDiamondBtnClick()
    {
        // Finishes the accepted quest with coin: needs the VIP CanTaskDone flag and at least
        // FinishedDailyCoin, else the cash screen opens.
        if (m_Quest.State == QuestState.QS_Accepted)
        {
            if (Client.VipMgr.Vip.CanTaskDone)
            {
                bool hasEnoughDiamond = Client.ClientRole.coin >= CPlayerConfig.FinishedDailyCoin;

                if (hasEnoughDiamond == true)
                {
                    MessageBox confirmBox = new MessageBox();
                    string content = string.Format(CDataMgr.GetText(EClientText.E_CT_3023), CPlayerConfig.FinishedDailyCoin, CDataMgr.GetText(EClientText.E_CT_3008));

                    // The server call runs only from the confirm callback; cancel does nothing.
                    confirmBox.Show(content, this.gameObject, () =>
                    {
                        Client.QuestMgr.DiamondFinishedDailyQuest(m_Quest.ID);
                    }
                    , null);
                }
                else
                {
                    CashController.goToCash(this.gameObject);
                }
            }
        }
    }

    void OnAbandonBtnClick()
    {
        // Abandoning asks for no confirmation.
        if (m_Quest.State == QuestState.QS_Accepted)
        {
            Client.QuestMgr.AbandonDailyQuest(m_Quest.ID);
        }
    }

    /// <summary>
    /// Same flow as the diamond button, gated by CanTaskFull and priced at RfreshFullQuestCoin.
    /// </summary>
    void OnFullBtnClick()
    {
        if (m_Quest.State == QuestState.QS_Accepted)
        {
            if (Client.VipMgr.Vip.CanTaskFull == true)
            {
                bool hasEnoughDiamond = Client.ClientRole.coin >= CPlayerConfig.RfreshFullQuestCoin;

                if (hasEnoughDiamond == true)
                {
                    MessageBox confirmBox = new MessageBox();
                    string content = String.Format(CDataMgr.GetText(EClientText.E_CT_3023), CPlayerConfig.RfreshFullQuestCoin, CDataMgr.GetText(EClientText.E_CT_3026));

                    confirmBox.Show(content, this.gameObject, () =>
                    {
                        Client.QuestMgr.RefreshFullStarDailyQuest(m_Quest.ID);
                    }
                    , null);
                }
                else
                {
                    CashController.goToCash(this.gameObject);
                }
            }
        }
    }

    void OnRefreshBtnClick()
    {
        // A finishable quest is handed in through this button.
        if (m_Quest.State == QuestState.QS_Finishable)
        {
            Client.QuestMgr.FinishedDailyQuest(m_Quest.ID);
        }

        // An accepted quest is rerolled, paid with the bag item from config entry (1, 3) when any
        // is held, or with RefreshDailyCoin otherwise.
        if (m_Quest.State == QuestState.QS_Accepted)
        {
            int foodCookiesID = CDataMgr.Renovate_Config.GetData<int>(1, 3);
            CItem foodCookiesItem = new CItem();
            int foodCookiesCount = Client.Inventory.CountInBagItem(foodCookiesID);

            if (foodCookiesCount > 0)
            {
                MessageBox confirmBox = new MessageBox();
                foodCookiesItem.Init(foodCookiesID);
                // The cost shown in the confirmation is read from config entry (1, 4).
                int costCount = CDataMgr.Renovate_Config.GetData<int>(1, 4);
                string content = String.Format(CDataMgr.GetText(EClientText.E_CT_3449), costCount, foodCookiesItem.GetName());

                confirmBox.Show(content, this.gameObject, () =>
                {
                    Client.QuestMgr.RefreshDailyQuest(m_Quest.ID);
                }
                , null);
            }
            else
            {
                bool hasEnoughDiamond = Client.ClientRole.coin >= CPlayerConfig.RefreshDailyCoin;

                if (hasEnoughDiamond == true)
                {
                    MessageBox confirmBox = new MessageBox();
                    string content = string.Format(CDataMgr.GetText(EClientText.E_CT_3023), CPlayerConfig.RefreshDailyCoin, CDataMgr.GetText(EClientText.E_CT_3022));

                    confirmBox.Show(content, this.gameObject, () =>
                    {
                        Client.QuestMgr.RefreshDailyQuest(m_Quest.ID);
                    }
                    , null);
                }
                else
                {
                    CashController.goToCash(this.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// The server took the row's quest: the row opens up with its actions.
    /// </summary>
    void OnDailyQuestAccepted(int questId)
    {
        // Only the row holding this quest reacts; header rows have m_Quest null. The true flag
        // makes the row animate open.
        if (m_Quest != null && m_Quest.ID == questId)
        {
            InitItem(Client.QuestMgr.GetQuest(questId), true);
        }
    }

    /// <summary>
    /// The row's quest is done: the open row now offers only the hand-in.
    /// </summary>
    void OnDailyQuestFinishable(int questId)
    {
        if (m_Quest != null && m_Quest.ID == questId)
        {
            // False skips the animation and goes straight to OnPadded.
            InitItem(Client.QuestMgr.GetQuest(questId), false);
        }
    }

    /// <summary>
    /// Reacts to a reroll result: redraws stars at the new level and refreshes award and target
    /// texts.
    /// </summary>
    void RefreshQuestStar(int questId, int state, int level)
    {
        if (m_Quest != null && m_Quest.ID == questId)
        {
            // refresh star
            DisplayStar(level);

            // refresh award text
            m_Award.text = m_Quest.DailyAwardTextDouble;
            
            // refresh target text
            m_Quest.RefreshDailyQuestTarget();
            m_QuestDesc.text = m_Quest.Target;
            
            // make sure dont refresh finished quest
            if (m_Quest.State == QuestState.QS_Finishable)
            {
                m_DiamondBtn.gameObject.SetActive(false);
                m_FullBtn.gameObject.SetActive(false);
                m_AbandonBtn.gameObject.SetActive(false);
                m_Button.text = CDataMgr.GetText(EClientText.E_CT_3008);
            }
        }
        
        // The header row (no quest, count label visible) refreshes the bag item count after a
        // reroll may have used some.
        if (m_Quest == null && m_TodayCount.gameObject.activeSelf)
        {
            int foodCookiesID = CDataMgr.Renovate_Config.GetData<int>(1, 3);
            int foodCookiesCount = Client.Inventory.CountInBagItem(foodCookiesID);
            m_QuestDesc.text = String.Format(CDataMgr.GetText(EClientText.E_CT_3448), foodCookiesCount, 10);
        }
    }
    
    void ChangeQuestName(string name, bool accepting)
    {
        // The name sits inside the colour tag pair, and the accepted suffix text is appended after
        // it.
        m_QuestName.text = "[6fff20]" + name + "[-]";

        if(accepting)
        {
            m_QuestName.text += CDataMgr.GetText(EClientText.E_CT_3019);
        }
    }

    /// <summary>
    /// A level above MaxQuestStar returns early and keeps the current stars.
    /// </summary>
    void DisplayStar(int limitNum)
    {
        if (limitNum > CPlayerConfig.MaxQuestStar)
        {
            return;
        }

        DestoryAllStar();

        if (starPrefab == null)
        {
            starPrefab = (GameObject)Resources.Load("prefab/UI/QuestStar");
        }
        for (int i = 0; i < CPlayerConfig.MaxQuestStar; i++ )
        {
            // Stars run right to left 30 units apart: with five stars, x is 760, 730, 700, 670 and
            // 640.
            Vector3 localPos = new Vector3(760-i*30, -22, 0);
            QuestStarDisplay quest = (GameObject.Instantiate(starPrefab, localPos, Quaternion.identity) as GameObject).GetComponent<QuestStarDisplay>();
            // The flag is true from index limitNum on: level 3 of 5 gives false for stars 0 to 2
            // and true for 3 and 4.
            quest.displayStar((i >= limitNum), this.transform);
            stars.Add(quest);
        }
    }

    void DestoryAllStar()
    {
        foreach (QuestStarDisplay star in stars)
        {
            Destroy(star.gameObject);
        }

        stars.Clear();
    }
}
