/*
 * Fills the quest detail panel for the challenge manager's current index each time it is enabled.
 * It shows the title and description from the ChallengeQuest row, up to four condition rows and up
 * to three award items, plus either a finished stamp or a submit button. Conditions and items live
 * under two container objects created in OnEnable and destroyed in OnDisable, so every enable
 * rebuilds them from scratch. While enabled it listens for FinishedChallenge, so a submit that
 * completes the shown task flips the panel to finished.
 */
using System;

using UnityEngine;

public class ChallengeDetailController : MonoBehaviour
{
    public UILabel m_questTitle;
    public UILabel m_questDesc;
    public GameObject m_cellPrefab;
    public GameObject m_itemPrefab;
    
    GameObject m_conditions;
    GameObject m_items;

    /// <summary>
    /// Holds column 0 of the row. OnSubmitQuest sends nothing while this is 0 or negative, and
    /// FinishedTask compares incoming ids against it.
    /// </summary>
    int m_TaskID;

    public GameObject m_finishPrint;
    public GameObject m_submitButton;

    public UITexture m_background;
    
    void Awake()
    {
        DownloadBgTexture();
    }

    void OnDestroy()
    {
        ClearBgTextrue();
    }

    void OnEnable()
    {
        Client.Instance.FinishedChallenge += FinishedTask;
        WDBSheetLine line = CDataMgr.ChallengeQuest.GetDataByNumber(Client.ChallengeMgr.CurIndex);
        if (line != null)
        {
            m_conditions = NGUITools.AddChild(base.gameObject);
            
            m_items = NGUITools.AddChild(base.gameObject);
            
            int taskid = line.GetData<int>(0);
            
            m_questTitle.text = line.GetData<string>(1);
            
            m_questDesc.text = line.GetData<string>(2);
            
            ShowQuestCondition(line);

            ShowAwardItem(line);

            m_TaskID = line.GetData<int>(0);
            if (Client.ChallengeMgr.IsFinished(taskid))
            {
                m_finishPrint.SetActive(true);
                m_submitButton.SetActive(false);
            }
            else
            {
                m_finishPrint.SetActive(false);
                m_submitButton.SetActive(true);
            }
        }

    }

    private void DownloadBgTexture()
    {
        // The texture is placed on a new material built from this shader and assigned to the
        // background widget.
        Shader shader = Shader.Find("Unlit/Transparent Colored");
        Material mt = new Material(shader);
        m_background.material = mt;
        m_background.material.mainTexture = m_background.AysnLoadTex("Textures/UITexture/Challenge/changebusiness_back", ".png");
    }

    void ClearBgTextrue()
    {
        m_background = null;
    }

    void OnDisable()
    {
        Client.Instance.FinishedChallenge -= FinishedTask;
        if (m_conditions != null)
        {
            GameObject.Destroy(m_conditions);
        }
        if (m_items != null)
        {
            GameObject.Destroy(m_items);
        }
    }

    void FinishedTask(int taskID)
    {
        if (m_TaskID == taskID)
        {
            m_finishPrint.SetActive(true);
            m_submitButton.SetActive(false);
        }
    }

    void ShowQuestCondition(WDBSheetLine line)
    {
        Vector3 pos = new Vector3(-120, 0, 0);
        int index = 0;
        // Reads four condition slots of five columns each, starting at 6, 11, 16 and 21. In each
        // slot the first column is the type, the next the parameter, and the fifth the
        // description. A type of 0 or less leaves the slot out without using up a row position.
        for (int i = 6; i < 25; i += 5)
        {
            int type = line.GetData<int>(i);
            int param1 = line.GetData<int>(i + 1);
            string desc = line.GetData<string>(i + 4);
            if (type > 0)
            {
                GameObject go = NGUITools.AddChild(m_conditions, m_cellPrefab);
                // Rows stack downward 35 apart, counted only over shown conditions: the second
                // shown one sits at y = -45.
                pos.y = -10 - index * 35;
                go.transform.localPosition = pos;
                bool bFinished = false;
                // Condition types not listed here stay unfinished.
                switch ((ConditionTypes)type)
                {
                    case ConditionTypes.CT_Fariy:
                        bFinished = CultivateFairyUI.BFairyProprety(param1);
                        break;
                    case ConditionTypes.CT_PassScene:
                        bFinished = Client.BattleMgr.ContainsPassedScene(param1);
                        break;
                    case ConditionTypes.CT_BattleStar:
                        bFinished = BattleUI.GetBattleStarNumBySceneId(param1);
                        break;
                }
                ChallengeConditionCell cell = go.GetComponent<ChallengeConditionCell>();
                cell.SetData(desc, bFinished);
                index++;
            }
        }
    }

    void ShowAwardItem(WDBSheetLine line)
    {
        Vector3 pos = new Vector3(0,-200,0);
        int index = 0;
        // Reads three award slots of three columns, at 26, 29 and 32. Only type 1 is shown, with
        // the item id stored as text in the next column and the count after it. A non-numeric id
        // makes Convert.ToInt32 throw.
        for (int i = 26; i <= 34; i += 3)
        {
            int type = line.GetData<int>(i);
            if (type == 1)
            {
                string param1 = line.GetData<string>(i+1);
                int param2 = line.GetData<int>(i + 2);
                int item = Convert.ToInt32(param1);
                if (item > 0)
                {
                    GameObject go = NGUITools.AddChild(m_items, m_itemPrefab);
                    pos.x = -100 + index * 100;
                    go.transform.localPosition = pos;
                    ItemCellProto cell = go.GetComponent<ItemCellProto>();
                    cell.SetItemProto(item);
                   
                    // With a count of 0 or less the count setter is skipped.
                    if (param2 > 0)
                    {
                        cell.SetItemCountAdColor(param2);
                    }
                    index++;
                }
            }
        }
    }

    void OnCloseQuest()
    {
        this.gameObject.SetActive(false);

    }

    void OnSubmitQuest()
    {
        if (m_TaskID > 0)
        {
            CClientSendMessage.SendOccupationTaskSubmit(m_TaskID);
        }
    }
}
