/*
 * Builds the map of one battle: a flag for each passed scene, one for the first opened scene of
 * each matching quest, and one for each unlocked challenge scene. It also draws the path dots
 * leading to each flag, a star counter and a reward box. LoadMap and LoadChallengeScene run on
 * every enable. Flag and path objects are pooled by a slot index that restarts at 1, so the n-th
 * flag of a reload reuses the n-th object. AddFlag and AddFlagPos share the slot counters and
 * mCurrentGetStarNum, and GetGuideType gives the guide marker to at most one flag per load. The
 * reward button opens a BattleStarAwardContorller panel, and the client's BattleStarAward event
 * marks the reward as taken.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using net_protocol;

public class BattleUI : MonoBehaviour 
{
    private UIAtlas m_Atlas = null;
    public UITexture m_BattleMap;
    public GameObject m_FlagObject;
    public GameObject m_FlagPrefab;
    public GameObject m_FlagBossPrefab;
    public GameObject m_FlagHardPrefab;
    public GameObject m_AltaOsbj;
    public GameObject m_BattleMapLinePoint;
	public UILabel m_Title;

    /// <summary>
    /// Loaded on the first LoadMap and kept afterwards; it is only loaded while null, so a later
    /// change of m_BattleID does not reload it.
    /// </summary>
    private BattleMapAsset m_BattleMapAsset;
    /// <summary>
    /// mFlagIdx is the slot of the next created flag and mPosIdx the slot placed next. Both start
    /// at 1, are reset by LoadMap and advance once per new flag, so they are equal between calls.
    /// </summary>
    private int mFlagIdx = 1;
    private int mPosIdx = 1;

	/// <summary>
	/// Flags placed in the current load, keyed by scene id; AddFlag uses it to skip a scene added
	/// twice.
	/// </summary>
	private Dictionary<int, SceneFlag> m_Flags = new Dictionary<int, SceneFlag>();
    public BattleAwardSubController m_BattleAwardCtr;
    /// <summary>
    /// Pooled flag objects by slot, kept across reloads.
    /// </summary>
    private Dictionary<int, GameObject> FlagList = new Dictionary<int, GameObject>();
    /// <summary>
    /// Pooled path dots per slot, each keyed by dot index from 0.
    /// </summary>
    private Dictionary<int, Dictionary<int, GameObject>> pathDic = new Dictionary<int, Dictionary<int, GameObject>>();
    public UISlicedSprite StarAwardBox;

    private int mCurrentGetStarNum = 0;
    /// <summary>
    /// Set by the BattleStarAward event and never cleared in this class.
    /// </summary>
    private bool bAddAward = false;
    /// <summary>
    /// True once GetGuideType has handed the guide to a flag during the current load.
    /// </summary>
    private bool displayFlag = false;

    private void Awake()
    {
        m_Atlas = this.m_AltaOsbj.GetComponent<UIAtlas>();
    }

    public GameBattleMap m_GameBattleMap;
    private List<SceneFlag> ChallengeFlags = new List<SceneFlag>();
    public int m_BattleID;

    /// <summary>
    /// Sums the stars of passed normal-difficulty scenes of the battle, leaving out
    /// CPlayerConfig.DefaultScene, and compares the sum with three stars per scene of the battle
    /// asset; e.g. 10 scenes need at least 30.
    /// </summary>
    public static bool GetBattleStarNumBySceneId(int battleId)
    {
        int starNum = 0;
        BattleMapAsset battleMapAsset = CDataMgr.GetBattleAsset("BattleMap/Battle" + battleId);
        int maxStarNum = battleMapAsset.m_Data.Count * 3;
        List<int> passedScenes = Client.BattleMgr.PassedScenes(battleId);
        if (passedScenes != null)
        {
            foreach (int id in passedScenes)
            {
                GameScene gameScene = Client.BattleMgr.GetScene(id);
                if (gameScene != null && gameScene.ID != CPlayerConfig.DefaultScene && gameScene.Difficulty == GameScene.ESceneDifficulty.E_SD_Normal)
                {
                    starNum += gameScene.Star;
                }
            }
        }
        return starNum >= maxStarNum;
    }
	
    /// <summary>
    /// Places a flag for each challenge record of this battle whose unlock level the role has
    /// reached. Flags are kept in ChallengeFlags across enables, so each scene gets one object that
    /// is only re-shown on later calls. A passed scene shows its fire flag and any other scene the
    /// plain flag.
    /// </summary>
    public void LoadChallengeScene()
    {
        int recordCount = CDataMgr.ChallengeScene.GetRecordCount();
        List<int> passedScenes = Client.BattleMgr.PassedScenes(m_BattleID);
        for (int i = 0; i < recordCount; i++)
        {
            WDBSheetLine data = CDataMgr.ChallengeScene.GetData(i);
            if (data != null)
            {
                int battleId = data.GetData<int>(WDB_ChallengeScene.BattleID);
                int unlockLevel = data.GetData<int>(WDB_ChallengeScene.UnLockLevel);
                if (Client.ClientRole.level >= unlockLevel && m_BattleID == battleId)
                {
                    int sceneId = data.GetData<int>(WDB_ChallengeScene.SceneID);

                    SceneFlag scenFlag = null;
                    foreach(SceneFlag sceneFlag in ChallengeFlags)
                    {
                        if (sceneFlag.m_sceneid == sceneId)
                        {
                            scenFlag = sceneFlag;
                            break;
                        }
                    }

                    if (scenFlag == null)
                    {
                        int x = data.GetData<int>(WDB_ChallengeScene.PosX);
                        int y = data.GetData<int>(WDB_ChallengeScene.PosY);

                        GameObject go = CreateFlag(sceneId);
                        if (go == null)
                            continue;
                        Vector3 pos = Vector3.zero;
                        // Table coordinates run from the top-left with y down. Offsetting by 480
                        // and 320 centres them with y up, e.g. (480, 320) maps to (0, 0) and (100,
                        // 50) to (-380, 270).
                        pos.x = x - 480;
                        pos.y = 320 - y;
                        go.transform.localPosition = pos;

                        scenFlag = go.GetComponent<SceneFlag>();

                        SceneData sData = new SceneData();
                        sData.sceneId = sceneId;
                        // Challenge flags get three stars, no path dots, no fire flag, no new-flag
                        // reveal and no guide.
                        scenFlag.Init(m_GameBattleMap, sData, m_GameBattleMap.m_SceneUI, new List<GameObject>(), 3, false, false, SceneGuideType.SGT_None);
                        ChallengeFlags.Add(scenFlag);
                    }

                    bool isHave = false;
                    if (passedScenes != null)
                    {
                        isHave = passedScenes.Contains(sceneId);
                    }

                    scenFlag.ShowFlag(isHave);
                }
            }
        }
    }

    /// <summary>
    /// Uses the hard prefab for hard scenes, the boss prefab for scenes with a linked hero scene,
    /// and the plain prefab otherwise; AddChild parents it under m_FlagObject.
    /// </summary>
    private GameObject CreateFlag(int sceneid)
    {
        GameObject go = null;
        if (Client.BattleMgr.IsSceneHardLevel(sceneid))
        {
            go = NGUITools.AddChild(this.m_FlagObject, m_FlagHardPrefab);
        }
        else
        {
            int tmpId = Client.BattleMgr.QueryHeroSceneByCommonSceneID(sceneid);
            if (tmpId != -1)
            {
                go = NGUITools.AddChild(this.m_FlagObject, m_FlagBossPrefab);
            }
            else
            {
                go = NGUITools.AddChild(this.m_FlagObject, m_FlagPrefab);
            }
        }
        return go;
    }

    /// <summary>
    /// Returns BattleMgr.GuideType only for a scene in the guide scene's battle that is an
    /// opened-quest scene, is the guide scene itself, or is the Connect scene of a guide scene with
    /// difficulty 2. The first match sets displayFlag, so every later call in the same load returns
    /// SGT_None. LoadMap handles passed scenes before opened ones, so a passed match claims the
    /// guide first.
    /// </summary>
    private SceneGuideType GetGuideType(int sceneId, bool isOpenScene)
    {
        if (Client.BattleMgr.GuideScene != -1)
        {
            int guideBattleId = Client.BattleMgr.GetScene(Client.BattleMgr.GuideScene).BattleId;
            int currCheckBattleId = Client.BattleMgr.GetScene(sceneId).BattleId;
            if (displayFlag || guideBattleId != currCheckBattleId)
            {
                return SceneGuideType.SGT_None;
            }

            if (isOpenScene)
            {
                displayFlag = true;
                return Client.BattleMgr.GuideType;
            }
            else if (sceneId == Client.BattleMgr.GuideScene)
            {
                displayFlag = true;
                return Client.BattleMgr.GuideType;
            }

            int connectSceneId = CDataMgr.GameScene.GetData<int>(Client.BattleMgr.GuideScene, WDB_GameSceneField.Connect);
            int guideSceneDifficulty = CDataMgr.GameScene.GetData<int>(Client.BattleMgr.GuideScene, WDB_GameSceneField.Difficulty);

            if (guideSceneDifficulty == 2 && sceneId == connectSceneId)
            {
                displayFlag = true;
                return Client.BattleMgr.GuideType;
            }

            return SceneGuideType.SGT_None;
        }
        else
        {
            return SceneGuideType.SGT_None;
        }
    }

    void OnEnable()
    {
        LoadMap();
        LoadChallengeScene();
        Singleton<Client>.Instance.BattleStarAward += OnBattleStarAward;
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.BattleStarAward -= OnBattleStarAward;
    }
	
	public void LoadMap()
	{
        // Cleared first so the guide can be handed out again during this load.
        displayFlag = false;
		if(m_BattleID == 0)
			return;
			
		if(m_BattleMapAsset == null)
		{
			m_BattleMapAsset = CDataMgr.GetBattleAsset("BattleMap/Battle" + m_BattleID);

            m_Title.text = CDataMgr.Battle.GetData(m_BattleID, WDB_BattleField.Name) as string;
		}
        Texture2D t = m_BattleMap.SysnLoadTex("Textures/UITexture/BattleMap/Battle1", ".png");
        if (t != null)
        {
            m_BattleMap.material.mainTexture = t;
        }
        if (m_BattleMapAsset == null)
        {
            return;
        }

        // Resets the counters and forgets placed flags; the pooled objects in FlagList and pathDic
        // stay and are reused slot by slot.
        mCurrentGetStarNum = 0;
        mPosIdx = 1;
        mFlagIdx = 1;
        ClearFlags();
        List<int> passedScenes = Client.BattleMgr.PassedScenes(m_BattleID);
        if (passedScenes != null)
        {
            foreach (int id in passedScenes)
            {
                SceneData sData = m_BattleMapAsset.GetData(id);
                if (sData != null)
                {
                    GameScene gameScene = Client.BattleMgr.GetScene(id);
                    // bFire is passed true only when a hero scene exists and is not yet passed.
                    // AddFlagPos also forces it true when no hero scene exists, so the fire flag
                    // is off only for scenes whose hero scene is passed.
                    if (Client.BattleMgr.QueryHeroSceneByCommonSceneID(sData.sceneId) == -1)
                    {
                        AddFlag(sData, gameScene.Star, false, false, GetGuideType(sData.sceneId, false));
                    }
                    else if (Client.BattleMgr.ContainsPassedScene(Client.BattleMgr.QueryHeroSceneByCommonSceneID(sData.sceneId)))
                    {
                        AddFlag(sData, gameScene.Star, false, false, GetGuideType(sData.sceneId, false));
                    }
                    else
                    {
                        AddFlag(sData, gameScene.Star, true, false, GetGuideType(sData.sceneId, false));
                    }
                }
            }
        }

        List<int> openedScenes = Client.BattleMgr.OpenedScenes(m_BattleID);
        if (openedScenes != null)
        {
            // Quests point at a scene through Direct, and values of 1000 or less are skipped. Each
            // matching quest adds the first opened scene with 0 stars, marked new so SceneFlag
            // reveals its path.
            foreach (int questId in Client.QuestMgr.AcceptedQuests)
            {
                Quest quest = Client.QuestMgr.GetQuest(questId);
                if (quest.Direct > 1000 && m_BattleID == (int)CDataMgr.GameScene.GetData(quest.Direct, WDB_GameSceneField.BattleType))
                {
                    int sceneId = Client.BattleMgr.GetFirstOpenedScene(quest.Direct);
                    if (sceneId != -1)
                    {
                        SceneData sData = m_BattleMapAsset.GetData(sceneId);
                        if (sData != null)
                        {
                            AddFlag(sData, 0, true, true, GetGuideType(sData.sceneId, true));
                        }
                    }
                }
            }

            foreach (int questId in Client.QuestMgr.FinishableQuests)
            {
                Quest quest = Client.QuestMgr.GetQuest(questId);
                if (quest.Direct > 1000 && m_BattleID == (int)CDataMgr.GameScene.GetData(quest.Direct, WDB_GameSceneField.BattleType))
                {
                    int sceneId = Client.BattleMgr.GetFirstOpenedScene(quest.Direct);
                    // Finishable quests add nothing once the pool already holds as many flag
                    // objects as the asset has scenes.
                    if (sceneId != -1 && FlagList.Count != m_BattleMapAsset.m_Data.Count)
                    {
                        SceneData sData = m_BattleMapAsset.GetData(sceneId);
                        if (sData != null)
                        {
                            AddFlag(sData, 0, true, true, GetGuideType(sData.sceneId, true));
                        }
                    }
                }
            }
        }

        bool bTrue = false;
        // Shows collected over maximum stars, e.g. 27 stars on 10 scenes gives "27/30". Only flags
        // placed in this load count, and opened-quest flags add 0.
        m_BattleAwardCtr.StarNumLable.text = string.Format("{0:d}", mCurrentGetStarNum) + "/" + string.Format("{0:d}", m_BattleMapAsset.m_Data.Count * 3);

        if (mCurrentGetStarNum == m_BattleMapAsset.m_Data.Count * 3)
        {
            bTrue = true;
        }
        else
        {
            bTrue = false;
        }

        // A coroutine cannot be started on an inactive object, so the box sprite is left as it was
        // when LoadMap runs while hidden.
        if (this.gameObject.active)
            StartCoroutine(ChooseStarBoxSp(bTrue));
        
	}

    IEnumerator ChooseStarBoxSp(bool bTrue)
    {
        // In Unity, yielding a plain float waits one frame, so the sprite is picked on the next
        // frame.
        yield return 0.1f;
        // Ids below 0 or above MaxMapSize always show the closed box.
        if (m_BattleID < 0 || m_BattleID > m_GameBattleMap.MaxMapSize)
        {
            StarAwardBox.spriteName = "goodbox_no";
            yield break;
        }
        // The open box appears only with full stars and no claim recorded, either by the map or
        // through the event.
        if (bTrue)
        {
            if (m_GameBattleMap.ReadClientRoleBattleAwardInfo(m_BattleID) || bAddAward == true)
            {
                StarAwardBox.spriteName = "goodbox_no";
            }
            else
            {
                StarAwardBox.spriteName = "goodbox_on";
            }
        }
        else
        {
            StarAwardBox.spriteName = "goodbox_no";
        }

    }

    private void ClearFlags()
    {
        m_Flags.Clear();
    }
	
	private void AddFlag(SceneData data, int star, bool bFire, bool bNew, SceneGuideType guideType)
	{
        // A scene already placed in this load only receives the guide, if it has one. The same
        // scene coming from both quest lists therefore keeps a single flag.
        if (m_Flags.ContainsKey(data.sceneId))
        {
            if (guideType != SceneGuideType.SGT_None)
            {
                m_Flags[data.sceneId].SetGuideVisible(guideType);
            }
			return;
        }

        // Reuses the slot's object if one exists; otherwise it instantiates a prefab chosen as in
        // CreateFlag, and AddFlagPos parents it later.
        if (!FlagList.ContainsKey(mFlagIdx))
        {
            GameObject tempOb = null;
            if (Client.BattleMgr.IsSceneHardLevel(data.sceneId))
            {
                tempOb = Instantiate(m_FlagHardPrefab) as GameObject;
            }
            else
            {
                if (Client.BattleMgr.QueryHeroSceneByCommonSceneID(data.sceneId) != -1)
                {
                    tempOb = Instantiate(m_FlagBossPrefab) as GameObject;
                }
                else
                {
                    tempOb = Instantiate(m_FlagPrefab) as GameObject;
                }
            }
            if (tempOb != null)
            {
                FlagList.Add(mFlagIdx, tempOb);
            }
        }

        // Path dots are rebuilt only when the slot has none or a count different from data.path.
        // New dots are parented to m_FlagObject and replace the slot's old entry.
        if (!pathDic.ContainsKey(mFlagIdx) || pathDic[mFlagIdx].Values.Count != data.path.Count)
        {
            Dictionary<int, GameObject> PointList = new Dictionary<int, GameObject>();
            for (int i = 0; i < data.path.Count; i++)
            {
                GameObject ob = Instantiate(m_BattleMapLinePoint) as GameObject;
                ob.transform.parent = this.m_FlagObject.transform;
                PointList.Add(i, ob);
            }
            if (!pathDic.ContainsKey(mFlagIdx))
                pathDic.Add(mFlagIdx, PointList);
            else
                pathDic[mFlagIdx] = PointList;
        }

        // Advances the creation slot before AddFlagPos, which reads the equal mPosIdx. If
        // instantiation gave null, the slot stays empty and the FlagList[mPosIdx] lookup there
        // throws.
        this.mFlagIdx++;
        AddFlagPos(FlagList, pathDic, data, star, bFire, bNew, guideType);
	}

    private void AddFlagPos(Dictionary<int, GameObject> FlagList, Dictionary<int, Dictionary<int, GameObject>> pathDic, SceneData data, int star, bool bFire, bool bNew, SceneGuideType guideType)
    {
        mCurrentGetStarNum += star;

        if (Client.BattleMgr.QueryHeroSceneByCommonSceneID(data.sceneId) == -1)
        {
            bFire = true;
        }

        GameObject flag = FlagList[mPosIdx];
        flag.name = "Flag" + data.sceneId.ToString();
        Transform trans = flag.transform;

        trans.parent = this.m_FlagObject.transform;
        // Uses the same top-left-to-centre conversion as the challenge flags. Setting z to 0 and
        // scale to 1 overwrites values left from an earlier use of a pooled object.
        trans.localPosition = new Vector3(data.flag.x - 480f, 320f - data.flag.y, 0);
        trans.localScale = new Vector3(1f, 1f, 1f);

        List<GameObject> pathPoints = new List<GameObject>();
        // The slot's dot count was matched to data.path.Count in AddFlag, so data.path[i] stays in
        // range.
        for (int i = 0; i < pathDic[mPosIdx].Keys.Count; i++)
        {
            Vector2 pos = data.path[i];
            UISprite t = pathDic[mPosIdx][i].GetComponent<UISprite>();
            t.depth = 1;
            Transform ptrans = t.transform;
            ptrans.localPosition = new Vector3(pos.x - 480f, 320f - pos.y, ptrans.localPosition.z);
            // Dots are scaled to 8 and drawn at depth 1, keeping their own z.
            ptrans.localScale = new Vector3(8f, 8f, ptrans.localScale.z);

            pathPoints.Add(t.gameObject);
        }
        mPosIdx++;

        SceneFlag flagScript = flag.GetComponent<SceneFlag>();
        flagScript.Init(m_GameBattleMap, data, m_GameBattleMap.m_SceneUI, pathPoints, star, bFire, bNew, guideType);
        // Registering the scene makes later AddFlag calls in this load only update its guide.
        m_Flags.Add(data.sceneId, flagScript);
    }

    /// <summary>
    /// Ignores ids below 1 or above MaxMapSize. A claim made through the event or recorded by the
    /// map shows tip E_CT_7031 instead of opening the panel.
    /// </summary>
    private void OnBattleStarAwardBtn()
    {
        if (m_BattleID < 1 || m_BattleID > m_GameBattleMap.MaxMapSize)
        {
            return;
        }
        if (bAddAward)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText((int)EClientText.E_CT_7031),(int)GTextLevel.Tip);
            return;
        }
        if (m_GameBattleMap.ReadClientRoleBattleAwardInfo(m_BattleID))
        {
            Client.DoTishiCentre(0, CDataMgr.GetText((int)EClientText.E_CT_7031),(int)GTextLevel.Tip);
        }
        else
        {
            ShowStarAward();
        }
    }

    private void ShowStarAward()
    {
        // Each press adds a new panel under this object; the panel destroys itself when it is
        // disabled.
        System.Object prefab = Resources.Load("Prefab/UI/BattleStarAward", typeof(GameObject));
        GameObject prefabObject = NGUITools.AddChild(this.gameObject, (GameObject)prefab);
        Vector3 pos = prefabObject.transform.localPosition;
        pos.z = -5;
        prefabObject.transform.localPosition = pos;
        BattleStarAwardContorller BattleAwardCtr = prefabObject.GetComponent<BattleStarAwardContorller>();
        if(m_BattleMapAsset == null)
        {
            return;
        }
        // Full stars use the same rule as the counter in LoadMap. If the asset is missing, the
        // panel is left without Init.
        if (mCurrentGetStarNum == m_BattleMapAsset.m_Data.Count * 3)
        {
            BattleAwardCtr.Init(m_BattleID, m_GameBattleMap, true);
        }
        else
        {
            BattleAwardCtr.Init(m_BattleID, m_GameBattleMap, false);
        }
    }

    /// <summary>
    /// The reward list is ignored and only the flag is set; the box sprite reflects it on the next
    /// LoadMap.
    /// </summary>
    private void OnBattleStarAward(int battleId, List<PBAward> awardList)
    {
        bAddAward = true;
    }
}
