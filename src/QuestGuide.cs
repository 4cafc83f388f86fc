/*
 * Shows a guide panel for the quest named by QuestMgr.GuideQuestId: an NPC portrait or scene image
 * plus a label, refreshed on quest, guide and condition events. Clicking it sends the player to
 * the right NPC, opens the discuss center, or starts a battle, based on quest state and Direct.
 * For an accepted quest, Direct -1, -2 or -3, below 1000, and 1000 or more each take their own
 * branch. When GuideQuestId is 0, it shows the accept-NPC portrait of CPlayerConfig.DefaultQuest,
 * and clicking reports the lowest level that unlocks a main quest.
 */
using UnityEngine;
using System;

public class QuestGuide : MonoBehaviour
{
    public GuideViewController m_GuideViewController;
    private UITexture m_Texture;
    private UILabel m_Label;

    void Awake()
    {
        // Caches the first child UITexture and UILabel, inactive ones included, before RefreshUI
        // needs them.
        m_Texture = this.GetComponentsInChildren<UITexture>(true)[0];
        m_Label = this.GetComponentsInChildren<UILabel>(true)[0];
        
        // Handlers are removed in OnDestroy rather than OnDisable, so the panel keeps refreshing
        // while inactive.
        Singleton<Client>.Instance.QuestAccepted += this.RefreshUI;
        Singleton<Client>.Instance.QuestFinished += this.RefreshUI;
        Singleton<Client>.Instance.QuestFinishbale += this.RefreshUI;
        Singleton<Client>.Instance.GuideUpdate += this.OnGuideUpdate;
        Singleton<Client>.Instance.ConditionUpdate += this.OnGuideUpdate;

        RefreshUI();
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.QuestAccepted -= this.RefreshUI;
        Singleton<Client>.Instance.QuestFinished -= this.RefreshUI;
        Singleton<Client>.Instance.QuestFinishbale -= this.RefreshUI;
        Singleton<Client>.Instance.GuideUpdate -= this.OnGuideUpdate;
        Singleton<Client>.Instance.ConditionUpdate -= this.OnGuideUpdate;
        m_Texture.material.mainTexture = null;
        m_Texture = null;
        m_Label = null;
    }

    void OnGuideUpdate()
    {
        RefreshUI();
    }

    /// <summary>
    /// Matches the quest events' int parameter and ignores it.
    /// </summary>
    void RefreshUI( int questId )
    {
        RefreshUI();
    }

    void RefreshUI()
    {
        if (Client.QuestMgr.GuideQuestId == 0) // 主线切换问题
        {
            Quest quest = Client.QuestMgr.GetQuest(CPlayerConfig.DefaultQuest);

            string file = (string)CDataMgr.NPC.GetData(quest.AccecptNPC, WDB_NpcField.Image_1);

            m_Label.text = string.Empty;
            // Only a non-null texture replaces the material's texture; otherwise the previous
            // image stays.
            Texture2D data = m_Texture.AysnLoadTex(file);
            if (data != null)
            {
                m_Texture.material.mainTexture = data;
                m_Texture.MakePixelPerfect();
            }
            return;
        }

        Quest q = Client.QuestMgr.GetQuest(Client.QuestMgr.GuideQuestId);
        if (q != null)
        {

            if (q.State == QuestState.QS_Acceptable)
            {
                string file = CDataMgr.NPC.GetData<string>(q.AccecptNPC, WDB_NpcField.Image_1);
                Texture2D data = m_Texture.AysnLoadTex(file);
                if (data != null)
                {
                    m_Texture.material.mainTexture = data;
                    m_Texture.MakePixelPerfect();
                }
                m_Label.text = q.Name;
            }
            else if (q.State == QuestState.QS_Finishable)
            {
                string file = CDataMgr.NPC.GetData<string>(q.FinishNPC, WDB_NpcField.Image_1);
                Texture2D data = m_Texture.AysnLoadTex(file);
                if (data != null)
                {
                    m_Texture.material.mainTexture = data;
                    m_Texture.MakePixelPerfect();
                }
                m_Label.text = q.Name;
            }
            else if (q.State == QuestState.QS_Accepted)
            {
                // Direct -1 shows the accept NPC; -2 and -3 change nothing; below 1000 updates
                // only the label; 1000 or more shows a fixed image and the name of the GameScene
                // row keyed by Direct.
                if (q.Direct == -1 )
                {
                    string file = CDataMgr.NPC.GetData<string>(q.AccecptNPC, WDB_NpcField.Image_1);
                    Texture2D data = m_Texture.AysnLoadTex(file);
                    if (data != null)
                    {
                        m_Texture.material.mainTexture = data;
                        m_Texture.MakePixelPerfect();
                    }
                    m_Label.text = q.Name;
                }
                else if (q.Direct == -2 || q.Direct == -3)
                {
                  
                }
                else if (q.Direct < 1000)
                {
                    m_Label.text = q.Name;
                }
                else
                {
                    Texture2D data = m_Texture.AysnLoadTex("Textures/UITexture/Guide/fireplace");
                    if (data != null)
                    {
                        m_Texture.material.mainTexture = data;
                        m_Texture.MakePixelPerfect();
                    }
                    // Difficulty
                    bool isHard = false;
                    object roleobj = CDataMgr.GameScene.GetData(q.Direct,"Difficulty");
                    if(roleobj!=null)
                    {
                        // Difficulty 2 counts as hard; a missing value counts as not hard.
                        isHard = ((int)roleobj == 2);
                    }

                    if (q.Type == QuestType.QT_Branch && !isHard)
                    {
                        // A non-hard branch quest adds KillMonster on a second line under the
                        // scene name.
                        m_Label.text = CDataMgr.GameScene.GetData<string>(q.Direct, "SceneName") + "\r\n" + q.KillMonster;
                    }
                    else
                    {
                        m_Label.text = CDataMgr.GameScene.GetData<string>(q.Direct, "SceneName");
                    }
                }
            }
        }
        else
        {
            // With no quest found, the label is cleared but the last image stays.
            m_Label.text = string.Empty;
        }
    }

