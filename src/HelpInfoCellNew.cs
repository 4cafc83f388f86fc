/*
 * One entry of the help list. Init fills the name, level, wrapped description, icon and join
 * button from a HelpInfo, then rebuilds the award rows; each row is a label with as many lit stars
 * as its configured count. OnEnable redoes the button and the award rows once a HelpInfo with
 * award data is set. OnBtnClick checks the player's level and prerequisite quest, handles several
 * action types itself, and sends the rest to HelpInfoUI as an OnClickBtn message.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class HelpInfoCellNew : MonoBehaviour
{
    private ItemCellImageData m_Image;

    public UILabel DescLabel;
    public UILabel NameLabel;
    public UILabel LvLabel;


    private HelpInfo mHelpInfo;
    /// <summary>
    /// Award rows created by AddAwardLabelStar, kept so the next rebuild destroys them instead of
    /// stacking duplicates.
    /// </summary>
    private readonly List<GameObject> mAwardRows = new List<GameObject>();

    public GameObject HelpInfoUI;
    public GameObject JoinBtn;

    private readonly string MethodToSend = "OnClickBtn";
    private readonly int StarBetweenY = 30;
    private readonly int AwardTextBegin = 10420;
    private readonly int WordsPerLine = 8;
    /// <summary>
    /// Scene path of the hall role-info panel that receives the buy-stamina message.
    /// </summary>
    private readonly string RoleInoHallPath = "UI Root (2D)/Camera/MainUIPanel/GameHallUI/RoleInfo_TopLeft";

    void OnEnable()
    {
        // 节点配置出错
        if (mHelpInfo == null || mHelpInfo.AwardTypes == null || mHelpInfo.StarNums == null)
        {
            return;
        }
        // Only a ShowBtn of -1 shows the join button; any other value hides it.
        if (mHelpInfo.ShowBtn != -1)
        {
            JoinBtn.SetActive(false);
        }
        else
        {
            JoinBtn.SetActive(true);
        }
        this.AddAwardLabelStar();
    }

    void OnBtnClick()
    {
        // Checks run in order, level before prerequisite quest, so a player who fails both sees
        // only the level message.
        if (Client.ClientRole.level < mHelpInfo.Lv)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_1100), 1);
            return;
        }
        if (!CheckIfReqMissionIsDoneOrAccepted())
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_10355), 1);
            return;
        }
        if (mHelpInfo.ActionType == HelpActionType.GangBattle)
        {
            Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_GANG_BATTLE_TERRITORY_ENTER);
            return;
        }
        if (mHelpInfo.ActionType == HelpActionType.DailyMission)
        {
            Client.DoUINodeShow("Quest", true);
            Client.DoShowDailyQuest();
            return;
        }
        if (mHelpInfo.ActionType == HelpActionType.GoBattle)
        {
            CityControl.GetCitySceneControl().GoToBattle();
            HelpInfoUI.SetActive(false);
            return;
        }
        if (mHelpInfo.ActionType == HelpActionType.BuyForce)
        {
            // 模拟购买体力
            GameObject hall = GameObject.Find(RoleInoHallPath);
            if (hall == null)
            {
                Debug.LogWarning("LD: Not Find Info Hall");
                return;
            }
            hall.SendMessage("OnBuyStaminaClick", SendMessageOptions.DontRequireReceiver);
            return;
        }
        if(mHelpInfo.ActionType == HelpActionType.GoNPC)
        {
            // For GoNPC, the MethodName column carries the NPC ID; a non-numeric value makes
            // Convert.ToInt32 throw.
            CityControl.GetCitySceneControl().GoToNpc(Convert.ToInt32(mHelpInfo.MethodName));
 
            HelpInfoUI.SetActive(false);
            return;
        }
        // Remaining action types go to the controller's OnClickBtn, which accepts only LoadLevel
        // and OpenUI.
        HelpInfoUI.SendMessage(this.MethodToSend, mHelpInfo, SendMessageOptions.DontRequireReceiver);
    }

    private bool CheckIfReqMissionIsDoneOrAccepted()
    {
        // -1 means there is no prerequisite. Otherwise the quest counts if it is finished,
        // accepted or finishable.
        if (mHelpInfo.ReqMission == -1)
        {
            return true;
        }
        if (Client.QuestMgr.FinishedQuests.Contains(mHelpInfo.ReqMission))
        {
            return true;
        }
        if (Client.QuestMgr.AcceptedQuests.Contains(mHelpInfo.ReqMission))
        {
            return true;
        }
        if (Client.QuestMgr.FinishableQuests.Contains(mHelpInfo.ReqMission))
        {
            return true;
        }

        return false;
    }

    public void SetItemIcon(string icon)
    {
        if (string.IsNullOrEmpty(icon))
        {
            GetImage().SetImageData(null);
        }
        else
        {
            GetImage().SetImageData(icon);
        }
    }

    protected ItemCellImageData GetImage()
    {
        // Caches the first ItemCellImageData under this cell, inactive ones included, on first
        // use.
        if (m_Image == null)
        {
            m_Image = GetComponentsInChildren<ItemCellImageData>(true)[0];
        }
        return m_Image;
    }

	public void Init(HelpInfo hi)
    {
        this.mHelpInfo = hi;
        this.NameLabel.text = hi.Name;
        if (hi.Lv > 0)
        {
            // Level text is the localized level mark, a blank and the number; a level of 0 or
            // below hides the label instead.
            this.LvLabel.text = Singleton<InnerLocalization>.Instance.LevelMark + Singleton<InnerLocalization>.Instance.Blank + hi.Lv.ToString();
        }
        else
        {
            this.LvLabel.gameObject.SetActive(false);
        }

        InitDescLabel(hi.Desc);
        SetItemIcon(hi.Icon);
        if (mHelpInfo.ShowBtn != -1)
        {
            JoinBtn.SetActive(false);
        }
        else
        {
            JoinBtn.SetActive(true);
        }
        this.AddAwardLabelStar();
	}

    /// <summary>
    /// A description of 8 characters or fewer is shown unchanged. Longer text is cut into chunks of
    /// up to WordsPerLine characters, each followed by a line break, and any leftover shorter than
    /// the next chunk size is appended without a break.
    /// </summary>
    private void InitDescLabel(string strDesc)
    {
        this.DescLabel.gameObject.SetActive(false);
        int escapeLength = 0;
        if (strDesc.Length <= WordsPerLine)
        {
            DescLabel.gameObject.SetActive(true);
            DescLabel.text = strDesc;
            return;
        }

        StringBuilder sb = new StringBuilder();
        int wordsPerLine = WordsPerLine;
        int start = 0;

        // The wordsPerLine > 0 test ends the loop if the reductions below push the chunk size to
        // zero or less; otherwise start would never advance.
        for (int i = 0; wordsPerLine > 0 && start + wordsPerLine <= strDesc.Length; i++)
        {
            string singleLine = strDesc.Substring(start, wordsPerLine);
            start += wordsPerLine;
            sb.Append(singleLine);
            sb.Append(Singleton<InnerLocalization>.Instance.LineBreak);
            wordsPerLine = WordsPerLine;
            // Line breaks already present inside a chunk shorten the next line by their count.
            if (singleLine.Contains(Singleton<InnerLocalization>.Instance.LineBreak))
            {
                // The removed length equals the number of line-break occurrences times the length
                // of the line-break string.
                escapeLength = singleLine.Length - singleLine.Replace(Singleton<InnerLocalization>.Instance.LineBreak, "").Length;
                wordsPerLine -= escapeLength;
            }
            // Each of the builder's last two characters that is non-ASCII (code 128 or above)
            // shortens the next chunk by one more.
            if (sb[sb.Length - 1] >= 128)
            {
                wordsPerLine--;
            }
            if (sb[sb.Length - 2] >= 128)
            {
                wordsPerLine--;
            }
        }

        if (start < strDesc.Length)
        {
            sb.Append(strDesc.Substring(start));
        }
        DescLabel.gameObject.SetActive(true);
        DescLabel.text = sb.ToString();
    }

    /// <summary>
    /// 根据配置表 添加奖励治安说明和XX星以上可获得提示
    /// </summary>
    private void AddAwardLabelStar()
    {
        // Old rows are destroyed before the null check, so a cell with no award config ends up
        // with no rows.
        foreach (GameObject row in mAwardRows)
        {
            if (row != null)
            {
                Destroy(row);
            }
        }
        mAwardRows.Clear();
        if (mHelpInfo == null || mHelpInfo.AwardTypes == null || mHelpInfo.StarNums == null)
        {
            return;
        }
        GameObject labelAndStar = Resources.Load("Prefab/UI/NewHelp/LabelAndStar") as GameObject;
        for (int i = 0; i < mHelpInfo.AwardTypes.Length; i++)
        {
            // Award text IDs start at 10420 for award type 1, so type 3 reads text 10422.
            string awardStr = CDataMgr.GetText(AwardTextBegin + (int)mHelpInfo.AwardTypes[i] - 1);
            // StarNums is indexed in step with AwardTypes, so it needs at least as many entries.
            int starNum = mHelpInfo.StarNums[i];
            GameObject goLabelAndStar = NGUITools.AddChild(gameObject, labelAndStar);
            mAwardRows.Add(goLabelAndStar);
            // Rows stack downward 30 units apart: row 0 at y 0, row 2 at y -60.
            goLabelAndStar.transform.localPosition = new Vector3(0, -StarBetweenY * i, 0);
            HelpLabelAndStars las = goLabelAndStar.GetComponent<HelpLabelAndStars>();
            las.TextLabel.text = awardStr;
            GameObject[] stars = las.Stars;
            for (int j = 0; j < stars.Length; j++)
            {
                // Lights the first starNum stars; a count above the prefab's star count lights
                // them all.
                if (j < starNum)
                {
                    stars[j].SetActive(true);
                }
                else
                {
                    stars[j].SetActive(false);
                }
            }

        }
    }
}

public class HelpLabelAndStars : MonoBehaviour
{
    public UILabel TextLabel;
    public GameObject[] Stars;
}
