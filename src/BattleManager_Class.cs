/*
 * Keeps the player's campaign progress and shows it as a paged battle map. BattleManager builds
 * per-battle lists of passed and opened scene ids from three sources: the server's passed-scene
 * list and the role's comma-separated open_battles and open_scenes strings. It caches GameScene
 * objects on demand and updates those lists when a scene is cleared. GameBattleMap reads that
 * state through Client.BattleMgr, adds one page per opened battle, binds a BattleUI to a page only
 * when it is current or scrolled near, and hides pages outside the clip area every frame. GameHall
 * ticks the client while in the hall, and SceneAttibute records what kind of scene is entered
 * before loading it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

public class BattleManager
{
	public System.Collections.Generic.HashSet<int> m_ShowedScenes;

	/// <summary>
	/// Battle id to the ids of scenes cleared in that battle. Init and OnScenePassed fill it, and a
	/// battle gets a key only once one of its scenes is passed.
	/// </summary>
	private Dictionary<int, List<int>> m_PassedScenes;

	/// <summary>
	/// Battle id to scenes that are open but not yet passed. ParseScenes skips passed scenes, and
	/// OnScenePassed removes a scene when it is cleared.
	/// </summary>
	private Dictionary<int, List<int>> m_OpenedScenes;

	/// <summary>
	/// Cache filled by GetScene, so each scene is initialised once and stars written to it persist
	/// on the same object.
	/// </summary>
	private Dictionary<int, GameScene> m_Scenes;

	private HashSet<int> m_OpenedBattles;

	/// <summary>
	/// Starts at 1. ParseLast raises it to the highest battle with opened scenes, and OnScenePassed
	/// sets it to the battle of the latest cleared scene.
	/// </summary>
	private int m_LastBattle;

	/// <summary>
	/// -1 means no guide scene; GameBattleMap then opens on LastBattle instead.
	/// </summary>
	private int m_GuideScene;

	/// <summary>
	/// Set to a scene id when OnScenePassed records a higher star count. The map resets it to -1 on
	/// page turn and on disable.
	/// </summary>
	private int m_RefreshStarScene;

	/// <summary>
	/// Maps a common scene id (the Connect column) to its hero-difficulty scene. It is null until
	/// BuildCommonHeroMap runs.
	/// </summary>
	private Dictionary<int, int> m_CommonSceneMapHeroScene;

	private SceneGuideType m_SceneGuideType;

	/// <summary>
	/// Maps a Connect id to its hard-difficulty scene id. It is built in the same pass as the hero
	/// map.
	/// </summary>
	private Dictionary<int, int> m_DifficultySceneMapHeroScene;

	/// <summary>
	/// The two Connect maps stay null here; the first query creates them.
	/// </summary>
	public BattleManager()
	{
		this.m_ShowedScenes = new HashSet<int>();
		this.m_PassedScenes = new Dictionary<int, List<int>>();
		this.m_OpenedScenes = new Dictionary<int, List<int>>();
		this.m_Scenes = new Dictionary<int, GameScene>();



		this.m_OpenedBattles = new HashSet<int>();
		this.m_LastBattle = 1;
		this.m_GuideScene = -1;
		this.m_RefreshStarScene = -1;
	}

	public HashSet<int> OpenedBattles
	{
		get
		{
			return this.m_OpenedBattles;
		}
	}

	public int GetPassSceneCount()
	{
		return this.m_PassedScenes.Count;
	}

	public int LastBattle
	{
		get
		{
			return this.m_LastBattle;
		}
	}

	public int GuideScene
	{
		get
		{
			return this.m_GuideScene;
		}
		set
		{
			this.m_GuideScene = value;
		}
	}

	public int RefreshStarScene
	{
		get
		{
			return this.m_RefreshStarScene;
		}
		set
		{
			this.m_RefreshStarScene = value;
		}
	}

	public SceneGuideType GuideType
	{
		get
		{
			return this.m_SceneGuideType;
		}
		set
		{
			this.m_SceneGuideType = value;
		}
	}

	/// <summary>
	/// Returns the cached scene, or builds and caches one only when the GameScene table has a row
	/// for the id. Unknown ids return null, which Init, ParseScenes and OnScenePassed check for.
	/// </summary>
	public GameScene GetScene(int sceneId)
	{
		if (this.m_Scenes.ContainsKey(sceneId))
		{
			return this.m_Scenes[sceneId];
		}
		if (CDataMgr.GameScene.GetData(sceneId, 0) != null)
		{
			GameScene gameScene = new GameScene();
			gameScene.Init(sceneId);
			this.m_Scenes.Add(sceneId, gameScene);
			return gameScene;
		}
		return null;
	}

	private void BuildCommonHeroMap()
	{
		// Both maps are filled in one pass, so once both exist the table is never scanned again.
		if (m_CommonSceneMapHeroScene!=null&&m_DifficultySceneMapHeroScene!=null)
			return;

		if (m_CommonSceneMapHeroScene == null)
		{
			m_CommonSceneMapHeroScene = new Dictionary<int, int>();
		}


		if (m_DifficultySceneMapHeroScene == null)
		{
			m_DifficultySceneMapHeroScene = new Dictionary<int, int>();
		}

		int count = CDataMgr.GameScene.GetRecordCount();

		for (int i = 0; i < count; ++i)
		{
			// Rows are read by index; rows of any other difficulty are ignored.
			int _id = (int)CDataMgr.GameScene.GetDataByNumber(i, WDB_GameSceneField.Id);
			int diff = (int)CDataMgr.GameScene.GetDataByNumber(i, WDB_GameSceneField.Difficulty);

			if (diff == (int)DIFFICULTY_TYPE.DIFFICULTY_HERO)
			{

				int connect = (int)CDataMgr.GameScene.GetDataByNumber(i, WDB_GameSceneField.Connect);
				// A Connect of -1 means the row has no common counterpart and is not mapped.
				if (connect == -1)
					continue;

				// A repeated Connect value logs and ends the whole scan, leaving all later rows
				// unmapped in both dictionaries.
				if (m_CommonSceneMapHeroScene.ContainsKey(connect))
				{
					UnityEngine.Debug.Log("!!!!!!!!!!!!!!!found aleady key " + connect + " heroscene " + _id);
					break;
				}
				else
				{
					m_CommonSceneMapHeroScene.Add(connect, _id);
				}
			}
			else if (diff == (int)DIFFICULTY_TYPE.DIFFICULTY_HARD)
			{
				int connect = (int)CDataMgr.GameScene.GetDataByNumber(i, WDB_GameSceneField.Connect);
				if (connect == -1)
					continue;

				if (m_DifficultySceneMapHeroScene.ContainsKey(connect))
				{
					UnityEngine.Debug.Log("!!!!!!!!!!!!!!!found aleady key " + connect + " difficulty Scene " + _id);
					break;
				}
				else
				{
					m_DifficultySceneMapHeroScene.Add(connect, _id);
				}
			}
		}
	}

	/// <summary>
	/// Returns the hero scene linked to a common scene, or -1 when none is mapped. The first call
	/// builds the maps.
	/// </summary>
	public int QueryHeroSceneByCommonSceneID(int commonscene)
	{
		BuildCommonHeroMap();

		if (m_CommonSceneMapHeroScene.ContainsKey(commonscene))
		{
			return m_CommonSceneMapHeroScene[commonscene];
		}
		return -1;
	}

	/// <summary>
	/// Scans the table linearly for the row with this id. Returns true only if that row has hard
	/// difficulty, and false when no row matches.
	/// </summary>
	public bool IsSceneHardLevel(int sceneId)
	{
		bool ret = false;

		int count = CDataMgr.GameScene.GetRecordCount();
		for (int i = 0; i < count; ++i)
		{
			int _id = (int)CDataMgr.GameScene.GetDataByNumber(i, WDB_GameSceneField.Id);
			if (_id == sceneId)
			{
				int diff = (int)CDataMgr.GameScene.GetDataByNumber(i, WDB_GameSceneField.Difficulty);
				if (diff == (int)DIFFICULTY_TYPE.DIFFICULTY_HARD)
				{
					ret = true;
				}
				break;
			}
		}

		return ret;
	}


	/// <summary>
	/// Returns the hard scene linked to a common scene, or -1 when none is mapped.
	/// </summary>
	public int QueryDifficultySceneByCommonSceneID(int commonscene)
	{
		BuildCommonHeroMap();

		if (m_DifficultySceneMapHeroScene.ContainsKey(commonscene))
		{
			return m_DifficultySceneMapHeroScene[commonscene];
		}
		return -1;
	}

	/// <summary>
	/// The steps must run in this order. First the open battles are parsed. Next, passed scenes are
	/// grouped by battle and their stars copied onto cached GameScene objects. Then open scenes are
	/// parsed, which needs the passed lists to exclude cleared scenes. Last comes LastBattle, which
	/// needs the opened lists. Unknown scene ids are logged and skipped.
	/// </summary>
	public void Init(List<PBPassSceneInfo> passedScene)
	{
		this.ParseBattles();
		foreach (PBPassSceneInfo item in passedScene)
		{
			GameScene scene = this.GetScene(item.scene_id);
			if (scene != null)
			{
				List<int> list = null;
				if (!this.m_PassedScenes.ContainsKey(scene.BattleId))
				{
					list = new List<int>();
					this.m_PassedScenes[scene.BattleId] = list;
				}
				else
				{
					list = this.m_PassedScenes[scene.BattleId];
				}
				list.Add(scene.ID);
				scene.Star = item.star;
			}
			else
			{
				UnityEngine.Debug.Log("scene_id " + item.scene_id + " error!");
			}
		}
		this.ParseScenes();
		this.ParseLast();
	}

	private void ParseBattles()
	{
		char[] separator = new char[]
		{
			','
		};
		// Splitting an open_battles value such as "1,2,3" drops empty tokens. Non-numeric tokens
		// fail TryParse and are skipped, and the HashSet ignores duplicates.
		string[] tokens = Client.ClientRole.open_battles.Split(separator, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < tokens.Length; i++)
		{
			string token = tokens[i];
			int battleId = 0;
			if (int.TryParse(token, out battleId))
			{
				this.m_OpenedBattles.Add(battleId);
			}
		}
	}

	/// <summary>
	/// Each parsed open scene is added to its battle's opened list unless that battle's passed list
	/// already holds it. Unknown ids and duplicates are skipped.
	/// </summary>
	private void ParseScenes()
	{
		char[] separator = new char[]
		{
			','
		};
		string[] tokens = Client.ClientRole.open_scenes.Split(separator, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < tokens.Length; i++)
		{
			string token = tokens[i];
			int sceneId = 0;
			if (int.TryParse(token, out sceneId))
			{
				GameScene scene = this.GetScene(sceneId);
				if (scene != null)
				{
					List<int> passedScenes = null;
					if (this.m_PassedScenes.ContainsKey(scene.BattleId))
					{
						passedScenes = this.m_PassedScenes[scene.BattleId];
						if (!passedScenes.Contains(sceneId))
						{
							List<int> openedScenes = null;
							if (this.m_OpenedScenes.ContainsKey(scene.BattleId))
							{
								openedScenes = this.m_OpenedScenes[scene.BattleId];
							}
							else
							{
								openedScenes = new List<int>();
								this.m_OpenedScenes[scene.BattleId] = openedScenes;
							}
							if (!openedScenes.Contains(sceneId))
							{
								openedScenes.Add(sceneId);
							}
						}
					}
					else
					{
						List<int> openedScenes = null;
						if (this.m_OpenedScenes.ContainsKey(scene.BattleId))
						{
							openedScenes = this.m_OpenedScenes[scene.BattleId];
						}
						else
						{
							openedScenes = new List<int>();
							this.m_OpenedScenes[scene.BattleId] = openedScenes;
						}
						if (!openedScenes.Contains(sceneId))
						{
							openedScenes.Add(sceneId);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the stored list itself, or null when the battle has no passed scene, so callers must
	/// handle null.
	/// </summary>
	public List<int> PassedScenes(int battleId)
	{
		if (this.m_PassedScenes.ContainsKey(battleId))
		{
			return this.m_PassedScenes[battleId];
		}
		return null;
	}

	public List<int> OpenedScenes(int battleId)
	{
		if (this.m_OpenedScenes.ContainsKey(battleId))
		{
			return this.m_OpenedScenes[battleId];
		}
		return null;
	}

	/// <summary>
	/// Records a cleared scene. If the scene is new, it is added to the sorted passed list and
	/// removed from opened. Each scene in its OpenScenes is then opened: scenes of another battle
	/// are filed under that battle, and that battle is marked opened.
	/// </summary>
	public void OnScenePassed(PBPassSceneInfo sceneInfo)
	{
		GameScene scene = this.GetScene(sceneInfo.scene_id);
		if (scene == null)
		{
			return;
		}
		List<int> passedScenes = null;
		if (this.m_PassedScenes.ContainsKey(scene.BattleId))
		{
			passedScenes = this.m_PassedScenes[scene.BattleId];
		}
		else
		{
			passedScenes = new List<int>();
			this.m_PassedScenes[scene.BattleId] = passedScenes;
		}
		// A replayed scene skips the unlock step and only updates stars and LastBattle.
		if (!passedScenes.Contains(scene.ID))
		{
			passedScenes.Add(scene.ID);
			passedScenes.Sort();
			List<int> openedScenes = null;
			if (!this.m_OpenedScenes.ContainsKey(scene.BattleId))
			{
				openedScenes = new List<int>();
				this.m_OpenedScenes[scene.BattleId] = openedScenes;
			}
			else
			{
				openedScenes = this.m_OpenedScenes[scene.BattleId];
			}
			if (openedScenes.Contains(sceneInfo.scene_id))
			{
				openedScenes.Remove(sceneInfo.scene_id);
			}
			if (scene.OpenScenes != null)
			{
				foreach (int current in scene.OpenScenes)
				{
					// Entries of 0 or below are skipped.
					if (current > 0)
					{
						GameScene scene2 = this.GetScene(current);
						if (scene2 == null)
						{
							// An id with no table row stops the rest of the OpenScenes list;
							// scenes already added stay opened.
							break;
						}
						if (scene2 != null && scene2.BattleId == scene.BattleId)
						{
							if (!openedScenes.Contains(current))
							{
								openedScenes.Add(current);
							}
						}
						else
						{
							List<int> otherBattleScenes = null;
							if (!this.m_OpenedScenes.ContainsKey(scene2.BattleId))
							{
								otherBattleScenes = new List<int>();
								this.m_OpenedScenes[scene2.BattleId] = otherBattleScenes;
							}
							else
							{
								otherBattleScenes = this.m_OpenedScenes[scene2.BattleId];
							}
							if (!otherBattleScenes.Contains(current))
							{
								otherBattleScenes.Add(current);
							}
							this.m_OpenedBattles.Add(scene2.BattleId);
						}
					}
				}
				// Keeps this battle's opened list in ascending id order after the removal and
				// additions.
				openedScenes.Sort();
			}
		}
		// Stars only rise. Example: stored 2, reported 3 gives 3 and points RefreshStarScene at
		// this scene; a report of 1 changes nothing.
		if (scene.Star < sceneInfo.star)
		{
			scene.Star = sceneInfo.star;
			this.m_RefreshStarScene = scene.ID;
		}
		// Set even for a replayed scene, so the map opens on the battle played last.
		this.m_LastBattle = scene.BattleId;
	}

	/// <summary>
	/// Only raises the value. Example: LastBattle 1 with opened lists for battles 2 and 4 gives 4.
	/// </summary>
	private void ParseLast()
	{
		foreach (int current in this.m_OpenedScenes.Keys)
		{
			if (current > this.m_LastBattle)
			{
				this.m_LastBattle = current;
			}
		}
	}

	public bool BattleOpened(int battleId)
	{
		return this.m_OpenedBattles.Contains(battleId);
	}

	/// <summary>
	/// Finds the scene's battle through the BattleType column, then checks that battle's passed
	/// list. Returns false for unknown scenes and for battles with no passed scene.
	/// </summary>
	public bool ContainsPassedScene(int sceneId)
	{
		object data = CDataMgr.GameScene.GetData(sceneId, "BattleType");
		if (data != null)
		{
			int battleId = (int)data;
			if (this.m_PassedScenes.ContainsKey(battleId))
			{
				return this.m_PassedScenes[battleId].Contains(sceneId);
			}
		}
		return false;
	}

	/// <summary>
	/// Same lookup as ContainsPassedScene, against the opened lists.
	/// </summary>
	public bool ContainsOpenedScene(int sceneId)
	{
		object data = CDataMgr.GameScene.GetData(sceneId, "BattleType");
		if (data != null)
		{
			int battleId = (int)data;
			if (this.m_OpenedScenes.ContainsKey(battleId))
			{
				return this.m_OpenedScenes[battleId].Contains(sceneId);
			}
		}
		return false;
	}

	/// <summary>
	/// Walks back from direct along PreScene links until id 0 and returns the first scene in
	/// direct's battle's opened list, or -1. Example: 105 → 104 → 0 with 104 opened returns 104.
	/// direct must be a known scene, since the result of GetScene is used directly.
	/// </summary>
	public int GetFirstOpenedScene(int direct)
	{
		GameScene scene = this.GetScene(direct);
		List<int> list = this.OpenedScenes(scene.BattleId);
		if (list != null)
		{
			for (; direct != 0; direct = this.GetScene(direct).PreScene)
			{
				if (list.Contains(direct))
				{
					return direct;
				}
			}
		}
		return -1;
	}


	/// <summary>
	/// Returns the first hero-difficulty row in table order that is not yet passed, or 0 if every
	/// one is passed. The check goes through the shared Client.BattleMgr instance.
	/// </summary>
	public int GetFirstOpenedHeroScene()
	{
		int retScene = 0;

		int count = CDataMgr.GameScene.GetRecordCount();
		for (int i = 0; i < count; ++i)
		{
			int diff = CDataMgr.GameScene.GetDataByNumber<int>(i, WDB_GameSceneField.Difficulty);
			int _id = CDataMgr.GameScene.GetDataByNumber<int>(i, WDB_GameSceneField.Id);

			if (diff == (int)DIFFICULTY_TYPE.DIFFICULTY_HERO && !Client.BattleMgr.ContainsPassedScene(_id))
			{
				retScene = _id;
				break;
			}
		}
		return retScene;
	}

	// 获得你应该打的scene/ 可领取任务对应的的场景
	public int GetNextSceneForFinishableQuest(int direct)
	{
		int nextScene = -1;
		// Returns the first id in the scene's TurnOn list, so "105,106" gives 105, or -1 when the
		// scene has no TurnOn value. int.Parse throws if that first entry is not a number.
		object nextBarriersObject = CDataMgr.GameScene.GetData(direct, WDB_GameSceneField.TurnOn);

		if (nextBarriersObject != null)
		{
			string nextBarriers = (string)nextBarriersObject;
			string[] nextList = nextBarriers.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			int nextBarrier = int.Parse(nextList[0]);
			return nextBarrier;
		}

		return nextScene;
	}
}

public class GameBattleMap : MonoBehaviour
{
	public UIPageController m_UIPageController;

	public GameObject m_BattleUIPrefab;

	public GameObject m_SceneUI;

	public GameObject m_PreButton;

	public GameObject m_NextButton;

	public GameObject PlayerName;

	/// <summary>
	/// Created by GetGuideOb and destroyed in OnDisable.
	/// </summary>
	private GameObject m_Guide;

	public UIPanel m_BattlePagePanel;

	/// <summary>
	/// Page index found in OnEnable and applied by RefreshMapLater one frame later.
	/// </summary>
	private int m_pageIndex;

	public GameBattleMap.OnBattleMapActive BattleMapActive;

	private Vector4 range;

	private int m_CurrentBattleId = -1;

	/// <summary>
	/// Awake resets this to the number of pages it creates.
	/// </summary>
	private int mMaxMapSize = 9;

	/// <summary>
	/// BattleUI components already bound to a battle. MapIndex holds their battle ids, and
	/// LoadBattleMap checks MapIndex to avoid binding a page twice.
	/// </summary>
	private List<BattleUI> m_BattleUIs = new List<BattleUI>();

	public float CellHeight = 640f;

	public float CellWidth = 960f;

	private List<int> MapIndex = new List<int>();

	/// <summary>
	/// One entry per page in creation order. An entry's list index is the page number passed to the
	/// page controller.
	/// </summary>
	private List<tmpMapObj> m_MapObj = new List<tmpMapObj>();

	/// <summary>
	/// Battle id to whether its star award has been claimed. OnDisable clears it and the next
	/// enable rebuilds it from role data.
	/// </summary>
	public Dictionary<int, bool> BattleStarAwardDic = new Dictionary<int, bool>();

	public event GameBattleMap.OnShowScene ShowSceneUI;

	public delegate void OnBattleMapActive();

	public delegate void OnShowScene(bool bShow);

	public int currentbattle
	{
		get
		{
			return this.m_CurrentBattleId;
		}
	}

	public int MaxMapSize
	{
		get
		{
			return this.mMaxMapSize;
		}
		set
		{
			this.mMaxMapSize = value;
		}
	}

	/// <summary>
	/// Picks the guide scene's battle if a guide is set, else LastBattle. It then adds a page for
	/// every opened battle but binds a BattleUI only for the current one, leaving the rest to
	/// LoadBattleMap.
	/// </summary>
	private void Awake()
	{
		if (Client.BattleMgr.GuideScene != -1)
		{
			this.m_CurrentBattleId = (int)CDataMgr.GameScene.GetData(Client.BattleMgr.GuideScene, WDB_GameSceneField.BattleType);
		}
		else
		{
			this.m_CurrentBattleId = Client.BattleMgr.LastBattle;
		}
		this.range = this.m_BattlePagePanel.clipRange;
		// 1.5 is the 960×640 design aspect. Wider screens widen the clip: 1920×1080 gives 960 ×
		// (1.778 / 1.5) + 2 ≈ 1139.8, while narrower screens keep 962.
		float designAspect = 1.5f;
		float screenAspect = (float)Screen.width / (float)Screen.height;
		if (screenAspect >= designAspect)
		{
			this.range.z = 960f * (screenAspect / designAspect) + 2f;
		}
		else
		{
			this.range.z = 962f;
		}
		this.m_BattlePagePanel.clipRange = this.range;
		this.mMaxMapSize = 0;
		// Pages follow the HashSet's enumeration order, so NextMap and PreMap search m_MapObj by
		// battle id instead of assuming positions.
		foreach (int current in Client.BattleMgr.OpenedBattles)
		{
			tmpMapObj tmpMapObj = new tmpMapObj();
			tmpMapObj.m_GameMap = UIAddPage.AddOnePage(this.m_UIPageController, this.m_BattleUIPrefab, (int)this.range.z);
			tmpMapObj.MapIdx = current;
			this.m_MapObj.Add(tmpMapObj);
			this.mMaxMapSize++;
			if (current == this.m_CurrentBattleId)
			{
				BattleUI component = tmpMapObj.m_GameMap.GetComponent<BattleUI>();
				component.m_BattleID = tmpMapObj.MapIdx;
				component.m_GameBattleMap = this;
				// Toggling the page off and on re-runs its enable callbacks now that m_BattleID
				// and m_GameBattleMap are set.
				tmpMapObj.m_GameMap.SetActive(false);
				tmpMapObj.m_GameMap.SetActive(true);
				this.m_BattleUIs.Add(component);
				this.MapIndex.Add(this.m_CurrentBattleId);
			}
		}
	}

	/// <summary>
	/// Recomputes the current battle the same way Awake does. It binds that battle's page if
	/// unbound, records the page index, and schedules the scroll there.
	/// </summary>
	private void OnEnable()
	{
		if (this.ShowSceneUI != null)
		{
			this.ShowSceneUI(true);
		}
		this.InitClientRoleBattleAwardInfo();
		if (Client.BattleMgr.GuideScene != -1)
		{
			this.m_CurrentBattleId = (int)CDataMgr.GameScene.GetData(Client.BattleMgr.GuideScene, WDB_GameSceneField.BattleType);
		}
		else
		{
			this.m_CurrentBattleId = Client.BattleMgr.LastBattle;
		}
		int pageIndex = 0;
		using (List<tmpMapObj>.Enumerator enumerator = this.m_MapObj.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				tmpMapObj current = enumerator.Current;
				if (current.MapIdx == this.m_CurrentBattleId)
				{
					BattleUI component = current.m_GameMap.GetComponent<BattleUI>();
					if (component.m_BattleID != current.MapIdx)
					{
						component.m_BattleID = current.MapIdx;
						component.m_GameBattleMap = this;
						this.m_BattleUIs.Add(component);
						this.MapIndex.Add(component.m_BattleID);
						component.gameObject.SetActive(false);
						component.gameObject.SetActive(true);
					}
					this.m_pageIndex = pageIndex;
					break;
				}
				pageIndex++;
			}
		}
		// pageIndex equals the count only when no page matched, for example a battle not opened at
		// Awake. A page is then appended and bound for it.
		if (pageIndex == this.m_MapObj.Count)
		{
			tmpMapObj tmpMapObj = new tmpMapObj();
			tmpMapObj.m_GameMap = UIAddPage.AddOnePage(this.m_UIPageController, this.m_BattleUIPrefab, (int)this.range.z);
			tmpMapObj.MapIdx = this.m_CurrentBattleId;
			this.m_MapObj.Add(tmpMapObj);
			BattleUI pageUI = tmpMapObj.m_GameMap.GetComponent<BattleUI>();
			pageUI.m_BattleID = tmpMapObj.MapIdx;
			pageUI.m_GameBattleMap = this;
			tmpMapObj.m_GameMap.SetActive(false);
			tmpMapObj.m_GameMap.SetActive(true);
			this.m_BattleUIs.Add(pageUI);
			this.MapIndex.Add(tmpMapObj.MapIdx);
		}
		if (this.PlayerName != null && this.PlayerName.active)
		{
			this.PlayerName.SetActive(false);
		}
		if (this.BattleMapActive != null)
		{
			this.BattleMapActive();
		}
		base.StartCoroutine(this.RefreshMapLater());
	}

	/// <summary>
	/// Clearing BattleStarAwardDic makes InitClientRoleBattleAwardInfo rebuild it on the next
	/// enable instead of returning early.
	/// </summary>
	private void OnDisable()
	{
		Client.BattleMgr.RefreshStarScene = -1;
		this.BattleStarAwardDic.Clear();
		if (this.m_Guide != null)
		{
			UnityEngine.Object.Destroy(this.m_Guide);
			this.m_Guide = null;
		}
		if (this.ShowSceneUI != null)
		{
			this.ShowSceneUI(true);
		}
	}

	/// <summary>
	/// Binds at most one unbound page per call, chosen among pages near the view. Returns at once
	/// when the bound count equals the opened battle count.
	/// </summary>
	public void LoadBattleMap()
	{
		if (this.MapIndex.Count == Client.BattleMgr.OpenedBattles.Count)
		{
			return;
		}
		foreach (tmpMapObj current in this.m_MapObj)
		{
			// distance is the page's offset from the scrolled view. With range.z 962 a page
			// qualifies only when 320 < distance < 960.
			float distance = Mathf.Abs(current.m_GameMap.transform.localPosition.x + this.m_UIPageController.transform.localPosition.x);
			if (distance >= (int)this.range.z - 2 || distance <= this.CellWidth / 3)
			{
				continue;
			}

			float outsideClip = Mathf.Abs(this.m_BattlePagePanel.transform.InverseTransformPoint(current.m_GameMap.transform.position).x) - this.CellWidth / 2f - this.m_BattlePagePanel.clipRange.z / 2f;
			// Skips pages lying fully outside the clip whose x is at most the controller's scroll
			// offset.
			if (outsideClip > 0f && current.m_GameMap.transform.localPosition.x <= (float)Mathf.Abs(this.m_UIPageController.transform.localPosition.x))
			{
				continue;
			}
			using (List<int>.Enumerator enumerator = this.MapIndex.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int loadedIdx = enumerator.Current;
					if (loadedIdx == current.MapIdx)
					{
						// Finding the page already bound ends the whole call, not just this page.
						return;
					}
				}
			}
			BattleUI component = current.m_GameMap.GetComponent<BattleUI>();
			component.m_BattleID = current.MapIdx;
			component.m_GameBattleMap = this;
			current.m_GameMap.SetActive(false);
			current.m_GameMap.SetActive(true);
			this.m_BattleUIs.Add(component);
			this.MapIndex.Add(current.MapIdx);
			break;
		}
	}

	/// <summary>
	/// Runs every frame: binds a page as it nears the view, then shows or hides pages by clip
	/// overlap.
	/// </summary>
	private void Update()
	{
		this.LoadBattleMap();
		this.ShouldCellVisible();
	}

	public void NextMap()
	{
		this.LoadBattleMap();
		// Moves only to id + 1. If that battle is not opened nothing happens, even when a higher
		// battle is.
		if (Client.BattleMgr.BattleOpened(this.m_CurrentBattleId + 1))
		{
			this.m_CurrentBattleId++;
			for (int i = 0; i < this.m_MapObj.Count; i++)
			{
				if (this.m_MapObj[i].MapIdx == this.m_CurrentBattleId)
				{
					this.m_UIPageController.SimulatorOnClickTurnPageWithoutButton(i);
					break;
				}
			}
		}
	}

	public void PreMap()
	{
		this.LoadBattleMap();
		// Moves only to id - 1, the mirror of NextMap.
		if (Client.BattleMgr.BattleOpened(this.m_CurrentBattleId - 1))
		{
			this.m_CurrentBattleId--;
			for (int i = 0; i < this.m_MapObj.Count; i++)
			{
				if (this.m_MapObj[i].MapIdx == this.m_CurrentBattleId)
				{
					this.m_UIPageController.SimulatorOnClickTurnPageWithoutButton(i);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Page numbers outside m_MapObj are ignored. Each arrow button shows only when the
	/// neighbouring battle id is opened.
	/// </summary>
	public void OnTurnPage(int page)
	{
		if (page >= 0 && page < this.m_MapObj.Count)
		{
			tmpMapObj tmpMapObj = this.m_MapObj[page];
			this.m_CurrentBattleId = tmpMapObj.MapIdx;
			this.m_PreButton.SetActive(Client.BattleMgr.BattleOpened(this.m_CurrentBattleId - 1));
			this.m_NextButton.SetActive(Client.BattleMgr.BattleOpened(this.m_CurrentBattleId + 1));
			Client.BattleMgr.RefreshStarScene = -1;
		}
	}

	public void ShouldCellVisible()
	{
		foreach (tmpMapObj current in this.m_MapObj)
		{
			// Distance past the clip edge in panel space: |x| minus half a cell minus half the
			// clip width. With clip 962, a page at x = 900 gives 900 - 480 - 481 = -61, so it
			// stays shown.
			float outsideClip = Mathf.Abs(this.m_BattlePagePanel.transform.InverseTransformPoint(current.m_GameMap.transform.position).x) - this.CellWidth / 2f - this.m_BattlePagePanel.clipRange.z / 2f;
			if (outsideClip <= 0f)
			{
				if (!current.m_GameMap.active)
				{
					current.m_GameMap.SetActive(true);
				}
			}
			else
			{
				// When the last page is 0, battle 1's page is never hidden. When the last page is
				// the final index, the page whose battle id equals the page count stays shown.
				if (this.m_UIPageController.GetLastPage() == 0 && current.MapIdx == 1)
				{
					continue;
				}
				if (this.m_UIPageController.GetLastPage() == this.m_MapObj.Count - 1 && current.MapIdx == this.m_MapObj.Count)
				{
					continue;
				}
				if (current.m_GameMap.active)
				{
					current.m_GameMap.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Builds the claimed-award flags once per enable. An opened battle is true when its id appears
	/// as a token in role battle_award, and false otherwise. Example: ",2,3" with opened {1,2,3}
	/// gives 1 false, 2 true, 3 true. Without a leading comma the dictionary stays empty and every
	/// lookup reads false.
	/// </summary>
	private void InitClientRoleBattleAwardInfo()
	{
		if (this.BattleStarAwardDic.Keys.Count > 0)
		{
			return;
		}
		string battle_award = Client.ClientRole.battle_award;
		char c = ',';
		string[] tokens = null;
		if (battle_award.StartsWith(","))
		{
			// Split keeps empty entries, so the leading comma yields an empty first token that
			// matches no battle.
			tokens = battle_award.Split(new char[]
			{
				c
			});
			if (tokens != null)
			{
				// Keys are battle ids as strings, so tokens are matched exactly; " 2" would not
				// match 2.
				Dictionary<string, int> dictionary = new Dictionary<string, int>();
				HashSet<int>.Enumerator enumerator = Client.BattleMgr.OpenedBattles.GetEnumerator();
				{
					while (enumerator.MoveNext())
					{
						int current = enumerator.Current;
						dictionary.Add(current.ToString(), current);
					}
				}
				List<int> awardedBattles = new List<int>();
				for (int i = 0; i < tokens.Length; i++)
				{
					string token = tokens[i];
					if (token != null)
					{
						if (dictionary.ContainsKey(token))
						{
							int item = 0;
							dictionary.TryGetValue(token, out item);
							awardedBattles.Add(item);
						}
					}
				}
				enumerator = Client.BattleMgr.OpenedBattles.GetEnumerator();
				{
					while (enumerator.MoveNext())
					{
						int battleId = enumerator.Current;
						bool value = false;
						foreach (int awardedId in awardedBattles)
						{
							if (awardedId == battleId)
							{
								value = true;
							}
						}
						this.BattleStarAwardDic.Add(battleId, value);
						value = false;
					}
				}
			}
			else
			{
				HashSet<int>.Enumerator enumerator = Client.BattleMgr.OpenedBattles.GetEnumerator();
				{
					while (enumerator.MoveNext())
					{
						int battleId = enumerator.Current;
						this.BattleStarAwardDic.Add(battleId, false);
					}
				}
			}
		}
	}

	/// <summary>
	/// An id with no entry reads as false, the default from TryGetValue.
	/// </summary>
	public bool ReadClientRoleBattleAwardInfo(int battleID)
	{
		bool result = false;
		this.BattleStarAwardDic.TryGetValue(battleID, out result);
		return result;
	}

	private void GetedStarAward(int idx)
	{
		if (!this.BattleStarAwardDic.ContainsKey(idx))
		{
			// An entry already stored as false is set to true below; the box sprite is changed as well.
			this.BattleStarAwardDic.Add(idx, true);
		}
		else
		{
			this.BattleStarAwardDic[idx] = true;
		}
		// Every page showing battle idx gets the claimed box sprite.
		foreach (tmpMapObj current in this.m_MapObj)
		{
			if (current.MapIdx == idx)
			{
				BattleUI component = current.m_GameMap.GetComponent<BattleUI>();
				component.StarAwardBox.spriteName = "goodbox_no";
			}
		}
	}

	/// <summary>
	/// Instantiates the prefab on the first call only. Later calls return the same object until
	/// OnDisable destroys it.
	/// </summary>
	public GameObject GetGuideOb(GameObject m_GuidePrefab)
	{
		if (this.m_Guide == null)
		{
			this.m_Guide = (UnityEngine.Object.Instantiate(m_GuidePrefab) as GameObject);
		}
		return this.m_Guide;
	}

	/// <summary>
	/// Yields one frame, so the jump to m_pageIndex runs after OnEnable has finished adding and
	/// binding pages.
	/// </summary>
	private IEnumerator RefreshMapLater()
	{
		yield return 1;
		this.m_UIPageController.SimulatorOnClickTurnPageImmediately(this.m_pageIndex);
		yield break;
	}
}

public class GameHall : MonoBehaviour
{
	private static MessageBox.OnOK ir;

	/// <summary>
	/// Disables the ChatWindow and ScreenEffect components on this object, then enters the hall.
	/// </summary>
	private void Start()
	{
		base.GetComponent<ChatWindow>().enabled = false;
		base.GetComponent<ScreenEffect>().enabled = false;
		Client.DoEnterHall();
	}

	private void Update()
	{
		// The client singleton is ticked from here while the hall is active.
		Singleton<Client>.Instance.Update();
	}

	private void OnEnable()
	{
		// Both subscriptions are undone in OnDisable. If a filter update is already pending, the
		// prompt is shown at once.
		RFVersionManager.SharedInstance().resouceFilterReload += new RFVersionManager.OnRFReload(this.OnResouceFilterReload);
		Singleton<Client>.Instance.LoginInOtherPlace += this.OnLoginInOtherPlace;
		RFVersionManager.SharedInstance().OnRoleLevelInitOrChanged(Client.ClientRole.level);
		if (RFVersionManager.SharedInstance().IsNeedUpdate)
		{
			this.OnResouceFilterReload();
		}
	}

	private void OnDisable()
	{
		// Removing a new delegate with the same method and target detaches the one added in
		// OnEnable.
		RFVersionManager.SharedInstance().resouceFilterReload -= new RFVersionManager.OnRFReload(this.OnResouceFilterReload);
		Singleton<Client>.Instance.LoginInOtherPlace -= this.OnLoginInOtherPlace;
	}

	private void OnLoginInOtherPlace()
	{
		Singleton<Client>.Instance.ExitToLogin();
	}

	private void OnResouceFilterReload()
	{
		// Shows a single-button message box whose button quits the game; both texts come from
		// localisation keys.
		MessageBox messageBox = new MessageBox();
		messageBox.ShowSingleBtn("Prefab/UI/MessageBoxLarge", Singleton<InnerLocalization>.Instance.GetLocalizationText("DownloadFilterResourceScene", string.Empty), GameObject.Find("MainUIPanel"), delegate
		{
			Singleton<Client>.Instance.QuitGame();
		}, Singleton<InnerLocalization>.Instance.GetLocalizationText("DownloadLabel", string.Empty));
	}
}

/// <summary>
/// Pairs a map page object with the battle id it shows.
/// </summary>
public class tmpMapObj
{
	public GameObject m_GameMap;

	public int MapIdx;
}

public class BattleMapReleaser : MonoBehaviour
{
}

/// <summary>
/// Parameters for the scene being entered. Each Enter method sets the type fields, then has the
/// client load the PVPScene level in a matching client state.
/// </summary>
public class SceneAttibute
{
	private int m_SceneId;

	private int m_iRoomId;

	private bool m_bIsPveMoreServer;

	private float m_SpriteExpMultiple;

	public bool IsTower;

	private int m_eSceneType;

	private int m_iPVeOneType;

	private int m_eSceneLevel;

	private List<PBAward> m_Awards;

	private float m_Extra;

	private int m_IsAwarded;

	public float SpriteExp
	{
		get
		{
			return this.m_SpriteExpMultiple;
		}
		set
		{
			this.m_SpriteExpMultiple = value;
		}
	}

	public int ID
	{
		get
		{
			return this.m_SceneId;
		}
		set
		{
			this.m_SceneId = value;
		}
	}

	public int RoomId
	{
		get
		{
			return this.m_iRoomId;
		}
		set
		{
			this.m_iRoomId = value;
		}
	}

	public bool IsPveMoreServer
	{
		get
		{
			return this.m_bIsPveMoreServer;
		}
		set
		{
			this.m_bIsPveMoreServer = value;
		}
	}

	public int Type
	{
		get
		{
			return this.m_eSceneType;
		}
		set
		{
			this.m_eSceneType = value;
		}
	}

	public int PveOne_Type
	{
		get
		{
			return this.m_iPVeOneType;
		}
		set
		{
			this.m_iPVeOneType = value;
		}
	}

	public int Level
	{
		get
		{
			return this.m_eSceneLevel;
		}
		set
		{
			this.m_eSceneLevel = value;
		}
	}

	public List<PBAward> Award
	{
		get
		{
			return this.m_Awards;
		}
		set
		{
			this.m_Awards = value;
		}
	}

	public float Extra
	{
		get
		{
			return this.m_Extra;
		}
		set
		{
			this.m_Extra = value;
		}
	}

	public int IsAwarded
	{
		get
		{
			return this.m_IsAwarded;
		}
		set
		{
			this.m_IsAwarded = value;
		}
	}

	/// <summary>
	/// Leaves ID and RoomId as they are, so the scene entered is whatever ID already holds.
	/// </summary>
	public void Enter()
	{
		this.m_eSceneType = 0;
		this.m_iPVeOneType = 0;
		Singleton<Client>.Instance.AsyncLoadLevel("PVPScene", EClientState.E_CS_PVEOne);
	}

	public void EnterPveMoreGame(int roomId, int sceneId)
	{
		// Type 1 is set for the multi-player and tower entries, and 0 for the single-player ones.
		this.m_eSceneType = 1;
		this.m_SceneId = sceneId;
		this.m_iRoomId = roomId;
		Singleton<Client>.Instance.AsyncLoadLevel("PVPScene", EClientState.E_CS_PVEMulity);
	}

	public void EnterPveTower(int sceneId)
	{
		this.m_eSceneType = 1;
		this.m_SceneId = sceneId;
		this.m_iRoomId = 0;
		Singleton<Client>.Instance.AsyncLoadLevel("PVPScene", EClientState.E_CS_Tower);
	}

	public void EnterMonsterAttack(int sceneId)
	{
		this.m_eSceneType = 0;
		this.m_iPVeOneType = 0;
		this.m_SceneId = sceneId;
		this.m_iRoomId = 0;
		Singleton<Client>.Instance.AsyncLoadLevel("PVPScene", EClientState.E_CS_Activity);
	}

	/// <summary>
	/// PveOne_Type 1 here; the wing and GVE entries set 2 and 3 and share EnterScne.
	/// </summary>
	public void EnterGodPowerScene(int sceneID)
	{
		this.m_iPVeOneType = 1;
		this.EnterScne(sceneID);
	}

	public void EnterWingScene(int SceneID)
	{
		this.m_iPVeOneType = 2;
		this.EnterScne(SceneID);
	}

	public void EnterGVEScene(int sceneID)
	{
		this.m_iPVeOneType = 3;
		this.EnterScne(sceneID);
	}

	/// <summary>
	/// Leaves PveOne_Type untouched, so the wrappers above must set it before calling.
	/// </summary>
	public void EnterScne(int sceneID)
	{
		this.m_eSceneType = 0;
		this.m_SceneId = sceneID;
		Singleton<Client>.Instance.AsyncLoadLevel("PVPScene", EClientState.E_CS_PVEOne);
	}
}

public class Barrier
{
	public int ID;

	public int SceneID;

	public int BattleType;

	public int GateType;

	public int _SceneLevel;

	public string SceneName;

	public string Dec;

	public int Godsweapon;

	public int Xsitz;

	public int Ysitz;

	public string Head_img;

	public bool IsActive;

	public int State;

	/// <summary>
	/// Initialised empty, so ParentNum is never null on a new Barrier.
	/// </summary>
	public ArrayList ParentNum = new ArrayList();

}

public class BarrierArrow
{
	public int ID;

	public int SceneID1;

	public int SceneID2;

	public Vector2 Arrow;

	public int X1sitz;

	public int Turn;

	public int State;
}
