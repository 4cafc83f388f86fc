/*
 * Drives one scene flag on the battle map: its star icons, plain or fire sprite, guide marker and
 * the first-time reveal of the path dots leading to it. BattleUI calls Init with placement data.
 * Init hides extra stars, picks the sprite and sets the guide, then either plays the reveal chain
 * ShowPath to ShowFlag or shows the flag at once. Scene ids revealed once are stored in
 * BattleMgr.m_ShowedScenes, so later loads skip the animation. Clicking the flag makes its scene
 * current and re-opens the shared scene UI.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using net_protocol;

public class SceneFlag : MonoBehaviour
{
    public string m_Difficulty = string.Empty;
    public GameObject[] m_Stars;
    public UISprite m_Flag;
    public GameObject m_FireFlag;

    /// <summary>
    /// Seconds Update waits before turning on the earned stars.
    /// </summary>
    public float m_fWaitTime;
    private bool m_bRefresh;
    private float m_fCurrentTime;

    /// <summary>
    /// Earned star count; m_CurrentStar is the index of the next icon to turn on, and m_CurrentPath
    /// the next dot to reveal.
    /// </summary>
    private int m_Star;
    private int m_CurrentStar;
    private int m_CurrentPath;
    private List<GameObject> m_PathPoints;
    public GameObject m_GuidePrefab;
    private GameObject m_Guide;
    private GameObject m_SceneUI;  
    private UILabel m_GuideLabel;

    public int m_sceneid = 0;

    private SceneData m_SceneData;

    /// <summary>
    /// A full first container only shows E_CT_2104, and the scene UI still opens. The UI is
    /// switched off first when already on, so activation happens again for the newly current scene.
    /// </summary>
    void OnClick()
    {
        CContainer container = Client.Inventory.GetContainerEx(0);
        if (container.GetFreeCount() == 0)
        {
            Client.ShowSystemText(EClientText.E_CT_2104);
        }

        Client.CurrentScene.ID = m_SceneData.sceneId;
        if (m_SceneUI.active)
        {
            m_SceneUI.SetActive(false);
        }
        m_SceneUI.SetActive(true);
    }
    private GameBattleMap battlemap;

    /// <summary>
    /// Cleared after SGT_Quest opens the scene UI by itself, and set again by the map's ShowSceneUI
    /// event.
    /// </summary>
    public bool bShowSceneUI = true;
    public void Init(GameBattleMap map, SceneData data, GameObject sceneUI, List<GameObject> pathPoints, int star, bool bFire, bool bNew, SceneGuideType guideType)
    {
        m_sceneid = data.sceneId;
        battlemap = map;
        // Subscribes on every Init; OnDisable removes the handler.
        battlemap.ShowSceneUI += new GameBattleMap.OnShowScene(OnShowScene);
        m_SceneData = data;

        m_SceneUI = sceneUI;

        m_Star = star;
        // Icons from index star upward are hidden, e.g. star 1 with three icons hides icons 1 and
        // 2.
        for (int i = star; i < m_Stars.Length; i++)
        {
            m_Stars[i].active = false;
        }
        // A fire flag uses the m_Difficulty sprite only when a linked difficulty scene exists;
        // MakePixelPerfect resizes the sprite in either case.
        if (bFire)
        {
            int pid =  Client.BattleMgr.QueryDifficultySceneByCommonSceneID(data.sceneId);
            if (pid != -1)
            {
                m_Flag.spriteName = m_Difficulty;
            }
            m_Flag.MakePixelPerfect();
        }

        // Runs before the reveal branch, so a guide created here is hidden with the flag and comes
        // back through ShowGuide when the flag appears.
        SetGuideVisible(guideType);

        // Only the RefreshStarScene keeps Update running to turn on its stars after m_fWaitTime;
        // every other flag stops Update at once.
        if (data.sceneId == Client.BattleMgr.RefreshStarScene)
        {
        }
        else
        {
            this.enabled = false;
        }

        // First reveal of a new scene: dots, flag, fire flag and guide are hidden, then faded in
        // dot by dot, or shown at once when there are no dots. Recording the id makes a later Init
        // take the ShowFlagDirect branch.
        if (bNew && !Client.BattleMgr.m_ShowedScenes.Contains(data.sceneId))
        {
            m_PathPoints = pathPoints;
            foreach (GameObject ob in m_PathPoints)
            {
                ob.SetActive(false);
            }
            m_Flag.gameObject.SetActive(false);
            Helper.SetGameObjVisible(m_FireFlag, false);
            if(m_Guide != null)
                m_Guide.SetActive(false);
            if (m_PathPoints.Count > 0)
            {
                ShowPath();
            }
            else
            {
                ShowFlag();
            }

            Client.BattleMgr.m_ShowedScenes.Add(data.sceneId);
        }
        else if (bNew && Client.BattleMgr.m_ShowedScenes.Contains(data.sceneId))
        {
            ShowFlagDirect();
        }
        else
        {
            Helper.SetGameObjVisible(m_FireFlag, false);
        }
    }

    void OnDestroy()
    {
    }
    void OnDisable()
    {
        if (battlemap != null)
        {
            // Removing a freshly built delegate works because delegates with the same target and
            // method compare equal.
            battlemap.ShowSceneUI -= new GameBattleMap.OnShowScene(OnShowScene);
        }
    }
    void OnShowScene(Boolean bShow)
    {
        bShowSceneUI = bShow;
    }
    void Update()
    {
        m_fCurrentTime += Time.deltaTime;
        // Runs once: after the wait it turns on the stars and disables itself.
        if (m_fCurrentTime > m_fWaitTime)
        {
            ShowStar();
            FadeFlag();
            enabled = false;
        }
    }

    /// <summary>
    /// Creates the guide once, under this flag at z -1. The guide object must contain a UILabel,
    /// since the first one, inactive ones included, is taken by index.
    /// </summary>
    private void InitGuide()
    {
        if (m_Guide != null)
        {
            return;
        }
        m_Guide = battlemap.GetGuideOb(m_GuidePrefab);
        Transform tf = m_Guide.transform;
        tf.parent = transform;
        tf.localPosition = new Vector3(0, 0, -1);
        tf.localScale = new Vector3(1, 1, 1);
        m_GuideLabel = m_Guide.GetComponentsInChildren<UILabel>(true)[0];

    }

    private void ShowStar()
    {
        while (m_CurrentStar < m_Star)
        {
            m_Stars[m_CurrentStar].active = true;
            m_CurrentStar++;
        }
    }
    private void FadeFlag()
    {
    }

    /// <summary>
    /// Fades one dot in over 0.3 seconds. When the tween ends, this object calls ShowPath again for
    /// the next dot, or ShowFlag after the last one; with three dots the chain is dot 0, dot 1, dot
    /// 2, then ShowFlag. It needs at least one dot, which Init checks.
    /// </summary>
    private void ShowPath()
    {
        m_PathPoints[m_CurrentPath].active = true;
        TweenColor tc = UITweener.Begin<TweenColor>(m_PathPoints[m_CurrentPath], 0.3f);
        tc.from = new Color(1f, 1f, 1f, 0f);
        tc.to = new Color(1f, 1f, 1f, 1f);
        tc.style = UITweener.Style.Once;
        tc.eventReceiver = this.gameObject;
        if (m_CurrentPath < m_PathPoints.Count - 1)
        {
            tc.callWhenFinished = "ShowPath";
        }
        else
        {
            tc.callWhenFinished = "ShowFlag";
        }
        m_CurrentPath++;
    }
    /// <summary>
    /// Shows the guide and switches from the plain sprite to the fire flag, fading the fire flag in
    /// over 0.3 seconds; ShowFlagDirect does the same without the fade.
    /// </summary>
    private void ShowFlag()
    {
        m_Flag.gameObject.active = true;
        ShowGuide();
        Helper.SetGameObjVisible(m_Flag.gameObject, false);
        Helper.SetGameObjVisible(m_FireFlag, true);
        TweenColor tc = UITweener.Begin<TweenColor>(m_FireFlag.gameObject, 0.3f);
        tc.from = new Color(1f, 1f, 1f, 0f);
        tc.to = new Color(1f, 1f, 1f, 1f);
        tc.style = UITweener.Style.Once;
    }

    private void ShowFlagDirect()
    {
        m_Flag.gameObject.active = true;
        ShowGuide();
        Helper.SetGameObjVisible(m_Flag.gameObject, false);
        Helper.SetGameObjVisible(m_FireFlag, true);
    }

    /// <summary>
    /// Used for challenge flags: a passed scene shows the fire flag and any other scene the plain
    /// flag, and the fade runs on the fire flag in both cases.
    /// </summary>
    public void ShowFlag(bool isPass)
    {
        Helper.SetGameObjVisible(m_Flag.gameObject, !isPass);
        Helper.SetGameObjVisible(m_FireFlag, isPass);
        TweenColor tc = UITweener.Begin<TweenColor>(m_FireFlag.gameObject, 0.3f);
        tc.from = new Color(1f, 1f, 1f, 0f);
        tc.to = new Color(1f, 1f, 1f, 1f);
        tc.style = UITweener.Style.Once;
    }

    private void ShowGuide()
    {
        if (m_Guide == null)
        {
            return;
        }
        Helper.SetGameObjVisible(m_Guide, true);
    }

    /// <summary>
    /// SGT_Quest with a difficulty-2 guide scene opens the scene UI once, on the guide scene. If
    /// that scene is unpassed and the first opened hero scene differs from it, the UI opens on the
    /// hero scene instead and E_CT_3108 is shown. The guide label then reads E_CT_2016. SGT_Mat
    /// only labels the guide E_CT_2017, and any other type leaves an existing guide untouched.
    /// </summary>
    public void SetGuideVisible(SceneGuideType guideType)
    {
        switch (guideType)
        {
            case SceneGuideType.SGT_Quest:
                int guideSceneDifficulty = CDataMgr.GameScene.GetData<int>(Client.BattleMgr.GuideScene, WDB_GameSceneField.Difficulty);
                if (guideSceneDifficulty == 2 && bShowSceneUI)
                {
                    Client.CurrentScene.ID = Client.BattleMgr.GuideScene;

                    bool isPass = Client.BattleMgr.ContainsPassedScene(Client.BattleMgr.GuideScene);
                    if (isPass == false)
                    {
                        int maxscene = Client.BattleMgr.GetFirstOpenedHeroScene();
                        if (maxscene != Client.CurrentScene.ID)
                        {
                            Client.ShowSystemText(EClientText.E_CT_3108);
                            Client.CurrentScene.ID = maxscene;
                        }
                    }

                    CContainer container = Client.Inventory.GetContainerEx(0);
                    if (container != null && container.GetFreeCount() == 0)
                    {
                        Client.ShowSystemText(EClientText.E_CT_2104);
                    }

                    m_SceneUI.SetActive(true);
                    bShowSceneUI = false;
                }
                InitGuide();
                if (m_GuideLabel != null)
                {
                    m_GuideLabel.text = CDataMgr.GetText(EClientText.E_CT_2016);
                }
                if (m_Guide != null && m_Guide.active == false)
                {
                    m_Guide.SetActive(true);
                }
                break;
            case SceneGuideType.SGT_Mat:
                InitGuide();
                // Unlike the quest case, this uses the label and guide without null checks and
                // relies on InitGuide having set both.
                m_GuideLabel.text = CDataMgr.GetText(EClientText.E_CT_2017);
                if (m_Guide.active == false)
                {
                    m_Guide.SetActive(true);
                }
                break;
            default:
                break;
        }
    }
}
