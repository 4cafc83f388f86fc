/*
 * Drives a ranking-award panel from events raised by the Client singleton. A step-info event fills
 * the rank and point labels, the reward table and the player's own reward row, then starts a
 * one-second countdown. A point-state event updates the ratio and diamond text. An award-success
 * event disables the claimed button and shows a floating tip. The received step decides which
 * award list of Client.PvPStrideRankMgr is shown, and whether the claim button sends a request
 * directly or opens a message box with two claim buttons whose states come from awardFlag and
 * pointFlag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using net_protocol;

public class PvSRankAward : MonoBehaviour
{
    public UILabel m_TitleLabel;
    public UILabel m_TimeLabel;
    public UILabel m_OrderLabel;
    public UILabel m_PointLabel;
    public UILabel m_ChangePointLabel;
    public UILabel m_ChangeDiamondLabel;
    public UILabel m_LastOrderPoint;
    public GameObject m_ItemPrefab;
    public GameObject m_CellPrefab;
    public GameObject m_CellParent;
    public GameObject m_MyAwardParent;
    public UIImageButton m_GetAwardBtn;

    // 时间更新标识
    bool m_updateTimeFlag = false;
    // 过去的时间
    float mDelta = 0.0f;
    // 剩余时间
    int seconds;
    // 当前段位
    int m_step = 0;

    // 积分段位领取铜钱奖励提示框
    public GameObject m_MsgBox;
    public UIImageButton m_AwardBtn;
    public UIImageButton m_PointBtn;

    // 最终段位显示鬼魂
    public UILabel m_GhostName;
    // 领取奖励按钮状态
    bool awardFlag = false;
    /// <summary>
    /// Set by RefreshPointStatus, true when its status is 0; OnGetAwardClick and CheckGetAwardBtn
    /// read it together with awardFlag.
    /// </summary>
    bool pointFlag = false;
    // 鬼魂ID
    int m_GhostID = 0;
    // 我的名次
    int myRank = 0;
    // 积分差值比例
    float myRatio = 0.0f;
    /// <summary>
    /// Diamond amount from the last point-state event, shown by RefreshMyRatio; it is 0 until that
    /// event arrives.
    /// </summary>
    float myDiamond = 0.0f;
    /// <summary>
    /// Found by DisplayGhost under the GhostAvatar node and kept so OnCloseClick can clear its
    /// animation; it stays null if no ghost model was shown.
    /// </summary>
    GhostAvatar avatar;

    /// <summary>
    /// Hidden on every enable and shown only by OnGhostClick.
    /// </summary>
    public GameObject m_soulInfo;

    /// <summary>
    /// Handlers are attached here and detached in OnDestroy, so they keep firing while the panel is
    /// hidden; each one must be removed there, or the singleton would keep calling into a destroyed
    /// component.
    /// </summary>
    void Awake()
    {
        Singleton<Client>.Instance.ConsumeStepInfo += RefreshUI;
        Singleton<Client>.Instance.ChangePointState += RefreshPointStatus;
        Singleton<Client>.Instance.GetAwardSuccess += AwardSuccess;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.ConsumeStepInfo -= RefreshUI;
        Singleton<Client>.Instance.ChangePointState -= RefreshPointStatus;
        Singleton<Client>.Instance.GetAwardSuccess -= AwardSuccess;
    }

    void OnEnable()
    {
        if (m_soulInfo != null)
        {
            m_soulInfo.SetActive(false);
        }
    }

    /// <summary>
    /// Handler for ConsumeStepInfo. The step picks the award list and title, rankIndex picks the
    /// player's own reward row, and hastime seeds the countdown that Update continues.
    /// </summary>
    void RefreshUI(int step, int rankIndex, int hastime, int btnStatus, int lastPoint)
    {
        myRank = rankIndex;
        // A btnStatus of 0 means the main reward is still claimable; the flag is reused later by
        // the message box and CheckGetAwardBtn.
        awardFlag = btnStatus == 0;
        m_GetAwardBtn.enable = awardFlag;
        // A rank of 0 or below counts as unranked: a fixed text replaces the number and lastPoint
        // is shown through a format text instead.
        if (rankIndex > 0)
        {
            m_OrderLabel.text = string.Format("{0} {1}", CDataMgr.GetText(EClientText.E_CT_7029), rankIndex);
            m_LastOrderPoint.text = string.Empty;
        }
        else
        {
            m_OrderLabel.text = CDataMgr.GetText(EClientText.E_CT_3178);
            m_LastOrderPoint.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3187), lastPoint);
        }
        m_PointLabel.text = string.Format("{0} {1}", CDataMgr.GetText(EClientText.E_CT_7207), Client.PvPStrideRankMgr.MyPoint);
        seconds = hastime;
        m_ChangePointLabel.text = string.Empty;
        m_TitleLabel.text = string.Empty;
        m_step = step;
        // Only the first, second and final sections are handled; any other step leaves the title
        // empty and the lists as they were.
        switch ((Sections)step)
        {
            case Sections.FirstAwardSection:
                RefreshRankList(Client.PvPStrideRankMgr.rankAward1, null);
                RefreshMyAwardList(rankIndex, Client.PvPStrideRankMgr.rankAward1);
                m_TitleLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3166), Client.PvPStrideRankMgr.BtnText1);
                break;
            case Sections.SecondAwardSection:
                RefreshRankList(Client.PvPStrideRankMgr.rankAward2, null);
                RefreshMyAwardList(rankIndex, Client.PvPStrideRankMgr.rankAward2);
                m_TitleLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3166), Client.PvPStrideRankMgr.BtnText2);
                break;
            case Sections.FinalAwardSection:
                // The final section claims through the message box, so the main button starts
                // disabled until RefreshPointStatus or AwardSuccess runs CheckGetAwardBtn.
                m_MsgBox.SetActive(false);
                m_GetAwardBtn.enable = false;
                RefreshRankList(Client.PvPStrideRankMgr.rankAward3, Client.PvPStrideRankMgr.rankPoint);
                RefreshMyAwardList(rankIndex, Client.PvPStrideRankMgr.rankAward3);
                RefreshMyRatio(Client.PvPStrideRankMgr.rankPoint);
                // Must run before DisplayGhost, which builds the ghost from m_GhostID.
                FindGhostIDFromWinner(Client.PvPStrideRankMgr.rankAward3);
                DisplayGhost();
                m_TitleLabel.text = CDataMgr.GetText(EClientText.E_CT_7164);
                break;
        }

        if (seconds > 0)
        {
            // While time remains, a positive rank from the manager overwrites the rank written
            // above from rankIndex.
            if (Client.PvPStrideRankMgr.MyRank > 0)
            {
                m_OrderLabel.text = string.Format("{0} {1}", CDataMgr.GetText(EClientText.E_CT_7029), Client.PvPStrideRankMgr.MyRank);
            }
            // Called once right away so the label is filled without waiting a second; this call
            // also uses up one second of the count.
            updateTimes();
            m_updateTimeFlag = true;
        }
        else
        {
            // With no time left the finished text is shown and the timer flag stays unset, so
            // Update never ticks.
            m_TimeLabel.text = CDataMgr.GetText(EClientText.E_CT_3171);
        }
    }

    /// <summary>
    /// Cells are stacked downward 116 units apart, starting at y 108. For example, index 0 sits at
    /// 108, index 1 at -8 and index 2 at -124. Existing children are removed first, so each call
    /// shows a single full set.
    /// </summary>
    void RefreshRankList(List<PBWorldRankAward> awards, List<PBWorldRankPointParam> points)
    {
        NGUITools.RemoveChild(m_CellParent.transform);
        int index = 0;
        Vector3 pos = Vector3.zero;
        foreach (PBWorldRankAward award in awards)
        {
            GameObject cell = NGUITools.AddChild(m_CellParent, m_CellPrefab);
            PvPstrideAwardCell awardCell = cell.GetComponent<PvPstrideAwardCell>();
            // Point data is passed only for the final section; the other sections pass null.
            awardCell.SetData(award.ceil, award.floor, award.awards, points);
            UIDragObject dragObj = cell.GetComponent<UIDragObject>();
            // Every row drags the shared parent, so dragging any row scrolls the whole list.
            dragObj.target = m_CellParent.transform;
            pos.y = 108 - 116*index;
            cell.transform.localPosition = pos;
            index++;
        }
    }

    /// <summary>
    /// Takes the first bracket whose range contains the rank, inclusive at both ends; for example,
    /// rank 5 matches floor 4 and ceil 10. When the rank is 0 or below, or no bracket matches, the
    /// previous reward row stays, because only ShowAwardItem clears it.
    /// </summary>
    void RefreshMyAwardList(int rank, List<PBWorldRankAward> awards)
    {
        if (rank > 0)
        {
            foreach (PBWorldRankAward award in awards)
            {
                if (award.floor <= rank && rank <= award.ceil)
                {
                    ShowAwardItem(award.awards);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Shows myRatio as a percentage and myDiamond, both stored by RefreshPointStatus; a ratio of
    /// 12.5 is written as "12.5%".
    /// </summary>
    void RefreshMyRatio(List<PBWorldRankPointParam> points)
    {
        m_ChangePointLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3168), string.Format("{0}%", myRatio));
        m_ChangeDiamondLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3184), myDiamond);
    }

    /// <summary>
    /// Walks the brackets and their awards in order and stops at the first type 3 award whose item
    /// Function value is 800, taking its param1 as m_GhostID. If none matches, m_GhostID keeps its
    /// earlier value, which starts at 0.
    /// </summary>
    void FindGhostIDFromWinner(List<PBWorldRankAward> awards)
    {
        foreach (PBWorldRankAward award in awards)
        {
            foreach (PBAward award2 in award.awards)
            {
                if (award2.type == 3)
                {
                    int type = CDataMgr.Item.GetData<int>((int)award2.param1, CItemTableField.Function);
                    if (type == 800)
                    {
                        m_GhostID = (int)award2.param1;
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the player's reward row. Only type 3 awards with a positive param1 get a cell, and
    /// skipped awards take no slot, so i counts placed cells.
    /// </summary>
    void ShowAwardItem(List<PBAward> awards)
    {
        NGUITools.RemoveChild(m_MyAwardParent.transform);
        Vector3 vPos = Vector3.zero;
        int i = 0;
        foreach (PBAward award in awards)
        {
            if (award.type == 3)
            {
                int itemProto = Convert.ToInt32(award.param1);
                if (itemProto > 0)
                {
                    GameObject item = NGUITools.AddChild(m_MyAwardParent, m_ItemPrefab);
                    // Cells go left to right 82 units apart from x -80; the first sits at -80, the
                    // second at 2 and the third at 84.
                    vPos.x = -80 + i * 82;
                    item.transform.localPosition = vPos;
                    ItemCellProto itemProtoScript = item.GetComponent<ItemCellProto>();
                    itemProtoScript.SetItemProto(itemProto);
                    BoxCollider bColl = itemProtoScript.collider as BoxCollider;
                    Vector3 bSize = bColl.size;
                    bSize.z = -13f;
                    bColl.size = bSize;
                    // A count is drawn only when param2 is positive.
                    if (award.param2 > 0)
                    {
                        itemProtoScript.SetItemCountAdColor_ab(award.param2);
                    }
                    i++;
                }
            }
        }
        return;
    }

    /// <summary>
    /// Builds a CItem from m_GhostID to read the ghost's quality, name and monster id, writes the
    /// name in its quality color, and plays its model in the GhostAvatar node when a model exists.
    /// </summary>
    void DisplayGhost()
    {
        CItem Ghost = new CItem();
        Ghost.Init(m_GhostID, 0, 0, string.Empty);
        string colorStr = WDB_GhostColor.GetGhostTameColor(Ghost.ConstGhost.GetQualityLevel());
        // The [color]text[-] form is NGUI color markup.
        m_GhostName.text = string.Format("[{0}]{1}[-]", colorStr, Ghost.ConstGhost.GetName());
        ModelPlayer modelPlayer = Client.GhostMar.GetMonsterModel(Ghost.ConstGhost.GetMonsterID());
        // Without a model only the name is updated, and avatar keeps any earlier reference.
        if (modelPlayer != null)
        {
            // The node is shown before GameObject.Find because Find returns only active objects.
            Client.DoUINodeShow("GhostAvatar", true);
            string textActor = Client.GhostMar.GetActorClipByID(modelPlayer.Actor);
            GameObject showGhost = GameObject.Find("GhostAvatar");
            if (showGhost != null)
            {
                // Passing true also searches inactive children.
                avatar = showGhost.GetComponentsInChildren<GhostAvatar>(true)[0];
                if (avatar != null)
                {
                    avatar.PlayAnimation(Ghost.ConstGhost.GetID(), textActor, modelPlayer.Before, modelPlayer.After, 0.8f);
                }
            }
        }
    }

    /// <summary>
    /// On step 3 this opens the message box and enables its two buttons from the stored flags; on
    /// any other step it sends the claim request for m_step and myRank at once.
    /// </summary>
    void OnGetAwardClick()
    {
        if (m_step == 3)
        {
            m_MsgBox.SetActive(true);
            m_AwardBtn.enable = awardFlag;
            m_PointBtn.enable = pointFlag;
        }
        else
        {
            CClientSendMessage.SendPvSConsumeGetAward(m_step, myRank);
        }
    }

    /// <summary>
    /// Step 3 closes the final-award node and the ghost view after stopping the animation; other
    /// steps close the normal award node. Both paths return to the rank UI.
    /// </summary>
    void OnCloseClick()
    {
        if (m_step == 3)
        {
            if (avatar != null)
            {
                avatar.ClearAnimation();
            }
            Client.DoUINodeShow("GhostAvatar", false);
            Client.DoUINodeShow("PvPstrideRankFinalAward", false);
        }
        else
        {
            Client.DoUINodeShow("PvPstrideRankAward", false);
        }
        Client.DoUINodeShow("PvPStrideRankUI", true);
    }

    /// <summary>
    /// mDelta is reset to 0 rather than reduced by one second, so the leftover fraction is dropped
    /// and each tick takes at least a full second.
    /// </summary>
    void Update()
    {
        if (m_updateTimeFlag)
        {
            mDelta += Time.deltaTime;
            if (mDelta >= 1.0f)
            {
                updateTimes();
                mDelta = 0.0f;
            }
        }
    }

    /// <summary>
    /// Shows the current count and then decrements it, so a start of N shows N down to 1, and the
    /// next call shows the finished text and stops the ticking. For example, 3725 seconds gives
    /// hour 1, min 62 % 60 = 2 and secs 5, shown as "01:02:05".
    /// </summary>
    void updateTimes()
    {
        if (seconds > 0)
        {
            int hour = seconds / 3600 % 60;
            int min = seconds / 60 % 60;
            int secs = seconds % 60;
            string str = string.Format("{0:d2}:{1:d2}:{2:d2}", hour, min, secs);
            m_TimeLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3167), str);
            seconds--;
        }
        else
        {
            m_updateTimeFlag = false;
            m_TimeLabel.text = CDataMgr.GetText(EClientText.E_CT_3171);
        }
    }

    /// <summary>
    /// Handler for ChangePointState; a status of 0 means the point reward can still be claimed.
    /// </summary>
    void RefreshPointStatus(int status, float ratio, int diamond)
    {
        pointFlag = status == 0;
        myDiamond = diamond;
        myRatio = ratio;
        RefreshMyRatio(Client.PvPStrideRankMgr.rankPoint);
        // Uses m_step, so the main button changes only while the panel is on step 3 or 4.
        CheckGetAwardBtn(m_step);
    }

    /// <summary>
    /// Message box button that claims step 3; AwardSuccess then disables it.
    /// </summary>
    void OnAwardClick()
    {
        CClientSendMessage.SendPvSConsumeGetAward(3, myRank);
    }

    /// <summary>
    /// Message box button that claims step 4, the point reward.
    /// </summary>
    void OnPointClick()
    {
        CClientSendMessage.SendPvSConsumeGetAward(4, myRank);
    }

    void OnCloseBoxClick()
    {
        m_MsgBox.SetActive(false);
    }

    /// <summary>
    /// Handler for GetAwardSuccess: it shows a green tip above the button that was claimed and
    /// disables that button. The point tip also appends the score. awardFlag and pointFlag are not
    /// changed here; CheckGetAwardBtn reads their current values.
    /// </summary>
    void AwardSuccess(int step, int score)
    {
        switch ((Sections)step)
        {
            case Sections.FirstAwardSection:
                TextTip.Add("Prefab/UI/TextTip", m_GetAwardBtn.gameObject, CDataMgr.GetText(EClientText.E_CT_7087), Color.green, Vector3.zero);
                m_GetAwardBtn.enable = false;
                break;
            case Sections.SecondAwardSection:
                TextTip.Add("Prefab/UI/TextTip", m_GetAwardBtn.gameObject, CDataMgr.GetText(EClientText.E_CT_7087), Color.green, Vector3.zero);
                m_GetAwardBtn.enable = false;
                break;
            case Sections.FinalAwardSection:
                TextTip.Add("Prefab/UI/TextTip", m_AwardBtn.gameObject, CDataMgr.GetText(EClientText.E_CT_7087), Color.green, Vector3.zero);
                m_AwardBtn.enable = false;
                CheckGetAwardBtn(step);
                break;
            case Sections.PointAwardSection:
                TextTip.Add("Prefab/UI/TextTip", m_PointBtn.gameObject, CDataMgr.GetText(EClientText.E_CT_3174) + score.ToString(), Color.green, Vector3.zero);
                m_PointBtn.enable = false;
                CheckGetAwardBtn(step);
                break;
        }
    }

    /// <summary>
    /// Acts only for steps 3 and 4, keeping the main button enabled while either flag is true and
    /// disabling it once both are false; other steps leave it untouched.
    /// </summary>
    void CheckGetAwardBtn(int step)
    {
        if (step == 3 || step == 4)
        {
            if (!awardFlag && !pointFlag)
            {
                m_GetAwardBtn.enable = false;
            }
            else
            {
                m_GetAwardBtn.enable = true;
            }
        }
    }

    /// <summary>
    /// Opens the soul info panel only after a ghost id has been found.
    /// </summary>
    void OnGhostClick()
    {
        if (m_soulInfo != null && m_GhostID > 0)
        {
            SoulInfoPanel info = m_soulInfo.GetComponent<SoulInfoPanel>();
            info.SetMonsterInfo(m_GhostID);
            m_soulInfo.SetActive(true);
        }
    }
}
