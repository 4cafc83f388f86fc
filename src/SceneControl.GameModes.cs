/*
 * Runs the match flow of one battle scene for single-player PVE, multiplayer PVE, live PVP and
 * async PVP, switching on SceneType throughout. Setup methods (InitRole, InitPVEMore, InitPVP,
 * InitPVPAsync) build the fighters and HUD and leave the scene paused. ShowStartFlash then routes
 * to a per-mode start method, which uses the shared m_bCanBegin flag so the Ready or Fight effect
 * plays only on the second of two calls. Those effects hand control to PlayScene, which wakes
 * every fighter. ChuanSong rebuilds the level when a scene changes, BeforeInitOrder and
 * BeforeInitOrderOne fill a wave from the JSON scene config, and the PveEnd and PvpGameEnd
 * handlers close the match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

public partial class SceneControl : MonoBehaviour
{
    public void SetMonsterSpeek()
    {
        // Only enemies that belong to the wave currently under attack (SceneOrderId equal to
        // CurrAttackOrder) get the speech flag, so monsters of later waves stay silent. Null
        // entries and enemies without a monster AI are skipped.
        foreach (ModelGameObject gameObject in EnemyGamObjs.Values)
        {
            if (gameObject != null && gameObject.SceneOrderId == CurrAttackOrder)
            {
                if (gameObject.CMonsterAi != null)
                {
                    gameObject.CMonsterAi.m_bStartSpeek = true;
                }
            }
        }
    }
    /// <summary>
    /// 角色初始化
    /// </summary>
    private void InitRole()
    {
        // The scene config has to be loaded before InitBefore runs further down, because that call
        // reads the waves of the config.
        if (SceneType == (int)E_SCENE_TYPE.E_ST_PVE_ONE || SceneType == (int)E_SCENE_TYPE.E_ST_PVE_MORE)
        {
            InitSceneConfig();
        }
        ModelPlayer player = GetPlayerModel(m_iPlayerId);
        if (Client.ClientRole != null && player != null)
        {
            // The player model is filled only when both the client role and the model exist.
            // Skills are set first, then the role data, then the battle attributes.
            player.UsableSkills = Client.RoleSkills.GetUsableSkillsToGame();
            player.ParsePlayer(Client.ClientRole);
            player.ParseAttribute(Client.RoleBattle.Battle);
        }
        // An empty slot, or an item with no Const data, leaves the model name as an empty string.
        string weapon = string.Empty;
        string body = string.Empty;
        CItem item = Client.Inventory.GetEquipBag().LookItem(EquipSlot.WEAPON);
        if (item != null && item.Const != null)
        {
            weapon = item.Const.GetEquipModel();
        }
        CItem item2 = Client.Inventory.GetEquipBag().LookItem(EquipSlot.BODY);
        if (item2 != null && item2.Const != null)
        {
            body= item2.Const.GetEquipModel();
        }
        if (SceneType == (int)E_SCENE_TYPE.E_ST_PVE_ONE)
        {
            // The first argument looks like the slot count that InitFriendGamObj lays out: 3 for
            // single-player PVE, matching the forced monsterSum of 3 in ChuanSong, and 2 for
            // either async PVP side. Multiplayer PVE creates no fighter here.
            InitFriendGamObj(3, -1, Client.ClientRole.role_id, player, 0, body, weapon);
        }
        else if (SceneType == (int)E_SCENE_TYPE.E_ST_PVP_ASYNC_ATTCK)              // 异步竞技（挂件）
        {
            InitFriendGamObj(2, -1, Client.ClientRole.role_id, player, 0, body, weapon);
        }
        else if (SceneType == (int)E_SCENE_TYPE.E_ST_PVP_ASYNC_DEFEND)              // 异步竞技（挂件）
        {
            InitFriendGamObj(2, -1, Client.ClientRole.role_id, player, 0, body, weapon);
        }
        if (SceneType == (int)E_SCENE_TYPE.E_ST_PVE_ONE || SceneType == (int)E_SCENE_TYPE.E_ST_PVE_MORE)
        {
            InitBefore();
        }
        // The HUD shows either a countdown with the monster total, for the two timed modes, or an
        // attack counter for army mode. m_fTotalTime is divided by 1000, so it is taken to be in
        // milliseconds here.
        if (SceneGameType == (int)E_SCENE_GAME_TYPE.E_SGT_BORM || SceneGameType == (int)E_SCENE_GAME_TYPE.E_SGT_MONSTERDEATH)
        {
            if (scenePlayEffect != null)
            {
                scenePlayEffect.DisplayTime(m_fTotalTime / 1000f, TotalMonster);
            }
        }
        else if (SceneGameType == (int)E_SCENE_GAME_TYPE.E_SGT_ARMY)
        {
            if (scenePlayEffect != null)
            {
                scenePlayEffect.DisplayAttack(TotalMonster);
            }
        }
        // Setup always ends paused; fighters start working only once PlayScene or StartOrderMsg
        // runs.
        Pause();
    }
    /// <summary>
    /// 开始战斗特效
    /// </summary>
    public void PlayFight()
    {
        // The Fight effect is instantiated lazily and cached in fightUI. PlayScene destroys it and
        // clears the field, so every round that reaches PlayScene builds a new one here.
        if (fightUI == null)
        {
            GameObject obj = GetPrefab("Prefab/TextEffect/Fight");
            if (obj != null)
            {
                Transform trans = obj.transform;
                GameObject objClone = (GameObject)Instantiate(obj, trans.position, trans.rotation);
                if (objClone != null)
                {
                    if (m_Camera2D != null)
                    {
                        // Instantiate places the clone at the prefab's world position. After
                        // reparenting under the 2D camera, the prefab's local position, rotation
                        // and scale are copied again so the effect sits in the same spot relative
                        // to that camera.
                        objClone.transform.parent = m_Camera2D.transform;
                        objClone.transform.localPosition = trans.localPosition;
                        objClone.transform.localRotation = trans.localRotation;
                        objClone.transform.localScale = trans.transform.localScale;
                    }
                    fightUI = objClone.GetComponent<FightUI>();
                }
            }
        }
        if (fightUI != null)
        {
            // PlayScene is passed as the callback that FightUI gets to start the battle.
            fightUI.Play(PlayScene);
        }
    }
    /// <summary>
    /// 播放准备特效
    /// </summary>
    public void PlayReadEffect()
    {
        // Unlike the Fight effect, the Ready effect is created once and kept. The clone is
        // deactivated straight away so it does not play before receiver and activation are set up
        // below.
        if (ReadyEffectUI == null)
        {
            GameObject obj = GetPrefab("Prefab/TextEffect/Ready");
            if (obj != null)
            {
                Transform trans = obj.transform;
                GameObject objClone = (GameObject)Instantiate(obj, trans.position, trans.rotation);
                if (objClone != null)
                {
                    objClone.SetActive(false);
                    if (m_Camera2D != null)
                    {
                        objClone.transform.parent = m_Camera2D.transform;
                        objClone.transform.localPosition = trans.localPosition;
                        objClone.transform.localRotation = trans.localRotation;
                        objClone.transform.localScale = trans.transform.localScale;
                    }
                    ReadyEffectUI = objClone.GetComponent<ReadyEffect>();
                }
            }
        }
        if (ReadyEffectUI != null)
        {
            // The effect gets this scene object as its receiver and the method name "PlayScene" as
            // a string, so it can start the battle by name once it finishes.
            ReadyEffectUI.receiver = this.gameObject;
            ReadyEffectUI.gameObject.SetActive(true);
            ReadyEffectUI.Play("PlayScene");
        }
    }
    /// <summary>
    /// 加载地图
    /// </summary>
    /// <param name="mapName">地图名称</param>
    public void LoadMap(string mapName)
    {
        // A null or empty map name does nothing; LevelMgr.Load is never called with it.
        if (mapName != null && mapName != string.Empty)
        {
            LevelMgr.Load(mapName, null);
        }
    }
    /// <summary>
    /// 子弹设置范围
    /// </summary>
    public void SetBulletRange()
    {
        // Refreshes each live bullet's range. ChuanSong calls this after loading a new map, when
        // the old bounds are no longer valid.
        foreach (BulletControl bullet in m_lCBullets)
        {
            if (bullet != null)
            {
                bullet.InitRange();
            }
        }
    }
    /// <summary>
    /// 收到下个场景消息
    /// </summary>
    /// <param name="session"></param>
    /// <param name="sceneId"></param>
    /// <param name="position"></param>
    public void NextSceneMsg(long session, int sceneId, Vector3 position)
    {
        // Handles a server notice that a fighter (by session) moved into scene sceneId at
        // position. An unknown or invalid fighter is only logged, but the main-object check at the
        // end still runs.
        ModelGameObject obj = GetGameObject(session);
        if (obj != null && obj.Valid)
        {
            // Any fighter that is not standing is stopped first, so its move code cannot pull it
            // away from the teleport target.
            if (obj.CAction.CurrStatus != (int)E_ACT_TYPE.E_AT_STAND)
            {
                obj.CMove.ForceStopMove();
            }
            obj.GObject.transform.position = position;
            if (obj.CFairy != null)
            {
                // The fairy follows at a fixed offset from its owner: 50 units left and 100 up, so
                // an owner at (400, 200) puts the fairy at (350, 300). ChuanSong uses the same
                // offset.
                Vector3 fairyPos = position;
                fairyPos.x -= 50f;
                fairyPos.y += 100f;
                obj.CFairy.transform.position = fairyPos;
            }
            // A fighter arriving in the scene this client already shows only needs to be made
            // visible.
            if (m_iCurrScene == sceneId)
            {
                Singleton<Client>.Instance.logfile.WriteLine("m_iCurrScene == sceneI");
                obj.Visible = true;
            }
            else
            {
                obj.Visible = false;
                // A fighter moving to another scene is hidden. Only the fighter that carries the
                // camera makes this client load the new scene: it reads the "UseSence" and "Map"
                // columns of the GameScene row for sceneId, then calls ChuanSong with those names.
                if (HaveCCamera(obj))
                {
                    int useSceneOfIndex = 0;
                    string mapName = string.Empty;
                    string scenename = string.Empty;
                    WDBSheetLine line = CDataMgr.GameScene.GetData(sceneId);
                    if (line != null && CDataMgr.GameScene.GetFieldByName("UseSence", out useSceneOfIndex))
                    {
                        scenename = line.GetData(useSceneOfIndex).ToString();
                    }
                    if (line != null && CDataMgr.GameScene.GetFieldByName("Map", out useSceneOfIndex))
                    {
                        mapName = line.GetData(useSceneOfIndex).ToString();
                    }
                    ChuanSong(mapName, scenename);
                    obj.Visible = true;
                    obj.CAction.UpdateDepth();
                }
            }
            // The fighter's own scene id is recorded whatever the branch, including the hidden
            // case, so later visibility checks can compare it.
            obj.m_iCurrScene = sceneId;
        }
        else
        {
            Singleton<Client>.Instance.logfile.WriteLine("session:"+session+" is in valid");
        }

        // If this client's scene still differs from sceneId afterwards, the local main character
        // is looked up on demand and walked to the transfer point instead.
        if (m_iCurrScene != sceneId)
        {
            if (MainObject == null)
            {
                MainObject = GetGameObject(Client.ClientRole.role_id);
            }
            if (MainObject != null && MainObject.Valid)
            {
                RoleMovePosition(MainObject, GetChuanSongPos());
            }
        }
    }
    /// <summary>
    /// 设置自动战斗
    /// </summary>
    /// <param name="auto">true,自动;false,流畅</param>
    public void SetAutoFight(bool auto)
    {
        // Does nothing when there is no PlayControl, for example before the player is set up.
        if (m_pPlayControl != null)
        {
            m_pPlayControl.SetAutoFight(auto);
        }
    }
    /// <summary>
    /// 停用或启用玩家操作
    /// </summary>
    /// <param name="bOp">true启用，false停用</param>
    public void SwitchPlayerOperator(bool bOp)
    {
        if (m_pPlayControl != null)
        {
            // The component and its on-screen controls are switched together, so input is never
            // accepted while the controls are hidden, or the other way round.
            m_pPlayControl.enabled = bOp;
            m_pPlayControl.DisplayOperate = bOp;
        }
    }
    /// <summary>
    /// 关卡切换
    /// </summary>
    /// <param name="mapName">地图名称</param>
    /// <param name="sceneName">场景配置名称</param>
    public void ChuanSong(string mapName, string sceneName)
    {
        // Switches this client to another level in the same battle. The order of steps matters:
        // old enemies, crosses and traps are destroyed before the map and config load, and
        // friendly cameras and ranges are rebuilt after them, because they read the new map data.
        m_Scenecount++;
        //清除所有物品，敌人，陷阱
        DestoryEnemy();
        DestoryCross();
        DestoryTrap();
        // Both this line and InitSceneConfig set the wave counter back to the first wave for the
        // new level.
        m_iCurrOrder = 1;
        //地图加载
        InitMap(mapName);
        m_sSceneConfigName = sceneName;
        InitSceneConfig();
        System.GC.Collect();
        // count is the 0-based slot of each non-null friend in enumeration order. Only the local
        // player is moved to its slot; other friends keep their positions and are just made
        // visible if they are alive.
        int count = 0;
        foreach (ModelGameObject obj in FriendGamObjs.Values)
        {
            if (obj != null)
            {
                if (HaveCCamera(obj))
                {
                    CameraControl cameraControl = obj.GObject.GetComponent<CameraControl>();
                    cameraControl.InitMapDate();
                    cameraControl.InitCamera();
                }

                obj.CAction.InitRange();
                if (obj.SessionId == Client.ClientRole.role_id)
                {
                    // In single-player PVE the slot layout is forced to 3 slots whatever the
                    // friend count, so the spawn point matches the one InitRole used.
                    int monsterSum = FriendGamObjs.Count;
                    if (SceneType == (int)E_SCENE_TYPE.E_ST_PVE_ONE)
                    {
                        monsterSum = 3;
                    }
                    obj.GObject.transform.position = GetInitPosition(monsterSum, count, -1);
                    if (obj.CFairy != null)
                    {
                        Vector3 fairyPos = obj.GObject.transform.position;
                        fairyPos.x -= 50f;
                        fairyPos.y += 100f;
                        obj.CFairy.transform.position = fairyPos;
                    }
                    // A living local player gets its controls back and starts working. In
                    // multiplayer PVE its new position is sent to the server so the other clients
                    // can place it.
                    if (obj.Valid)
                    {
                        PlayerControl player = obj.GObject.GetComponent<PlayerControl>();
                        if (player != null)
                        {
                            player.enabled = true;
                            player.DisplayOperate = true;
                        }
                        obj.Working = true;
                        obj.CAction.UpdateDepth();
                
                        if (SceneType == (int)E_SCENE_TYPE.E_ST_PVE_MORE)
                        {
                            CClientSendMessage.SendPveGameNextScene(obj.SessionId, m_iCurrScene, obj.GObject.transform.position);
                        }
                    }
                }
                else
                {
                    if (obj.Valid)
                    {
                        obj.Visible = true;
                    }
                }
                count++;
                obj.CAction.UpdateDepth();
            }
        }
        // After the friends are placed, bullet ranges and the first wave's pre-spawned objects are
        // rebuilt for the new map. InitScene is then given a 0-based wave index.
        SetBulletRange();
        InitBefore();//根据进入的场景，初始化事件和机关
        if (SceneType == (int)E_SCENE_TYPE.E_ST_PVE_ONE || SceneType == (int)E_SCENE_TYPE.E_ST_PVE_MORE)
        {
            InitScene(CurrOrder - 1);
        }
        PauseStart();
        m_bEnd = false;
        // In multiplayer PVE with more than one friend, everyone is frozen and shown the waiting
        // text. The status becomes "waiting for friends" and the server gets the room, wave and
        // scene, so all clients can start the new level together.
        if (SceneType == (int)E_SCENE_TYPE.E_ST_PVE_MORE && GetFriendCount() > 1)
        {
            ClientStopPause();
            WaitingOtherPlayer();
            Statue = (int)E_PVE_STATUE.E_PS_WaitingFriendPlayer;//等待玩家加载完毕
            CClientSendMessage.SendPveGameSceneOrder(Client.CurrentScene.RoomId, CurrOrder, m_iCurrScene);
        }
        // Boss and monster-index state is reset for the new level, and OnNextScene subscribers are
        // told only after all of the above is done.
        BossDeath = false;
        m_iJMonstersIndex = 0;
        if (OnNextScene != null)
        {
            OnNextScene();
        }
    }
    /// <summary>
    /// 初始化场景配置
    /// </summary>
    private void InitSceneConfig()
    {
        // With no config name the old config stays loaded; only the counters below are reset.
        if (m_sSceneConfigName != null && m_sSceneConfigName != string.Empty)
        {
            LoadSceneConfig(m_sSceneConfigName);
        }
        m_iCurrOrder = 1;
        // The monster session base is the scene id followed by the digits "1000": scene 12 gives
        // the string "121000", which converts to 121000. Sessions of different scenes therefore do
        // not overlap.
        m_lCurrMonsterSession = System.Convert.ToInt64(m_iCurrScene.ToString() + 1000.ToString());
    }
    /// <summary>
    /// 根据场景配置初始化未开场上的敌人
    /// </summary>
    private void InitBefore()
    {
        // Pre-spawns the objects of wave 1 from the config, then pauses so nothing acts before the
        // start signal.
        BeforeInitOrder(1);
        Pause();
    }
    /// <summary>
    /// 播放PVP相关
    /// </summary>
    /// <param name="time">战役时间（秒）</param>
    public void PlayPvp(int time)
    {
        // -10 is the value ShowStartFlash passes to mean "keep the current m_fTotalTime"; any
        // other value replaces it, in seconds.
        if (time != -10)
        {
            m_fTotalTime = time;
        }
        // The first call only arms m_bCanBegin. The Fight effect, and with it the battle, starts
        // on a later call while the flag is set.
        if (m_bCanBegin)
        {
            Statue = (int)E_PVE_STATUE.E_PS_Unkown;
            if (UISceneMessage != null && UISceneMessage.Visible)
            {
                UISceneMessage.Visible = false;
            }
            PlayFight();
        }
        m_bCanBegin = true;
    }
    /// <summary>
    /// 开始本波
    /// </summary>
    public void StartOrderMsg(int order)
    {
        // The attack order is taken from CurrOrder, not from the order argument; the argument is
        // used only for SetLeftRange when the main character is dead.
        Statue = (int)E_PVE_STATUE.E_PS_Unkown;
        m_iCurrAttackOrder = CurrOrder;
        if (MainObject == null)
        {
            MainObject = GetGameObject(Client.ClientRole.role_id);            
        }
        if (MainObject != null)
        {
            // A dead main character does not rejoin; only the range for this order is set.
            if (!MainObject.Valid)
            {
                SetLeftRange(order);
            }
            else
            {
                MainObject.Working = true;
                PlayerControl playerControl = MainObject.GObject.GetComponent<PlayerControl>();
                if (playerControl != null)
                {
                    // If the operate display was hidden, it is shown but the control stays
                    // disabled. The Waiting check below can then enable it again.
                    if (!playerControl.DisplayOperate )
                    {
                        playerControl.DisplayOperate = true;
                        playerControl.enabled = false;
                    }
                }
            }
        }
        foreach (ModelGameObject enemy in EnemyGamObjs.Values)
        {
            if (enemy != null && enemy.Valid)
            {
                enemy.Working = true;
            }
        }
        // Every living enemy starts working and the battle is marked as begun before the scene
        // message is hidden.
        m_bBegin = true;
        if (UISceneMessage != null)
        {
            UISceneMessage.Visible = false;
        }
        if (MainObject != null)
        {
            PlayerControl player = MainObject.GObject.GetComponent<PlayerControl>();
            // A player parked in Waiting gets full control back here, which overrides the disabled
            // state that may have been set above.
            if (player != null && player.Waiting)
            {
                player.DisplayOperate = true;
                player.enabled = true;
                player.Waiting = false;
            }
        }
    }
    public void ClientStopPause()
    {
        // Freezes the battle: every living enemy and the main character stop working. Only those
        // not in the death action are told to stop moving, so a dying character's action is left
        // as it is.
        m_bBegin = false;
        foreach (ModelGameObject obj in EnemyGamObjs.Values)
        {
            if (obj != null && obj.Valid)
            {
                if (obj.CAction.CurrStatus != (int)E_ACT_TYPE.E_AT_DEATH)
                {
                    obj.CMove.StopMove();
                }
                obj.Working = false;
            }
        }
        if (MainObject != null)
        {
            if (MainObject.CAction.CurrStatus != (int)E_ACT_TYPE.E_AT_DEATH)
            {
                MainObject.CMove.StopMove();
            }
            MainObject.Working = false;
        }
    }
    /// <summary>
    /// 多人PVE开始
    /// </summary>
    public void StartPveMore()
    {
        // Same two-call gate as PlayPvp, but multiplayer PVE plays the Ready effect instead of the
        // Fight effect.
        if (m_bCanBegin)
        {
            Statue = (int)E_PVE_STATUE.E_PS_Unkown;
            if (UISceneMessage != null && UISceneMessage.Visible)
            {
                UISceneMessage.Visible = false;
            }
            PlayReadEffect();
        }
        m_bCanBegin = true;
    }
    private void BeforeInitOrder(int orderId)
    {
        // orderId is 1-based. Order 1 reads m_jScenes[0], and an id of 0 or beyond the count does
        // nothing.
        if (m_jScenes != null && orderId > 0 && orderId <= m_jScenes.Count)
        {
            JSONObject jOrder = m_jScenes[orderId - 1] as JSONObject;
            if (jOrder != null)
            {
                JSONArray jmonsters = jOrder["monsters"] as JSONArray;
                float alertHeight = 0;
                float length = 0;
                if (jOrder.ContainsKey("row_count") && m_Range != null)
                {
                    // Grid cells come from the wave's column and row counts. A scene length of
                    // 2000 with column_count 4 gives length 500; a range from bottom 100 to top
                    // 500 with row_count 2 gives alertHeight 200. A missing key leaves that value
                    // at 0.
                    length = m_iSceneLength / Convert.ToInt32(jOrder["column_count"]);
                }
                if (jOrder.ContainsKey("column_count"))
                {
                    alertHeight = (m_Range.top - m_Range.bottom) / Convert.ToInt32(jOrder["row_count"]);
                }
                if (jmonsters != null)
                {
                    int monstersCount = jmonsters.Count;
                    for (int i = 0; i < monstersCount; i++)
                    {
                        JSONObject jMonster = jmonsters[i] as JSONObject;
                        if (jMonster != null)
                        {
                            ModelSceneMonster modelMonster = new ModelSceneMonster();
                            modelMonster.ParseJSON(jMonster);
                            // An entry with num 0 or below still spawns once; num 3 makes three
                            // Add calls with the same data.
                            int num = 1;
                            if (modelMonster.num > 0)
                            {
                                num = modelMonster.num;
                            }
                            for (int kd = 0; kd < num; kd++)
                            {
                                // The "type" string picks the spawner: "cross" and "trap" have
                                // their own, and any other value, including null, is treated as a
                                // monster.
                                if (modelMonster.type == "cross")
                                {
                                    AddBeforCross(orderId, modelMonster, length, alertHeight);
                                }
                                else if (modelMonster.type == "trap")
                                {
                                    AddBeforTrap(orderId, modelMonster, length, alertHeight);
                                }
                                else
                                {
                                    AddBeforMonster(orderId, modelMonster, length, alertHeight);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    public bool EndAddCross(int orderId)
    {
        // In multiplayer PVE only the server-side client places the end cross; every other client
        // returns false straight away.
        if (SceneType == (int)E_SCENE_TYPE.E_ST_PVE_MORE && !Client.CurrentScene.IsPveMoreServer)
        {
            return false;
        }
        bool bHaveCross = false;
        if (m_jMonsters != null && orderId > 0)
        {
            // Scans the config monster list (m_jMonsters), not the wave in m_jScenes. The first
            // cross whose enter_scene is "next scene" is placed and the loop stops, so at most one
            // end cross is added. In tower mode the server is told that the scene was passed
            // before the cross appears.
            for (int i = 0; i < m_jMonsters.Count; i++)
            {
                JSONObject jMonster = m_jMonsters[i] as JSONObject;
                ModelSceneMonster modelMonster = new ModelSceneMonster();
                modelMonster.ParseJSON(jMonster);
                if (modelMonster.type == "cross" && modelMonster.enter_scene == (int)E_ENTER_MAP.E_EMAP_NEXT_SCENE)
                {
                    if (Client.PveState == E_PVE_STATE.E_PVE_STATE_TOWER)
                    {
                        SendTowerScenePassed();
                    }
                    AddEndSceneCross(modelMonster);
                    bHaveCross = true;
                    break;
                }
            }
        }
        return bHaveCross;
    }
    public void BeforeInitOrderOne(int orderId)
    {
        // Spreads the spawning of a wave over several calls. m_bBeforeLoaded blocks re-entry and
        // m_iBeforeIndex marks where the last call stopped.
        if (m_bBeforeLoaded)
        {
            return;
        }
        m_bBeforeLoaded = true;
        if (m_jScenes != null && orderId > 0 && orderId <= m_jScenes.Count)
        {
            JSONObject jOrder = m_jScenes[orderId - 1] as JSONObject;
            if (jOrder != null)
            {
                JSONArray jmonsters = jOrder["monsters"] as JSONArray;
                float alertHeight = 0;
                float length = 0;
                if (jOrder.ContainsKey("row_count") && m_Range != null)
                {
                    length = m_iSceneLength / Convert.ToInt32(jOrder["column_count"]);
                }
                if (jOrder.ContainsKey("column_count"))
                {
                    alertHeight = (m_Range.top - m_Range.bottom) / Convert.ToInt32(jOrder["row_count"]);
                }
                if (jmonsters != null && (m_iBeforeIndex < jmonsters.Count))
                {
                    // Entries are processed from m_iBeforeIndex on. As soon as an entry's Add call
                    // reports success, m_bBeforeLoaded goes back to false, the index moves past
                    // that entry, the time is stored in m_lBeforeBeginTime and the loop stops, so
                    // each later call spawns the next entry.
                    while (m_iBeforeIndex < jmonsters.Count)
                    {
                        JSONObject jMonster = jmonsters[m_iBeforeIndex] as JSONObject;
                        if (jMonster != null)
                        {
                            ModelSceneMonster modelMonster = new ModelSceneMonster();
                            modelMonster.ParseJSON(jMonster);
                            int num = 1;
                            if (modelMonster.num > 0)
                            {
                                num = modelMonster.num;
                            }
                            for (int kd = 0; kd < num; kd++)
                            {
                                bool bret = false;
                                if (modelMonster.type == "cross")
                                {
                                    bret = AddBeforCross(orderId, modelMonster, length, alertHeight);
                                }
                                else if (modelMonster.type == "trap")
                                {
                                    bret = AddBeforTrap(orderId, modelMonster, length, alertHeight);
                                }
                                else
                                {
                                    bret = AddBeforMonster(orderId, modelMonster, length, alertHeight);
                                }
                                m_bBeferLoaded = bret;
                                // If no Add call succeeds, the loop runs to the end of the list
                                // and m_bBeforeLoaded stays true, so later calls return at once.
                                if (bret)
                                {
                                    m_bBeforeLoaded = false;
                                }
                            }
                        }
                        m_iBeforeIndex++;
                        if (!m_bBeforeLoaded)
                        {
                            m_lBeforeBeginTime = Time.time;
                            break;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 判断是否有换场景传送点
    /// </summary>
    /// <param name="order">波数</param>
    /// <returns>true,有换场景传送点;false,没有</returns>
    public bool JudgeHaveHuanSongOrder(int order)
    {
        // True as soon as any cross of the given wave is a change-scene cross. Orders of 0 or
        // below, or a wave without such a cross, give false.
        if (order > 0)
        {
            //判断是否需要刷过场
            foreach (CrossControl cross in CrosseList)
            {
                if (cross != null && cross.SceneOrderId == order)
                {
                    if (cross.Data.CrossType == (int)E_ENTER_MAP.E_EMAP_CHANGE_SCENE)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// PVE 结束
    /// </summary>
    /// <param name="result">1，胜利,0,失败</param>
    /// <param name="star">星级</param>
    /// <param name="time">战力时间</param>
    /// <param name="deathMonster">处死怪物数量</param>
    public void PveEnd(int result, int star, int time, int deathMonster)
    {
        // ConstInt.OPEN means a win. Both outcomes report to the server with the room id and the
        // main character's OtherMoney, so MainObject has to be set before this runs.
        Statue = (int)E_PVE_STATUE.E_PS_Unkown;
        if (result == ConstInt.OPEN)
        {
            m_bEnd = true;
            Pause();            
            CClientSendMessage.SendPveServerEnd(ConstInt.OPEN, Client.CurrentScene.RoomId, MainObject.OtherMoney);
            // On a win, each friend with a win component plays its win sequence, with Win passed
            // as the callback.
            foreach (ModelGameObject obj in FriendGamObjs.Values)
            {
                if (obj != null && obj.C_Win != null)
                {
                    obj.C_Win.Win(Win); //win 
                }
            }
        }
        else
        {
            // On a loss the fail music plays, the exit button is hidden and the summary panel is
            // loaded and opened as a failure, with time, best combo, kills and stars.
            CClientSendMessage.SendPveServerEnd(ConstInt.CLOSE, Client.CurrentScene.RoomId, MainObject.OtherMoney);
            BackMusic.Instance.Play(m_FailAudioClipName, false, 54f);
            if (uiExitButton != null)
            {
                uiExitButton.SetActive(false);
            }
            LoadSumeraUI();
            if (SummaryResultUI != null)
            {
                SummaryResultUI.Open(false, time, MaxCombo, deathMonster, star);
            }
            m_bEnd = true;
            Pause();
            print("失败");
        }
        // The small relive widgets are cleared in both outcomes.
        if (uiSmallRelive != null)
        {
            uiSmallRelive.DestroyAll();
        }
    }
    public void PvpTimeEnd()
    {
        // When the timer runs out, the used time is set to the full time, everything pauses and
        // both teams' stats go to the server.
        m_fUseTime = m_fTotalTime;
        Pause();
        CClientSendMessage.SendPvpBattleInfoList(FriendGamObjs, EnemyGamObjs);
    }
    public int GetFriendLiveCount()
    {
        int liveCount = 0;
        // Counts only valid friends, so dead ones are left out; GetFriendCount below counts every
        // entry.
        foreach (ModelGameObject role in FriendGamObjs.Values)
        {
            if (role != null && role.Valid)
            {
                liveCount++;
            }
        }
        return liveCount;
    }
    public int GetFriendCount()
    {
        return FriendGamObjs.Count;
    }
    /// <summary>
    /// PVP场景游戏结束
    /// </summary>
    /// <param name="winType">1,胜；0,负</param>
    /// <param name="prestige">声望</param>
    /// <param name="rongyu">荣誉</param>
    public void PvpGameEnd(int winType, long prestige, long rongyu,long Jifen,long Xunzhang)
    {
        // Prestige, honour, points and medals are kept for the summary screens before the outcome
        // is handled.
        m_lShengWang = prestige;
        m_lRongYu = rongyu;
        m_LJiFen = Jifen;
        m_LXunZhang = Xunzhang;
        Pause();
        Statue = (int)E_PVE_STATUE.E_PS_Unkown;
        // The attacker always gets the summary screen, win or lose; a defender gets it only on a
        // win. A losing defender leaves the room and is routed elsewhere.
        if (IsAttack || winType == ConstInt.OPEN)
        {
            BackMusic.Instance.Play(m_WinAudioClipName, false, 54f);
            m_iPvpPlayerCount = 0;
            bool bSaveScene = true;
            if (winType == ConstInt.OPEN)
            {
                // First pass: hides the name tags of the living friends and counts those with a
                // win component into m_iPvpPlayerCount. The second pass then starts their win
                // sequences.
                foreach (ModelGameObject role in FriendGamObjs.Values)
                {
                    if (role != null && role.Valid)
                    {
                        if (role.CName != null)
                        {
                            role.CName.Visible = false;
                        }
                        if (role.C_Win != null)
                        {
                            m_iPvpPlayerCount++;
                        }
                    }
                }
                foreach (ModelGameObject role in FriendGamObjs.Values)
                {
                    if (role != null && role.Valid)
                    {                        
                        if (role.C_Win != null)
                        {
                            role.C_Win.Win(Win); //win 
                        }
                    }
                    else if (role != null && role.SessionId == Client.ClientRole.role_id && !role.Valid)
                    {
                        bSaveScene = true;
                    }
                }
            }
            if (bSaveScene)
            {
                LoadPVPSumeraUI();
                PVPSummaryUI.PvpOpen(winType == ConstInt.OPEN, prestige, rongyu, Jifen, Xunzhang);
                BackMusic.Instance.Play(m_FailAudioClipName, false, 54f);
            }
        }
        else
        {
            CClientSendMessage.SendPvpRoomQuit();
            // A losing defender goes back to gang battle, king battle or the cross-server
            // world-war flow, checked in that order, and otherwise to the PVP menu. The world-war
            // flag is cleared once the enter request is sent.
            if (Client.GangMgr.BattleState != E_GANGBATTLESTATE.ENUM_GANGBATTLESTATE_NONE)
            {
                Client.GangMgr.EnterGangBattleType = ENUM_ENTERGANGBATTLE.ENUM_ENTERGANGBATTLE_PVP;
                Client.NextScene = "GangBattle";
                Singleton<Client>.Instance.AsyncLoadLevel(Client.NextScene, EClientState.E_CS_GangScene);
            }
            else if (Client.KingMgr.BattleState != KINGBATTLESTATE.ENUM_KINGBATTLESTATE_NONE)
            {
                Client.KingMgr.EnterGangBattleType = ENUM_ENTERGANGBATTLE.ENUM_ENTERGANGBATTLE_PVP;
                Client.NextScene = "GVGBattle";
                Singleton<Client>.Instance.AsyncLoadLevel(Client.NextScene, EClientState.E_CS_GvGBattle);
            }
            else if (Client.PvStrideMgr.bPvsBattle == true)
            {
                Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDWAR_ENTER);
                Client.PvStrideMgr.bPvsBattle = false;
            }
            else
            {
                Client.NextScene = "PvPUI";
                Singleton<Client>.Instance.AsyncLoadLevel(Client.NextScene, EClientState.E_CS_PVPUI);
            }
        }
        // Stop speed up.
        Client.NetWork.SetSocketSendNoDeley(false);
    }
    public void PlayScene()
    {
        // Does nothing until both fighter collections exist.
        if (FriendGamObjs == null || EnemyGamObjs == null)
        {
            return;
        }
        m_fUseTime = 0f;
        // Wakes every fighter of both sides, and the camera of any fighter that has one, then
        // marks the battle as begun.
        foreach (ModelGameObject obj in FriendGamObjs.Values)
        {
            if (obj != null)
            {
                obj.Working = true;
                if (obj.CCamera != null)
                {
                    obj.CCamera.Working = true;
                }
            }
        }
        foreach (ModelGameObject obj in EnemyGamObjs.Values)
        {
            if (obj != null)
            {
                obj.Working = true;
                if (obj.CCamera != null)
                {
                    obj.CCamera.Working = true;
                }
            }
        }
        m_bBegin = true;
        if (SceneType == (int)E_SCENE_TYPE.E_ST_PVE_MORE || SceneType == (int)E_SCENE_TYPE.E_ST_PVE_ONE)
        {
            // In PVE a fresh monster-death list is started and the first wave (index 0) is set up.
            // m_bBushMonster is set only for single-player PVE or the multiplayer server;
            // non-server clients reset the monster index instead.
            m_lMonsterDeaths = new List<PBMonsterCount>();
            m_bBushMonster = false;
            PauseStart();
            InitScene(0);
            if ((SceneType == (int)E_SCENE_TYPE.E_ST_PVE_MORE && Client.CurrentScene.IsPveMoreServer) || SceneType == (int)E_SCENE_TYPE.E_ST_PVE_ONE)
            {
                m_bBushMonster = true;
            }
            if (SceneType == (int)E_SCENE_TYPE.E_ST_PVE_MORE && !Client.CurrentScene.IsPveMoreServer)
            {
                m_iJMonstersIndex = 0;
            }
        }
        else if (SceneType == (int)E_SCENE_TYPE.E_ST_PVP && Singleton<ApkChecker>.Instance.IsRunning())
        {
            MessageBox box = new MessageBox();
            box.ShowSingleBtn(CDataMgr.GetText(EClientText.E_CT_56), UIRoot.mSelf.gameObject, () =>
            {
                Singleton<Client>.Instance.QuitGame();
                Application.Quit();
            });
        }
        // The Fight effect has done its job once the battle starts, so it is destroyed and the
        // field cleared for PlayFight to rebuild next time.
        if (fightUI != null)
        {
            Destroy(fightUI.gameObject);
            fightUI = null;
        }        
        m_bCanBegined = true;
    }
    /// <summary>
    /// PVP初始化(同异步)
    /// </summary>
    private void InitPVP()
    {
        if (SceneType == (int)E_SCENE_TYPE.E_ST_PVP)
        {
            // Live PVP has no countdown. Players are split by their 1-based position in
            // PlayerList: if the local player is at an even position (2, 4 and so on) its own line
            // is the friendly team, at an odd position it is the enemy team, and the other side
            // gets the opposite line.
            m_fTotalTime = 0;
            if (Client.PlayerList != null && Client.PlayerList.Count >= 2)
            {
                int idx = 0, mline = 0, eline = 0;
                m_iPvpCount = Client.PlayerList.Count;
                foreach (PlayerAttr playerAttr in Client.PlayerList)
                {
                    if (playerAttr != null)
                    {
                        idx++;
                        if (playerAttr.role_id == Client.ClientRole.role_id)
                        {
                            if (idx % 2 == 0)
                            {
                                mline = (int)E_PLAYER_TEAM.E_PT_FRIEND_PLAYER;
                                eline = (int)E_PLAYER_TEAM.E_PT_ENEMY;
                            }
                            else
                            {
                                mline = (int)E_PLAYER_TEAM.E_PT_ENEMY;
                                eline = (int)E_PLAYER_TEAM.E_PT_FRIEND_PLAYER;
                            }
                            break;
                        }
                    }
                }
                // If the local player is not in the list, both lines stay 0 and no teams are
                // created.
                if (mline != 0 || eline != 0)
                {
                    CreatPlayerList(mline);
                    CreatPlayerList(eline,(int)E_LINE.E_PLAYER_TWO);
                    Statue = (int)E_PVE_STATUE.E_PS_WaitingFriendPlayer;//等待是否有友军进入游戏
                }
                if (scenePlayEffect != null)
                {
                    scenePlayEffect.DisplayTime(m_fTotalTime);
                }
            }
        }
    }

    public void ShowStartFlash()
    {
        // Entry point after loading. The wing-off coroutine starts first, then the mode's start
        // routine; the main character's life is set up afterwards.
        PlayWingOff();
        if(SceneType == (int)E_SCENE_TYPE.E_ST_PVE_ONE)
        { 
            InitPVEOneEnd();
        }
        else if (SceneType == (int)E_SCENE_TYPE.E_ST_PVE_MORE)
        {
            StartPveMore();
        }
        else if (SceneType == (int)E_SCENE_TYPE.E_ST_PVP_ASYNC_ATTCK || SceneType == (int)E_SCENE_TYPE.E_ST_PVP_ASYNC_DEFEND)
        {
            InitPVPAsyncEnd();
        }
        else if (SceneType == (int)E_SCENE_TYPE.E_ST_PVP)              // pvp
        {
            PlayPvp(-10);
        }
        // 拥有共享的血量
        if (MainObject==null)
        {
            // MainObject is filled from the friend collection under the local role id if it was
            // not set earlier.
            MainObject = FriendGamObjs[Client.ClientRole.role_id];
        }
        if (
            (MainObject != null)
            && (MainObject.CUnderAttack != null) 
            && (MainObject.CUnderAttack.Data != null)
            )
        {
            // Attributes are parsed again from the client's battle data, so earlier changes to
            // Data are overwritten. In live PVP and async attack the life is then multiplied by 5
            // before InitLife applies it.
            MainObject.CUnderAttack.Data.ParseAttribute(
                                            Client.RoleBattle.Battle);
            if (SceneType == (int)E_SCENE_TYPE.E_ST_PVP
            || SceneType == (int)E_SCENE_TYPE.E_ST_PVP_ASYNC_ATTCK)
            {
                MainObject.CUnderAttack.Data.Life *= 5;
            }
            MainObject.CUnderAttack.InitLife();


            // 设置血量
            if (Client.GangMgr.BattleState != E_GANGBATTLESTATE.ENUM_GANGBATTLESTATE_NONE)
            {
                // In gang or king battles the server's room record sets the current life. With
                // life 300 and maxLife 1200 the bar shows 0.25. A maxLife of 0 makes the float
                // division give a non-finite percent.
                if (UIRoleInfo != null)
                {
                    var member = Client.GangMgr.GetRoomPlayer(Client.ClientRole.role_id);
                    if (member != null)
                    {
                        float percent = 
                            (float)member.life / (float)member.maxLife;
                        UIRoleInfo.SetLife(percent, percent);
                        MainObject.CUnderAttack.Life = member.life;
                    }
                }
            }
            else if (Client.KingMgr.BattleState != KINGBATTLESTATE.ENUM_KINGBATTLESTATE_NONE)
            {
                if (UIRoleInfo != null)
                {
                    var member = Client.KingMgr.GetRoomPlayer(Client.ClientRole.role_id);
                    if (member != null)
                    {
                        float percent =
                            (float)member.life / (float)member.maxLife;
                        UIRoleInfo.SetLife(percent, percent);
                        MainObject.CUnderAttack.Life = member.life;
                    }
                }
            }
        }
    }

    /// <summary>
    /// PVP开始等待对方玩家
    /// </summary>
    public void InitPVPEnd()
    {
        // Shows the waiting text and tells the server that this client has finished loading the
        // PVP scene.
        WaitingOtherPlayer();
        CClientSendMessage.SendPvpSceneLoad();
    }
    /// <summary>
    /// 异步pvp
    /// </summary>
    public void InitPVPAsyncEnd()
    {
        // Same two-call gate as PlayPvp: the first call only arms the flag, a later one plays the
        // Fight effect.
        if (m_bCanBegin)
        {
            PlayFight();
        }
        m_bCanBegin = true;
    }
    /// <summary>
    /// 加载完毕
    /// </summary>
    public void InitPVEOneEnd()
    {
        // Same gate for single-player PVE, playing the Ready effect instead.
        if (m_bCanBegin)
        {
            PlayReadEffect();
        }
        m_bCanBegin = true;
    }
    public void InitPVEMoreEnd()
    {
        // The client waits for the other players and tells the server it has loaded, sending the
        // room id.
        WaitingOtherPlayer();
        Statue = (int)E_PVE_STATUE.E_PS_WaitingFriendPlayer;//等待是否有友军进入游戏
        CClientSendMessage.SendPveGameSceneLoaded(Client.CurrentScene.RoomId);
    }
    /// <summary>
    /// Win off wings in PVP
    /// </summary>
    public void PlayWingOff()
    {
        // The coroutine is started by name, which lets it also be stopped by name.
        StartCoroutine("WinOffCoroutine");
    }
    private IEnumerator WinOffCoroutine()
    {
        // Only in live PVP: the main character is looked up again and a plain sword model is
        // loaded. The load callback runs later, so it reads MainObject as it is at that moment and
        // equips the model with the WINGOFF style.
        if (SceneType == (int)E_SCENE_TYPE.E_ST_PVP)
        {
            MainObject = GetGameObject(Client.ClientRole.role_id);       // 设置主角
            ENUM_WEAPON_STYLE eWeaponStyle = ENUM_WEAPON_STYLE.WINGOFF;

            // 没有翅膀
            string strWeapon = EquipModel.GetModelName("Man_Sword_01_mod");
            UM_Manager.Instance.LoadGameObject(strWeapon,
                    (GameObject value) =>
                    {
                        NetMonsterControl NetMonsterCtrl =
                            MainObject.GObject.GetComponent<NetMonsterControl>();
                        if (NetMonsterCtrl != null)
                        {
                            NetMonsterCtrl.InitEquipModel(value, eWeaponStyle);
                        }
                    }
            );

            yield return new WaitForSeconds(0.2f);
        }
    }
    public void WaitingOtherPlayer()
    {
        // Shows the standard "waiting" text; nothing happens without the scene message UI.
        if (UISceneMessage != null)
        {            
            UISceneMessage.Display(CDataMgr.GetText(EClientText.E_CT_6001));
        }
    }

    /// <summary>    
    /// 初始化 5v5
    /// </summary>    
    private void InitPVEMore()
    {
        // Sets up multiplayer PVE with the battle not yet begun. The config is loaded first,
        // because InitBefore below reads it.
        m_bBegin = false;
        InitSceneConfig();
        if (Client.PlayerList != null && Client.PlayerList.Count > 0)
        {
            int idx = 0;
            foreach (PlayerAttr info in Client.PlayerList)
            {
                if (info != null)
                {
                    // Players whose profession maps to no prefab (id 0 or below) are skipped, and
                    // idx counts only the players actually created, so slots stay packed.
                    int prefabId = Client.GetPlayerByProfession(info.occupation);
                    if (prefabId>0)
                    {
                        ModelPlayer player = CreatePlayerModel(prefabId);
                        if (player != null)
                        {
                            // The local player is built from the client's own data; others are
                            // built from the PlayerAttr sent with the room.
                            if (info.role_id == Client.ClientRole.role_id)
                            {
                                player.ParsePlayer(Client.ClientRole);           // 解析角色数据
                                player.ParseAttribute(Client.RoleBattle.Battle); // 解析属性数据                     
                                player.UsableSkills = Client.RoleSkills.GetUsableSkillsToGame();         // 解析技能
                            }
                            else
                            {
                                player.ParsePlayer(info);      // 解析角色数据
                                player.ParseAttribute(info.battleAttr);    // 解析属性数据
                                player.ParseSkills(info.skills); // 解析技能数据
                            }

                            // Every player is placed as a friend in a layout sized to the whole
                            // player list. Only the other players get an info panel on the left.
                            InitFriendGamObj(Client.PlayerList.Count, -1, info.role_id,
                                                player, idx,
                                                GetEquipName(info.body, (int)E_GAMEOBJ_PREFAB.E_GP_BODY),
                                                GetEquipName(info.weapon, (int)E_GAMEOBJ_PREFAB.E_GP_WEAPON));
                            if (info.role_id != Client.ClientRole.role_id)
                            {
                                CreateUIPlayerInfo(UILPlayerPanel, 1, info.role_id, player);        // 初始化界面
                            }
                            idx++;
                        }
                    }
                }
            }
            // Wave setup, the HUD and the pause happen only when the player list is not empty.
            InitBefore();//根据进入的场景，初始化事件和机关
            if (SceneGameType == (int)E_SCENE_GAME_TYPE.E_SGT_BORM || SceneGameType == (int)E_SCENE_GAME_TYPE.E_SGT_MONSTERDEATH)
            {
                if (scenePlayEffect != null)
                {
                    scenePlayEffect.DisplayTime(m_fTotalTime / 1000f, TotalMonster);
                }
            }
            else if (SceneGameType == (int)E_SCENE_GAME_TYPE.E_SGT_ARMY)
            {
                if (scenePlayEffect != null)
                {
                    scenePlayEffect.DisplayAttack(TotalMonster);
                }
            }
            m_bWinEnd = false;
            Pause();
        }
    }
    private void InitPVPAsync()
    {
        // The async fight defaults to 180 seconds unless CSMgr is entering a battle and supplies
        // its own time.
        m_fTotalTime = 180f; // 180秒
        if (Client.CSMgr.EnterBattle)
        {
            m_fTotalTime = Client.CSMgr.GetFightTime();
        }
        if (Client.PlayerList != null && Client.PlayerList.Count > 0)
        {
            int idx = 0;
            // The right-hand panel uses line one for a single opponent and line two when more than
            // one player is listed.
            int eline = (int)E_LINE.E_PLAYER_ONE;
            // 如果有两个人了
            if (Client.PlayerList.Count > 1)
            {
                eline = (int)E_LINE.E_PLAYER_TWO;
            }
            // 创建竞技场景中 对手的类型
            foreach (PlayerAttr info in Client.PlayerList)
            {
                if (info != null)
                {
                    int prefabId = Client.GetPlayerByProfession(info.occupation);
                    if (prefabId>0)
                    {
                        ModelPlayer player = CreatePlayerModel(prefabId);
                        if (player != null)
                        {
                            player.ParsePlayer(info);      // 解析角色数据
                            player.ParseAttribute(info.battleAttr);    // 解析属性数据
                            player.ParseSkills(info.skills); // 解析技能数据

                            // Every listed player is created on the enemy side in a 3-slot layout,
                            // using the data sent for them, and gets a panel on the right.
                            InitEnemyGamObj(3,
                                1, info.role_id,
                                player, idx,
                                GetEquipName(info.body,
                                        (int)E_GAMEOBJ_PREFAB.E_GP_BODY),
                                GetEquipName(info.weapon,
                                        (int)E_GAMEOBJ_PREFAB.E_GP_WEAPON));

                            CreateUIPlayerInfo(UIRPlayerPanel, eline, info.role_id, player); // 初始化界面
                            idx++;
                        }
                    }
                }
            }
        }

        // 显示倒计时
        if (scenePlayEffect != null)
        {
            // The countdown shows m_fUseTime, then InitPVPAsyncEnd runs the two-call Fight gate.
            scenePlayEffect.DisplayTime(m_fUseTime);
        }

        InitPVPAsyncEnd();
    }
    /// <summary>
    /// 显示怪物名称
    /// </summary>
    /// <param name="monster">怪物</param>
    /// <param name="color">字体颜色</param>
    /// <param name="height">相对位置高度</param>
    protected NpcName MonsterName(ModelGameObject monster, Color color, float height)
    {
        // An NpcName component already on the monster is reused; otherwise a new one is made from
        // MonsterNamePrefab at the monster's position. The tag is anchored under LeftBottom and
        // stored on the monster, and a null monster gives null.
        if (monster != null)
        {
            Transform trans = monster.GObject.transform;
            NpcName name = monster.GObject.GetComponent<NpcName>();
            if (name == null)
            {
                name = ((GameObject)Instantiate(MonsterNamePrefab, trans.position, trans.rotation)).GetComponent<NpcName>();
            }
            name.SetName(monster.GObject, color, height, LeftBottom.transform, monster.Name);
            monster.CNpcName = name;
        }
        return monster != null ? monster.CNpcName : null;
    }
    /// <summary>
    /// 显示怪物名称
    /// </summary>
    /// <param name="npc">怪物</param>
    /// <param name="color">字体颜色</param>
    /// <param name="height">相对位置高度</param>
    protected NpcName MonsterName(ModelGameObject npc, Color color, float height, Camera camera, Camera camera2d)
    {
        // Builds the tag with the overload above and then binds it to the given world and 2D
        // cameras; a null result is passed back unchanged.
        NpcName name = MonsterName(npc, color, height);
        if (name != null)
        {
            name.SetCamera(camera, camera2d);
        }
        return name;
    }
}
