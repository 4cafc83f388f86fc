/*
 * Wires the beginner guide manager (Client.GuideMgr) to this scene's guide dialog and
 * click-highlight components. It also opens game hall screens on the guide's behalf. Handlers are
 * added in Awake and removed in OnDestroy, so they stay active while the object is inactive, and
 * GuideMgr.Update is ticked from this component every frame. The open methods either act on an
 * already visible screen directly or simulate a click on the hidden hall button that opens it.
 */
using UnityEngine;

/// <summary>
/// 新手引导管理界面
/// </summary>
public class GuideViewController : MonoBehaviour
{
    /// <summary>
    /// The dialog and click components receive guide events; the remaining fields are the hall
    /// buttons and screens the guide can open.
    /// </summary>
    public GuideDialog guideDialog;
    public GuideClick guideClick;

    public MainFunctionButtonController m_BottomHorizontal;
    public MainFunctionButtonController m_BottomVertical;
    public SimpleButtonController m_TopRightHorizontal;
    public GameHallBgTouch m_GameHallBgTouch;
    public GameObject m_GameHallDiscuss;
    public GameObject m_GameHallOutDoor;
    public GameObject m_DiscussCenter;
    public GameObject m_BattleMap;
    public NpcDialog m_NpcDialog;

    /// <summary>
    /// Subscribes the dialog and click components to the manager's events before InitOpenedButton
    /// runs, so events raised during initialisation already reach them.
    /// </summary>
    void Awake()
    {
        if (guideDialog != null)
        {
            Client.GuideMgr.OpenGuideDialog += guideDialog.Open;
            Client.GuideMgr.OpenGuideDialog += guideClick.Open;
        }

        if (guideClick != null)
        {
            Client.GuideMgr.OpenGuideIcon += guideClick.Open;
            Client.GuideMgr.OpenGameHallBGGuideIcon += OpenGameHallBGIcon;
            Client.GuideMgr.OpenPVPMainGuideIcon += guideClick.OpenPVPMainUI;

            Client.GuideMgr.GuideSectionOver += guideClick.OnGuideSectionOver;
        }

        Client.GuideMgr.InitOpenedButton();
    }

    /// <summary>
    /// Removes exactly the handlers added in Awake, under the same null checks, so the manager
    /// holds no references to destroyed components.
    /// </summary>
    void OnDestroy()
    {
        if (guideDialog != null)
        {
            Client.GuideMgr.OpenGuideDialog -= guideDialog.Open;
            Client.GuideMgr.OpenGuideDialog -= guideClick.Open;
        }

        if (guideClick != null)
        {
            Client.GuideMgr.OpenGuideIcon -= guideClick.Open;
            Client.GuideMgr.OpenGameHallBGGuideIcon -= OpenGameHallBGIcon;
            Client.GuideMgr.OpenPVPMainGuideIcon -= guideClick.OpenPVPMainUI;

            Client.GuideMgr.GuideSectionOver -= guideClick.OnGuideSectionOver;
        }
    }

    /// <summary>
    /// Forwards a guide request to open a bottom bar button, ignoring it when that bar is not
    /// assigned.
    /// </summary>
    void OpenBottomHorizontal(string strBtn)
    {
        if (m_BottomHorizontal != null)
        {
            m_BottomHorizontal.GuideOpen(strBtn);
        }
    }

    void OpenBottomVertical(string strBtn)
    {
        if (m_BottomVertical != null)
        {
            m_BottomVertical.GuideOpen(strBtn);
        }
    }

    void OpenTopRightHorizontal(string strBtn)
    {
        if (m_TopRightHorizontal != null)
        {
            m_TopRightHorizontal.GuideOpen(strBtn);
        }
    }

    void OpenGameHallBgBtn(string strBtn)
    {
        if (m_GameHallBgTouch != null)
        {
            m_GameHallBgTouch.GuideOpen(strBtn);
        }
    }

    /// <summary>
    /// When the discussion centre is already open, the NPC dialog opens directly. Otherwise the
    /// hidden discuss button is briefly activated, sent the click with the NPC id, and hidden
    /// again.
    /// </summary>
    public void OpenDiscussCenter(int npcId)
    {
        if (m_DiscussCenter == null)
        {
            return;
        }

        if (m_DiscussCenter.active)
        {
            m_NpcDialog.OnOpen(npcId);
        }
        else
        {
            m_GameHallDiscuss.active = true;
            m_GameHallDiscuss.SendMessage("OnClickWithData", npcId);
            m_GameHallDiscuss.active = false;
        }
    }

