/*
 * Spawns and recycles the scene's monsters, crosses and attack effects, and drives wave progress
 * and battle-end checks. BrushScene sets a spawn quota in m_iReqAddMonster. AddMonster and
 * AddSceneCross then work through the current entry m_mSceneMonModel, which UpdateCurrSceneModel
 * parses from m_jMonsters and advances. Monster objects come from a pool keyed by model id:
 * GetMonsterObj reuses objects whose Valid is false or builds new ones with CreateMonster. Live
 * enemies are kept in EnemyGamObjs, keyed by session id taken from the m_lCurrMonsterSession
 * counter. The *Msg variants do the same setup from an explicit session, position and direction,
 * and move the counter past that session.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public partial class SceneControl : MonoBehaviour{

	private void DisplayOperateUI()
	{
		// Runs only when a "UIRoot/Camera" object exists and the prefab loads. The game is paused
		// and the player's operate display is hidden until UIOperate calls OperateUIHandler back.
		GameObject camera = GameObject.Find("UIRoot/Camera");
		if (camera != null) {
			GameObject prefab = GetPrefab("Prefab/Scene/OperateUI");
			if (prefab != null) {
				Transform prefabTransform = prefab.transform;
				UIOperate operate = ((GameObject)GameObject.Instantiate(prefab, prefabTransform.position, prefabTransform.rotation)).GetComponent<UIOperate>();
				if (operate != null) {
					// Setting transform.parent keeps the world pose, so the prefab's local scale
					// and rotation are copied again below to hold those values relative to the
					// camera.
					operate.transform.parent = camera.transform;
					Vector3 scale = prefabTransform.localScale;
					Quaternion rotation = prefabTransform.localRotation;
					operate.transform.localScale = scale;
					operate.transform.localRotation = rotation;
					Pause();
					PlayerControl control = MainObject.GObject.GetComponent<PlayerControl>();
					if (control != null) {
						control.DisplayOperate = false;
					}
					operate.Display(OperateUIHandler);
				}
			}
		}
	}

	/// <summary>
	/// Callback handed to UIOperate.Display. It undoes DisplayOperateUI by showing the player's
	/// operate control again and resuming through PauseStart.
	/// </summary>
	private void OperateUIHandler()
	{
		PlayerControl control = MainObject.GObject.GetComponent<PlayerControl>();
		if (control != null) {
			control.DisplayOperate = true;
		}
		PauseStart();
	}

	/// <summary>
	/// Counts enemies tagged with the given order, whether or not they are still Valid. For
	/// example, enemies tagged 2, 2 and 3 with orderId 2 give 2. Returns 0 when the dictionary is
	/// null. PveMoreMainAi uses this with CurrOrder - 1 to check that nothing from the previous
	/// order is left.
	/// </summary>
	public int GetBeforeMonsterCount(int orderId){
		int num = 0;
		if (EnemyGamObjs == null) {
			return num;
		}
		ModelGameObject gameObject;
		using (Dictionary<long, ModelGameObject>.ValueCollection.Enumerator enumerator = EnemyGamObjs.Values.GetEnumerator()) {
			while (enumerator.MoveNext()) {
				gameObject = enumerator.Current;
				if (gameObject.SceneOrderId == orderId) {
					num++;
				}
			}
		}
		return num;
	}

	/// <summary>
	/// Returns the first pooled effect that is not Working. If every effect is busy, the pool grows
	/// by one through CreateAttackEffect. A null list gives null and creates nothing.
	/// </summary>
	public AttackEffect GetAttackEffect()
	{
		if (m_lAttackEffects == null) {
			return null;
		}
		foreach (AttackEffect i in m_lAttackEffects) {
			if (i.Working) {
				continue;
			}
			return i;
		}
		return CreateAttackEffect();
	}

	/// <summary>
	/// Fills the pool ahead of time with count hidden effects. A count of zero or less creates
	/// none, and a missing prefab skips the whole loop.
	/// </summary>
	public void InitAttackEffect(int count)
	{
		if (attackEffectPrefab == null) {
			return;
		}
		for (int idx = 0; idx < count; idx++) {
			CreateAttackEffect();
		}
	}

	/// <summary>
	/// Instantiates at the prefab's own position and rotation, adds the result to m_lAttackEffects
	/// and hides it until PlayEffect is called. Returns null when there is no prefab or no
	/// AttackEffect component.
	/// </summary>
	public AttackEffect CreateAttackEffect()
	{
		if (attackEffectPrefab != null) {
			Transform m_Transform = attackEffectPrefab.transform;
			AttackEffect effect = ((GameObject) GameObject.Instantiate(attackEffectPrefab, m_Transform.position, m_Transform.rotation)).GetComponent<AttackEffect>();
			if (effect != null) {
				m_lAttackEffects.Add(effect);
				effect.Visible = false;
				return effect;
			}
		}
		return null;
	}

	#region second
	/// <summary>
	/// Adds one new object to the pool for model id, creating the per-id list on first use.
	/// CreateMonster can return null, and that null is stored too; GetMonsterObj skips null
	/// entries.
	/// </summary>
	private void AddMonsterObj(int id)
	{
		if (m_dEnemyAllGamObjs == null) {
			return;
		}
		if (!m_dEnemyAllGamObjs.ContainsKey(id)) {
			m_dEnemyAllGamObjs.Add(id, new List<ModelGameObject>());
		}
		List<ModelGameObject> list = m_dEnemyAllGamObjs[id];
		ModelGameObject gameObject = CreateMonster(id);
		list.Add(gameObject);
	}

	/// <summary>
	/// Pool lookup for a model id. It returns the first non-null entry whose Valid is false, after
	/// stopping its movement effects and restoring its speed so nothing carries over from its last
	/// life. For example, [valid, invalid, valid] returns index 1. When no entry is free, a new
	/// monster is created and appended. Callers set Valid to true, which keeps the object out of
	/// later lookups. An id of zero or less gives null.
	/// </summary>
	private ModelGameObject GetMonsterObj(int id)
	{
		if (m_dEnemyAllGamObjs == null) {
			return null;
		}
		if (id > 0) {
			if (!m_dEnemyAllGamObjs.ContainsKey(id)) {
				m_dEnemyAllGamObjs.Add(id, new List<ModelGameObject>());
			}
			List<ModelGameObject> list = m_dEnemyAllGamObjs[id];
			if (list != null && list.Count > 0) {
				int num = 0;
				ModelGameObject gameObject;
				for (; num < list.Count; num++) {
					gameObject = list[num];
					if (gameObject != null) {
						if (!gameObject.Valid) {
							if (gameObject.CMove != null) {
								gameObject.CMove.StopEffect();
								gameObject.CMove.ResumeSpeed();
							}
							return gameObject;
						}
					}
				}
			}
			ModelGameObject monster = CreateMonster(id);
			list.Add(monster);
			return monster;
		}
		return null;
	}

	/// <summary>
	/// The roll is an integer from 0 to 10000 inclusive (the int Range excludes its maximum, hence
	/// + 1), so m_iProbability is in ten-thousandths. The amount is a float within ±30% of
	/// m_iDropMoney, cut down to an int and capped by the remaining budget m_iDropTotalMoney, which
	/// shrinks with each drop. Example: with m_iDropMoney 100 the range is 70 to 130. A roll of
	/// 112.7 gives 112, but with only 50 left it gives 50 and the budget reaches 0, after which
	/// every call returns 0.
	/// </summary>
	public int GetDropMoney()
	{
		var num = UnityEngine.Random.Range(0,10000 + 1);
		if(num <= m_iProbability && m_iDropTotalMoney > 0){
			int money = (int)UnityEngine.Random.Range(m_iDropMoney - m_iDropMoney * 0.3f , m_iDropMoney + m_iDropMoney * 0.3f);
			if(money > m_iDropTotalMoney){
				money = m_iDropTotalMoney;
			}
			m_iDropTotalMoney -= money;
			return money;
		}
		return 0;
	}

	/// <summary>
	/// Builds one idle monster. The model comes from GetMonsterModel's cache, the prefab from
	/// "Prefab/" plus the model's Prefab, and the instance is parented under Players. The AI
	/// component is wired to this SceneControl and loads its AI ids and talk lines from the model.
	/// It returns null when the id is zero or less, or when the model or prefab is missing.
	/// </summary>
	private ModelGameObject CreateMonster(int id)
	{
		if (id > 0) {
			ModelPlayer monsterModel = GetMonsterModel(id);
			if (monsterModel != null) {
				GameObject prefab = GetPrefab("Prefab/" + monsterModel.Prefab);
				if (prefab != null) {
					Transform transform = prefab.transform;
					GameObject monsterObject = (GameObject)GameObject.Instantiate(prefab, transform.position, transform.rotation);
					monsterObject.transform.parent=Players.transform;
					ModelGameObject gamObj= new ModelGameObject();
					gamObj.SessionId = 0;
					gamObj.GObject = monsterObject;
					// monsterModel is the cached instance from m_dMonsterModels, so this
					// assignment changes it for every monster of this id.
					monsterModel.Body = monsterModel.Before;
					gamObj.Init(monsterModel,monsterModel.After,string.Empty,false,new string[0]);
					gamObj.CMove.CheckRange = false;
					if(gamObj.CMonsterAi==null){
						gamObj.CMonsterAi=monsterObject.GetComponent<MonsterAIControl>();
					}
					gamObj.CMonsterAi.SceneControl=this;
					gamObj.CMonsterAi.LoadAIConfig(monsterModel.AI_Ids);
					gamObj.CMonsterAi.Data = monsterModel;
					gamObj.CMonsterAi.LoadSpeeks(monsterModel.Talk);
					gamObj.CMonsterAi.LoadSkillSpeeks(monsterModel.Talk);
					if(gamObj.CAction != null){
						gamObj.CAction.InitActionEffect(1);
					}
					// Valid false marks the object as free in the pool; the spawn methods set it
					// to true when they claim it.
					gamObj.Valid = false;
					return gamObj;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// mainAi equal to 1 makes this client the one that runs monster AI (IsPveMoreServer). A dead
	/// main player cancels taking that role. The flag is passed to every enemy's MonsterAIControl,
	/// and the scene is then started with a fresh spawn quota. The Go effect follows only for the
	/// main client while orders remain, and only when it is not already playing.
	/// </summary>
	public void PveMoreMainAi(int mainAi, int currOrder)
	{
		bool main = mainAi == 1;
		if(main && MainObject != null && MainObject.IsDead){
			return;
		}
		Client.CurrentScene.IsPveMoreServer = main;
		#region set monster main ai
		foreach (var item in EnemyGamObjs.Values) {
			if (item != null) {
				MonsterAIControl aiControl = item.GObject.GetComponent<MonsterAIControl>();
				if (aiControl != null) {
					aiControl.MainAi = main;
				}
			}
		}
		#endregion
		#region begin scene
		m_bSceneBegin = true;
		BrushScene();
		m_lCheckBeginTime = Time.time;
		m_bBegin = true;
		m_bSetMainAi = true;
		#endregion
		// show go effect
		if (!main || CurrAttackOrder >= TotalOrder) {
			return;
		}
		if (GoEffect != null && GoEffect.Working) {
			return;
		}
		if(SceneType == ESceneType.E_SINGLE || SceneType == ESceneType.E_PvE_MORE) {
			// The current wave counts as cleared only when no monster is on screen, the full
			// MonsterTotalNum has been displayed, and no enemy tagged with the previous order
			// remains.
			if (m_iCurrMonster <= 0 && m_iDisplayedMonster >= MonsterTotalNum && GetBeforeMonsterCount(CurrOrder - 1) <= 0) {
				m_bSceneBegin = false;
				m_bBushMonster = false;
				
				if (SceneType == ESceneType.E_SINGLE || (SceneType == ESceneType.E_PvE_MORE && Client.CurrentScene.IsPveMoreServer)) {
					SetRightRange(CurrOrder);
					GoEffect.Play();
					m_lGoBeginTime = Time.time;
					PauseStart();
					if(SceneType == ESceneType.E_PvE_MORE && GetFriendCount() > 1){
						Vector3 v = MainObject.GObject.transform.position;
						// Moves the main player 2000 units to the right through RoleMovePosition,
						// which blocks input until the move completes, then tells the other
						// clients the order with SendPveGo.
						v.x += 2000;
						RoleMovePosition(MainObject,v);
						CClientSendMessage.SendPveGo(CurrOrder);
					}
				}
			}
		}
	}

	#endregion

	/// <summary>
	/// Cache-first lookup in m_dCrossModels; on a miss the model is built from the CDataMgr.MCross
	/// row. Only hits are cached, so an id with no row is looked up again on each call. An id of
	/// zero or less gives null.
	/// </summary>
	public ModelCross GetMCross(int id)
	{
		if (id > 0) {
			if (m_dCrossModels.ContainsKey(id)) {
				return m_dCrossModels [id];
			} else {
				if (id > 0 && CDataMgr.MCross != null) {
					var line = CDataMgr.MCross.GetData (id);
					if (line != null) {
						ModelCross data = new ModelCross ();
						data.LoadConfig (CDataMgr.MCross, line);
						m_dCrossModels.Add (id, data);
						return data;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Dispatches on the current scene entry: "cross" entries go to AddSceneCross and all others to
	/// AddMonster. Nothing is added once BossDeath is set or when there is no entry.
	/// </summary>
	public void BushSceneAdd(){

		if(m_mSceneMonModel != null){
			if(m_mSceneMonModel.type == "cross"&&!BossDeath){
				AddSceneCross();
			}else if(!BossDeath) {
				AddMonster();
			}
		}
	}

	/// <summary>
	/// A type of zero or less plays nothing. Otherwise a pooled effect is reused or grown.
	/// </summary>
	public void PlayAttackEffect(int type, float x, float y)
	{
		if (type > 0) {
			AttackEffect attack = GetAttackEffect();
			if (attack != null) {
				attack.PlayEffect(x, y, type);
			}
		}
	}

	/// <summary>
	/// Places a cross that enters from left or right for a later order before that order starts.
	/// Its x is m_RangeInitLeft + m_iSceneLength * (orderId - 1). For example, left 0, length 1000
	/// and order 3 give x = 2000. Only order 1 passes isMain as true. The other clients are told
	/// only about orders after 1, and only by the PvE_MORE server.
	/// </summary>
	public bool AddBeforCross(int orderId,ModelSceneMonster sceneMonster,float cellWidth,float cellHeight){
		if(sceneMonster != null && sceneMonster.type == "cross" && sceneMonster.enter_scene == (int)EV_SCENE_MONSTER.E_SSM_E_LEFT_RIGHT){
			int id = sceneMonster.GetId();
			bool isMain = orderId == 1;
			CrossControl cross = AddCross(id,isMain,false);
			if(cross != null){
				cross.OutType = sceneMonster.out_scene;
				cross.SceneOrderId = orderId;
				cross.mNextScene = sceneMonster.next_scene;
				// Sync messages are turned off in single-player scenes.
				cross.IsSendMsg = true;
				if(SceneType == ESceneType.E_SINGLE){
					cross.IsSendMsg = false;
				}

				cross.Enter(-1,m_RangeInitLeft + m_iSceneLength * (orderId - 1) , m_Range.bottom, cellWidth, cellHeight,sceneMonster.row_count,sceneMonster.column_count);
				if(SceneType == ESceneType.E_PvE_MORE && Client.CurrentScene.IsPveMoreServer && orderId != 1){
					CClientSendMessage.SendPveBeforeInit(2,id,cross.SessionId,orderId,cross.transform.position,sceneMonster.out_scene,cross.Dir,1,0);
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Builds a cross from an explicit session, position, direction and zoom; id, order and session
	/// must all be positive. A winning-pass cross ends the scene: it sets the current order to
	/// orderId + 1 and sets m_bEnd.
	/// </summary>
	public void AddCrossMsg(int id,int orderId,long session,Vector3 position,int outType,int dir,float zoom,int nextScene)
	{
		if (id > 0 && orderId > 0 && session > 0) {
			CrossControl cross = AddCross(id, false,false);
			if (cross != null) {
				cross.SessionId = session;
				cross.OutType = outType;
				cross.SceneOrderId = orderId;
				cross.mNextScene = nextScene;
				cross.Enter(position, dir, zoom);
				cross.Working = true;
				if(cross.Data.CrossType == (int)V_PassCross.E_PASSCROSS_WIN){
					m_iCurrOrder = orderId + 1;
					m_bEnd = true;
				}
			}
		}
	}

	#region third
	/// <summary>
	/// Pre-places a non-cross entry whose location is E_SSM_E_MAX, waiting at the same order offset
	/// used by AddBeforCross. It takes the next local session id from m_lCurrMonsterSession. Speech
	/// starts right away only for order 1. An existing session key is left untouched. Sync type 1
	/// is used for monsters and 2 for crosses.
	/// </summary>
	public bool AddBeforMonster(int orderId,ModelSceneMonster sceneMonster,float cellWidth,float cellHeight){
		if(sceneMonster != null && sceneMonster.type != "cross" && sceneMonster.location == (int)EV_MONSTER_ENTER.E_SSM_E_MAX){
			print("AddBeforMonster");
			int mId = sceneMonster.GetId();
			ModelGameObject gamObj = GetMonsterObj(mId);
			if(gamObj != null){
				gamObj.Valid = true;
				gamObj.SessionId = m_lCurrMonsterSession;
				m_lCurrMonsterSession += 1;
				gamObj.SetTarget(ETargetType.E_FRIEND);
				gamObj.CUnderAttack.InitLife();
				if(SceneType == ESceneType.E_SINGLE){
					gamObj.SetSendMsg(false);
				}else{
					gamObj.SetSendMsg(true);
				}
				MonsterAIControl aIControl = gamObj.GObject.GetComponent<MonsterAIControl>();
				if(aIControl != null){
					if(SceneType == ESceneType.E_PvE_MORE){
						aIControl.MainAi = Client.CurrentScene.IsPveMoreServer;
					}
					aIControl.InitWaiting(-1,m_RangeInitLeft + m_iSceneLength * (orderId - 1) , m_Range.bottom, cellWidth, cellHeight,sceneMonster.row_count,sceneMonster.column_count,gamObj.CAttack.Data.Zoom);
					aIControl.Working = true;
					aIControl.SessionId = gamObj.SessionId;
					aIControl.LoadSpeeks(gamObj.CMove.Data.Talk);
					aIControl.LoadSkillSpeeks(gamObj.CMove.Data.Talk);
					aIControl.m_bStartSpeek = false;
					aIControl.InitEvent();
					if(orderId == 1){
						aIControl.m_bStartSpeek = true;
					}
				}
				// Range checking applies only to monsters whose config Is_Out is 0.
				gamObj.CMove.CheckRange = gamObj.CMove.Data.Is_Out == 0;
				gamObj.SceneOrderId = orderId;
				if(!EnemyGamObjs.ContainsKey(gamObj.SessionId)){
					EnemyGamObjs.Add(gamObj.SessionId,gamObj);
				}
				if(SceneType == ESceneType.E_PvE_MORE && Client.CurrentScene.IsPveMoreServer && orderId != 1){
					CClientSendMessage.SendPveBeforeInit(1,mId,gamObj.SessionId,orderId,gamObj.GObject.transform.position,sceneMonster.out_scene,(int)gamObj.CAction.CurrDir().x,gamObj.CMove.Data.Zoom,0);
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Disables PlayerControl input, stops current movement and moves the object to the position's
	/// x and y, ignoring z. RoleMovePositionHandler runs on arrival. Objects that are null or not
	/// Valid are ignored.
	/// </summary>
	public void RoleMovePosition(ModelGameObject obj, Vector3 position)
	{
		if (obj != null && obj.Valid) {
			PlayerControl control = obj.GObject.GetComponent<PlayerControl>();
			if (control != null) {
				control.enabled = false;
				control.DisplayOperate = false;
			}
			Point target = new Point();
			target.x = position.x;
			target.y = position.y;
			obj.CMove.StopAll();
			obj.CMove.BeginMove(0,target,Vector3.zero,RoleMovePositionHandler);
		}
	}

	/// <summary>
	/// Move-completion callback: turns player input back on and stops any leftover movement.
	/// </summary>
	private void RoleMovePositionHandler(ModelGameObject obj)
	{
		if (obj != null) {
			PlayerControl control = obj.GObject.GetComponent<PlayerControl>();
			if (control != null) {
				control.enabled = true;
				control.DisplayOperate = true;
			}
			obj.CMove.StopAll();
		}
	}

	/// <summary>
	/// Same setup as AddBeforMonster, but it uses the given session and position. It moves
	/// m_lCurrMonsterSession to session + 1 so later local ids start after it. If the session
	/// already exists, the old object is destroyed with DestroyAll and replaced.
	/// </summary>
	public bool AddBeforMonsterMsg(int id,int orderId,long session,Vector3 position,int outType,int dir,float zoom)
	{
		if (id > 0 && orderId > 0 && session > 0) {
			ModelGameObject gamObj = GetMonsterObj(id);
			if(gamObj != null){
				gamObj.Valid = true;
				gamObj.SessionId = session;
				m_lCurrMonsterSession = session + 1;
				gamObj.SetTarget(ETargetType.E_FRIEND);
				gamObj.CUnderAttack.InitLife();
				if(SceneType == ESceneType.E_SINGLE){
					gamObj.SetSendMsg(false);
				}else{
					gamObj.SetSendMsg(true);
				}
				MonsterAIControl aIControl = gamObj.GObject.GetComponent<MonsterAIControl>();
				if(aIControl != null){
					if(SceneType == ESceneType.E_PvE_MORE){
						aIControl.MainAi = Client.CurrentScene.IsPveMoreServer;
					}
					aIControl.InitWaiting(dir,position,zoom);
					aIControl.Working = true;
					aIControl.SessionId = gamObj.SessionId;
				}
				gamObj.CMove.CheckRange = gamObj.CMove.Data.Is_Out == 0;
				gamObj.SceneOrderId = orderId;
				if(EnemyGamObjs.ContainsKey(gamObj.SessionId)){
					EnemyGamObjs[gamObj.SessionId].DestroyAll();
					EnemyGamObjs[gamObj.SessionId] = gamObj;
				}else{
					EnemyGamObjs.Add(gamObj.SessionId,gamObj);
				}

				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Spawns the current entry as a cross when it enters neither left-right nor E_SSM_E_MAX. The
	/// dialog index is 0 without a dialog, otherwise 1, or 2 once m_iJMonstersIndex is at least
	/// Count - 1 (with 5 entries, index 4 or more gives 2). Auto-open crosses enter in place.
	/// Enter-open crosses pause the game and enter relative to the main player.
	/// UpdateCurrSceneModel at the end always advances to the next entry, even when no cross was
	/// made.
	/// </summary>
	public void AddSceneCross(){
		int id = m_mSceneMonModel.GetId();
		ModelCross cross = GetMCross(id);
		if(cross != null && m_mSceneMonModel.enter_scene != (int)EV_SCENE_MONSTER.E_SSM_E_LEFT_RIGHT && m_mSceneMonModel.enter_scene != (int)EV_SCENE_MONSTER.E_SSM_E_MAX){
			CrossControl crossControl = AddCross(id,false,false);
			if(crossControl != null){
				crossControl.CInit.SetInitData(MainObject,m_Range.top, m_Range.bottom, m_Range.left, m_Range.right,m_fCellWidth,m_fCellHeight);
				crossControl.SceneOrderId = CurrAttackOrder;
				crossControl.OutType = m_mSceneMonModel.out_scene;
				crossControl.IsSendMsg = true;
				if(SceneType == ESceneType.E_SINGLE){
					crossControl.IsSendMsg = false;
				}
				int idx = 0;
				if(m_mSceneMonModel.dialog > 0){
					idx = 1;
					if(m_iJMonstersIndex >= m_jMonsters.Count - 1){
						idx = 2;
					}
				}
				if(m_mSceneMonModel.enter_scene == (int)EV_SCENE_MONSTER.E_SSM_E_AUTO_OPEN){
					crossControl.Enter((int)ECrossMoveType.E_PASSCROSS_NONE,m_mSceneMonModel.row_count,m_mSceneMonModel.column_count, 1, m_mSceneMonModel.dialog,idx,ShowChatDialog);
				}else if(m_mSceneMonModel.enter_scene == (int)EV_SCENE_MONSTER.E_SSM_E_ENTER_OPEN && MainObject !=null){
					Pause();
					crossControl.Enter(m_mSceneMonModel.dis,MainObject.GObject.transform.position, m_mSceneMonModel.dialog, idx,ShowChatDialog);
				}
				if(SceneType == ESceneType.E_PvE_MORE && Client.CurrentScene.IsPveMoreServer){
					crossControl.IsSendMsg = true;
					CClientSendMessage.SendPveBeforeInit(2,id,crossControl.SessionId,crossControl.SceneOrderId,crossControl.transform.position,m_mSceneMonModel.out_scene,crossControl.Dir,1,m_mSceneMonModel.next_scene);
				}
			}
		}
		UpdateCurrSceneModel();
	}


	/// <summary>
	/// Adds the closing cross for an entry whose enter_scene is E_SSM_E_MAX, with no dialog
	/// callback. Unlike AddSceneCross, it does not advance the scene entry.
	/// </summary>
	public void AddEndSceneCross(ModelSceneMonster sceneModel){
		int id = sceneModel.GetId();
		if(sceneModel.enter_scene == (int)EV_SCENE_MONSTER.E_SSM_E_MAX){
			CrossControl cross = AddCross(id,false,false);
			if(cross != null){
				cross.CInit.SetInitData(MainObject,m_Range.top, m_Range.bottom, m_Range.left, m_Range.right,m_fCellWidth,m_fCellHeight);
				cross.SceneOrderId = CurrAttackOrder;
				cross.OutType = sceneModel.out_scene;
				cross.mNextScene = sceneModel.next_scene;
				cross.IsSendMsg = true;
				if(SceneType == ESceneType.E_SINGLE){
					cross.IsSendMsg = false;
				}
				cross.Enter((int)ECrossMoveType.E_PASSCROSS_NONE,sceneModel.row_count,sceneModel.column_count, 1, sceneModel.dialog,0,null);
				if(SceneType == ESceneType.E_PvE_MORE && Client.CurrentScene.IsPveMoreServer){
					cross.IsSendMsg = true;
					CClientSendMessage.SendPveBeforeInit(2,id,cross.SessionId,cross.SceneOrderId,cross.transform.position,cross.OutType,cross.Dir,1,cross.mNextScene);
				}
			}
		}
	}

	/// <summary>
	/// Spawns at most one monster per call, and only while BrushScene's quota m_iReqAddMonster is
	/// above zero. Each spawn lowers the quota and the entry's num, counts the monster as displayed
	/// and stops any running Go effect. m_lAddMonsterBeginTime is stamped even when nothing spawns.
	/// </summary>
	private void AddMonster(){
		if(m_mSceneMonModel != null){
			int id = m_mSceneMonModel.GetId();
			// Moves to the next entry once this one is used up, pre-placed or has no id. For
			// example, num 0 parses the following entry; if that entry is also empty, the check
			// below fails and nothing spawns on this call.
			if (m_mSceneMonModel.num <= 0 || m_mSceneMonModel.location == (int)EV_MONSTER_ENTER.E_SSM_E_MAX || id <= 0) {
				UpdateCurrSceneModel();
				id = m_mSceneMonModel.GetId();
			}
			if(m_mSceneMonModel.num > 0 && m_mSceneMonModel.location != (int)EV_MONSTER_ENTER.E_SSM_E_MAX ){
				if(m_iReqAddMonster > 0){
					ModelGameObject gamObj = GetMonsterObj(id);
					if(gamObj != null){
						gamObj.SceneOrderId = CurrAttackOrder;
						gamObj.SessionId = m_lCurrMonsterSession;
						m_lCurrMonsterSession += 1;
						gamObj.SetTarget(ETargetType.E_FRIEND);
						gamObj.CUnderAttack.InitLife();
						if(SceneType == ESceneType.E_SINGLE){
							gamObj.SetSendMsg(false);
						}else{
							gamObj.SetSendMsg(true);
						}
						MonsterAIControl aIControl = gamObj.GObject.GetComponent<MonsterAIControl>();
						if(aIControl != null){
							if(SceneType == ESceneType.E_PvE_MORE){
								aIControl.MainAi = Client.CurrentScene.IsPveMoreServer;
							}else{
								// Outside PvE_MORE no other client drives the AI, so this one
								// always does.
								aIControl.MainAi = true;
							}
							aIControl.SetAttackObject();
						if(gamObj.CInit != null){
								gamObj.CInit.SetInitData(aIControl.GetAttackObject(),m_Range.top, m_Range.bottom, m_Range.left, m_Range.right,m_fCellWidth,m_fCellHeight);
								gamObj.CInit.Data = gamObj.CMove.Data;
								gamObj.CInit.SessionId = gamObj.SessionId;

								gamObj.CInit.Init(m_mSceneMonModel.location,CurrAttackOrder,m_mSceneMonModel.row_count,m_mSceneMonModel.column_count,gamObj.CMove.Data.Zoom);
								if(SceneType == ESceneType.E_PvE_MORE && Client.CurrentScene.IsPveMoreServer){
									gamObj.CInit.IsSendMsg = true;
								}
							}
							if(m_mSceneMonModel.location == (int)EV_MONSTER_ENTER.E_SSM_E_JUMP || m_mSceneMonModel.location == 6){
								aIControl.StartState = 2;
							}
							aIControl.Working = true;
							aIControl.SessionId = gamObj.SessionId;
							aIControl.LoadSpeeks(gamObj.CMove.Data.Talk);
							aIControl.LoadSkillSpeeks(gamObj.CMove.Data.Talk);
							aIControl.m_bStartSpeek = true;
							aIControl.InitEvent();
						}
						gamObj.CMove.CheckRange = gamObj.CMove.Data.Is_Out == 0;
						// Dictionary.Add throws on a duplicate key, so this relies on
						// m_lCurrMonsterSession producing a session id not already in use.
						EnemyGamObjs.Add(gamObj.SessionId,gamObj);
						m_iDisplayedMonster += 1;
						m_iReqAddMonster -= 1;
						m_mSceneMonModel.num -= 1;
						gamObj.Valid = true;
					if(GoEffect != null && GoEffect.Working){
							GoEffect.Stop();
						}
					}
				}
			}
		}
		m_lAddMonsterBeginTime = Time.time;
	}

	/// <summary>
	/// Replays a spawn from an explicit session. It does nothing when the session already exists,
	/// the boss is dead or either id is not positive. To line up the entry, it parses entry
	/// addMonstersIndex - 1 and leaves the index at addMonstersIndex. For example, index 4 parses
	/// entry 3, matching the state after a local advance past entry 3. AI here is never main, and
	/// the spawn quota is not touched.
	/// </summary>
	public void AddMonsterMsg(int addMonstersIndex,long session ,int modelId, int order, long targetSession,Vector3 position,int dir){
		if (session > 0 && modelId > 0 && !BossDeath && !EnemyGamObjs.ContainsKey(session)) {
			if(m_iJMonstersIndex != addMonstersIndex || m_mSceneMonModel == null) {
				m_iJMonstersIndex = addMonstersIndex - 1;
				UpdateCurrSceneModel();
				m_iJMonstersIndex = addMonstersIndex;
			}
			ModelGameObject gamObj = GetMonsterObj(modelId);
			if(gamObj != null){
				gamObj.Valid = true;
				gamObj.SessionId = session;
				m_lCurrMonsterSession = session + 1;
				gamObj.SetTarget(ETargetType.E_FRIEND);
				gamObj.CUnderAttack.InitLife();
				gamObj.SceneOrderId = order;
				MonsterAIControl gamAi = gamObj.GObject.GetComponent<MonsterAIControl>();
				if(SceneType == ESceneType.E_SINGLE){
					gamObj.SetSendMsg(false);
				}else{
					gamObj.SetSendMsg(true);
				}
				if(gamAi != null){
					gamAi.MainAi = false;
					gamAi.Working = true;
					gamAi.SessionId = session;
					gamAi.LoadSpeeks(gamObj.CMove.Data.Talk);
					gamAi.LoadSkillSpeeks(gamObj.CMove.Data.Talk);
					gamAi.m_bStartSpeek = true;
					gamAi.InitEvent();
					if(gamObj.CInit != null){
						gamObj.CInit.SetInitData(gamAi.GetAttackObject(),m_Range.top, m_Range.bottom, m_Range.left, m_Range.right,m_fCellWidth,m_fCellHeight);
						gamObj.CInit.Data = gamObj.CMove.Data;
						gamObj.CInit.SessionId = gamObj.SessionId;
						gamObj.CInit.InitPositionMsg(targetSession,position, dir);
						if(SceneType == ESceneType.E_PvE_MORE && Client.CurrentScene.IsPveMoreServer){
							gamObj.CInit.IsSendMsg = true;
						}
						if(gamObj.CAction != null && gamObj.CInit.Data.Zoom > 0){
							gamObj.CAction.Scale = gamObj.CInit.Data.Zoom;
						}
					}
				}
				EnemyGamObjs.Add(gamObj.SessionId, gamObj);
				m_iDisplayedMonster += 1;
				if (m_mSceneMonModel != null ) {
					m_mSceneMonModel.num -= 1;
					m_mSceneMonModel.UpdateIdIndex(modelId);
				}
				if(GoEffect != null && GoEffect.Working){
					GoEffect.Stop();
				}
			}
		}
	}

	/// <summary>
	/// The quota is the free screen slots, capped by the monsters still to show. For example, max
	/// 5, current 2, total 20 and displayed 18 give 3, capped to 2. It stays 0 once everything has
	/// been displayed or the screen is full.
	/// </summary>
	public void BrushScene()
	{
		m_iReqAddMonster = 0;
		if (m_iDisplayedMonster < MonsterTotalNum  && m_iCurrMonster < m_iMaxDisNum) {
			m_iReqAddMonster = m_iMaxDisNum - m_iCurrMonster;
			if(m_iReqAddMonster > MonsterTotalNum - m_iDisplayedMonster){
				m_iReqAddMonster = MonsterTotalNum - m_iDisplayedMonster;
			}
		}
	}
	#endregion

	/// <summary>
	/// Parses the entry at m_iJMonstersIndex into the reused m_mSceneMonModel and moves the index
	/// one past it. When the index equals Count, it returns false and resets the index to 0, so the
	/// next call starts again from the first entry. A non-JSONObject entry returns false without
	/// moving the index.
	/// </summary>
	public bool UpdateCurrSceneModel()
	{
		if(m_jMonsters != null && m_iJMonstersIndex >= 0 && m_iJMonstersIndex < m_jMonsters.Count){
			JSONObject sceneModel =  m_jMonsters[m_iJMonstersIndex] as JSONObject;
			if(sceneModel != null){
				if(m_mSceneMonModel == null){
					m_mSceneMonModel = new ModelSceneMonster();
				}
				m_mSceneMonModel.ParseJSON(sceneModel);
				m_iJMonstersIndex += 1;
				return true;
			}
		}
		if(m_jMonsters != null && m_iJMonstersIndex == m_jMonsters.Count){
			m_iJMonstersIndex = 0;
		}
		return false;
	}

	public int GetJMonstersIndex()
	{
		return m_iJMonstersIndex;
	}

	/// <summary>
	/// Cache-first lookup. The base stats come from the Monsters row, and when TypeCode is not -1
	/// the MonsterValue row for that code is loaded over the same object. The result is cached
	/// under the Id read from the row.
	/// </summary>
	public ModelPlayer GetMonsterModel(int id)
	{
		if (id > 0) {
			if (m_dMonsterModels.ContainsKey(id)) {
				return m_dMonsterModels [id];
			} else {
				if (CDataMgr.Monsters != null) {
					var line = CDataMgr.Monsters.GetData (id);
					if (line != null) {
						ModelPlayer data = new ModelPlayer ();
						data.LoadConfig (CDataMgr.Monsters, line);
						if (data.TypeCode != -1) {
							var codeLine = CDataMgr.MonsterValue.GetData (data.TypeCode);
							if (codeLine != null) {
								data.LoadConfig (CDataMgr.MonsterValue, codeLine);
							}
						}
						m_dMonsterModels.Add (data.Id, data);
						return data;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Cache-first lookup of a player model. Only non-null results are cached.
	/// </summary>
	public ModelPlayer GetPlayerModel(int id)
	{
		if (id > 0) {
			if (m_dPlayerModels.ContainsKey(id)) {
				return m_dPlayerModels [id];
			} else {
				// The model is built from the id passed in.
				ModelPlayer data = CreatePlayerModel (id);
				if (data != null) {
					m_dPlayerModels.Add (id, data);
				}
				return data;
			}
		}
		return null;
	}

	#region private
	/// <summary>
	/// Decides the result of PVP and elite battles once per battle, guarded by m_bWinEnd.
	/// friendResult stays true when no friend is Valid. Enemies are checked only while a friend is
	/// alive and time remains. An elite battle with no friends left but unused revives returns
	/// without a result. Losing, by having no friends or running out of time, is checked before
	/// winning.
	/// </summary>
	private void PVPAsyncResultCheck(){
		if(SceneType == ESceneType.E_PvE_PVP || SceneType == ESceneType.E_PvE_ELITE){
			if(!m_bWinEnd){
				bool friendResult = true;
				bool enemyResult = true;
				foreach (var item in FriendGamObjs.Values) {
					if(item != null && item.Valid){
						friendResult = false;
					} 
				}
				if(!friendResult){
					// For example, with friends alive and time used up, enemyResult stays true,
					// but the loss branch below wins out.
					if (m_fUseTime < m_fTotalTime) {
						foreach (var item in EnemyGamObjs.Values) {
							if(item != null && item.Valid){
								enemyResult = false;
							}
						}
					}
				}
				if(SceneType == ESceneType.E_PvE_ELITE && friendResult && CurrReLiveCount < TotalReLiveCount){
					return;
				}
				if (friendResult || m_fUseTime >= m_fTotalTime) {
					ApkCheck();
					Pause();
					m_bBegin = false;
					m_bWinEnd = true;
					BackMusic.Instance.Play(m_FailAudioClipName, false, 54f);

					// Clamps the used time to the limit.
					m_fUseTime = m_fTotalTime;
					if(SceneType == ESceneType.E_PvE_PVP){
						if(Client.CSMgr.EnterBattle){
							CClientSendMessage.SendConvoyWrestEnd(0);
						}else if(Client.PvStrideMgr.bPvsBattle){
							CClientSendMessage.SendWorldWarPvAiEnd(0);
						}else{
							CClientSendMessage.SendArenaEnd(0);
						}
					}else if(SceneType == ESceneType.E_PvE_ELITE){
						CClientSendMessage.SendSoulChallengeEnd(0);
					}
					LoadPVPSumeraUI();
					if(SceneType == ESceneType.E_PvE_ELITE){
						PVPSummaryUI.gameObject.SetActive(true);
					}
					if(SceneType == ESceneType.E_PvE_PVP){
						PVPSummaryUI.AsyncOpen(false);
					}
				} else if (enemyResult) {
					ApkCheck();
					Pause();
					m_bBegin = false;
					m_bWinEnd = true;
					if(MainObject == null){
						MainObject = GetFriendGamObj(Client.ClientRole.role_id);
					}
					if(MainObject != null && MainObject.C_Win == null){
						MainObject.C_Win = MainObject.GObject.GetComponent<WinControl>();
					}
					// Plays the win sequence through WinControl with Win as its callback, or calls
					// Win directly when there is no such component.
					if(MainObject != null && MainObject.C_Win != null){
						MainObject.C_Win.Win(Win);
					}else{
						Win();
					}
				}
			}
		}
	}

	/// <summary>
	/// Marks the win and plays its music. In the activity state it leaves the scene with result 1.
	/// In the tower PvE state it reports the pass. All other cases run the EWinOperate coroutine.
	/// </summary>
	public void ResultCheckWin()
	{
		BackMusic.Instance.Play(m_WinAudioClipName, false, 54f);
		m_bWinEnd = true;
		if(UIRPlayerPanel != null){
			UIRPlayerPanel.AllNoDisPlayer();
		}
		if(Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Activity){
			SwitchPlayerOperator(false);
			CClientSendMessage.SendActivityQuitScene(Client.CurrentScene.ID,1);
		}else if(Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Tower){
			if(Client.PveState == E_PVE_STATE.E_PVE_STATE_TOWER){
				SwitchPlayerOperator(false);
				SendTowerScenePassed();
			}else{
				StartCoroutine("EWinOperate");
			}
		}else{
			StartCoroutine("EWinOperate");
		}
	}

	/// <summary>
	/// Sends the current scene index only while in the tower state and only from the client flagged
	/// IsPveMoreServer.
	/// </summary>
	private void SendTowerScenePassed()
	{
		if(Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Tower && Client.CurrentScene.IsPveMoreServer){
			PBInt sceneIndex=new PBInt();
			sceneIndex.int_value = m_iCurrScene;
			Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_ROOOM_SCENE_PASSED,sceneIndex);
		}
	}
	#endregion
}