    void OnClick()
    {
        // Clicks do nothing outside the city scene.
        if (CityControl.GetCitySceneControl() == null)
        {
            return;
        }

        if (Client.QuestMgr.GuideQuestId == 0) // 主线切换问题
        {
            NextAcceptableQuestsInfo();
            return;
        }
        

        Quest q = Client.QuestMgr.GetQuest(Client.QuestMgr.GuideQuestId);
        if (q != null)
        {
            switch (q.State)
            {
                case QuestState.QS_Acceptable:
                    CityControl.GetCitySceneControl().GoToNpc(q.AccecptNPC);
                    break;
                case QuestState.QS_Finishable:
                    CityControl.GetCitySceneControl().GoToNpc(q.FinishNPC);
                    break;
                case QuestState.QS_Accepted:
                   if (q.Direct == -1 )
                   {
           
                   }
                   else if (q.Direct == -2 || q.Direct == -3)
                   {

                   }
                   else if (q.Direct < 1000)
                   {
                       // Direct values below 1000 open the discuss center for that id.
                       m_GuideViewController.OpenDiscussCenter(q.Direct);
                   }
                   else
                   {
                       // The guided quest id is stored in BattleMapGuid before GoToBattle runs.
                       Client.QuestMgr.BattleMapGuid = Client.QuestMgr.GuideQuestId;
                       CityControl.GetCitySceneControl().GoToBattle();
                   }
                    break;
                default:
                    Debug.Log("error");
                    break;
            }
        }
    }


    /// <summary>
    /// Among CannotAcceptQuests of type QT_Main, finds the lowest nonzero GetNextAcceptableLv and
    /// that quest's name. Levels 12, 0 and 8 give 8. A zero is skipped, and on a tie the first
    /// quest is kept because the comparison is strict.
    /// </summary>
    private void NextAcceptableQuestsInfo()
    {
        int minLv = int.MaxValue;
        string quest = string.Empty;
        foreach (int questId in Client.QuestMgr.CannotAcceptQuests)
        {
            Quest q = Client.QuestMgr.GetQuest(questId);
            if (q.Type == QuestType.QT_Main)
            {
                int qlv = q.GetNextAcceptableLv();
                if (qlv != 0 && qlv < minLv)
                {
                    minLv = qlv;
                    quest = q.Name;
                }
            }
        }

        // minLv still at int.MaxValue means no candidate was found.
        if (minLv == int.MaxValue)
        {
            Client.ShowSystemText(EClientText.E_CT_3025);// 已经没有可接任务
        }
        else
        {
            Client.ShowSystemText(EClientText.E_CT_3024, minLv, quest); // x级解锁x任务
        }
    }
}