    /// <summary>
    /// Records the target scene and quest guide type before opening the battle map, so the map can
    /// read them. An already open map is switched off and on so it is enabled again with the new
    /// scene.
    /// </summary>
    public void OpenBattle(int sceneId)
    {
        if (m_GameHallOutDoor == null)
        {
            return;
        }

        Client.BattleMgr.GuideScene = sceneId;
        Client.BattleMgr.GuideType = SceneGuideType.SGT_Quest;

        if (m_BattleMap.active)
        {
            m_BattleMap.SetActive(false);
            Client.BattleMgr.GuideScene = sceneId;
            m_BattleMap.SetActive(true);
        }
        else
        {
            m_GameHallOutDoor.active = true;
            m_GameHallOutDoor.SendMessage("OnClick");
            m_GameHallOutDoor.active = false;
        }
    }

    /// <summary>
    /// Opens the battle map in mat-guide mode and reports whether it did. A passed scene is always
    /// accepted. An opened but unpassed scene is accepted only when no accepted or finishable main
    /// quest with Direct above 1000 has a first opened scene (GetFirstOpenedScene returns -1 for
    /// none). An unopened scene, or a missing outdoor button, returns false.
    /// </summary>
    public bool OpenMatBattle(int sceneId)
    {
        if (m_GameHallOutDoor == null)
        {
            return false;
        }

        if (!Client.BattleMgr.ContainsPassedScene(sceneId))
        {
            if (Client.BattleMgr.ContainsOpenedScene(sceneId))
            {
                bool validScene = true;

                //是否有适合的
                foreach (int questId in Client.QuestMgr.AcceptedQuests)
                {
                    Quest quest = Client.QuestMgr.GetQuest(questId);
                    // Only main quests with Direct above 1000 are checked; finding one opened
                    // scene for any of them is enough to reject.
                    if (quest.Direct > 1000 && quest.Type == QuestType.QT_Main)
                    {
                        int sceneID = Client.BattleMgr.GetFirstOpenedScene(quest.Direct);
                        if (sceneID != -1)
                        {
                            validScene = false;
                            break;
                        }
                    }
                }

                //是否有适合的
                if (validScene)
                {
                    foreach (int questId in Client.QuestMgr.FinishableQuests)
                    {
                        Quest quest = Client.QuestMgr.GetQuest(questId);
                        if (quest.Direct > 1000 && quest.Type == QuestType.QT_Main)
                        {
                            int sceneID = Client.BattleMgr.GetFirstOpenedScene(quest.Direct);
                            if (sceneID != -1)
                            {
                                validScene = false;
                                break;
                            }
                        }
                    }
                }

                //是否有适合的
                if (!validScene)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        Client.BattleMgr.GuideScene = sceneId;
        Client.BattleMgr.GuideType = SceneGuideType.SGT_Mat;

        if (m_BattleMap.active)
        {
            m_BattleMap.SetActive(false);
            Client.BattleMgr.GuideScene = sceneId;
            m_BattleMap.SetActive(true);
        }
        else
        {
            m_GameHallOutDoor.active = true;
            m_GameHallOutDoor.SendMessage("OnClick");
            m_GameHallOutDoor.active = false;
        }

        return true;
    }

    /// <summary>
    /// Finds the first hall background button whose target object name equals the popup's window
    /// name and highlights it. Nothing happens when no name matches.
    /// </summary>
    void OpenGameHallBGIcon(PopUp pop)
    {
        if (m_GameHallBgTouch == null)
        {
            return;
        }

        foreach (GameHallBtn button in m_GameHallBgTouch.Btns)
        {
            if (button.Target.name == pop.WindowName)
            {
                guideClick.OpenGameHallBG(pop, button);
                break;
            }
        }
    }

    /// <summary>
    /// Ticks the guide manager every frame while this object is active.
    /// </summary>
    void Update()
    {
        Client.GuideMgr.Update();
    }
}
