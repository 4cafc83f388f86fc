/*
 * Builds the combatants and effect objects of a battle scene and keeps them in shared lookups.
 * Monsters come from AddSole and go into EnemyGamObjs under a rising monster session counter.
 * Battle players go through CreatePlayerList, CreatePlayerModel, InitFriendGamObj or
 * InitEnemyGamObj and then CreatePlayer, which places them on FriendGamObjs or EnemyGamObjs under
 * their role id. Emitter, bullet, death, buffer, element and effect models are loaded from
 * CDataMgr tables on first request and cached in dictionaries, while bullet and effect components
 * are pooled and reused by their Working flag. InitOrder and InitScene read one wave's JSON object
 * into counts, timers and cell sizes, and AddSole then passes those cell sizes to each monster.
 */
using UnityEngine;

using net_protocol;




public partial class SceneControl : MonoBehaviour {

    #region 单机PVE
    /// <summary>
    /// 单机初始化怪物
    /// </summary>
    private void InitPVSole() {
        // The solo fight runs on a fixed 90 second budget, and the effect panel is shown the time
        // already used.
        m_fTotalTime = 90f;

        if (scenePlayEffect != null) {
            scenePlayEffect.DisplayTime(m_fUseTime);
        }

        InitPVPAsyncEnd();
        //个人门派BOSS
        ModelGameObject model = AddSole(Client.SoulManager.SoulID, Client.SoulManager.GetRandomRoulPos(), Vector3.left, 1, false);
        // The sect boss is spawned first, with the soul's own id and a random position, facing
        // left as wave 1.
        model.CUnderAttack.Data.Type = 3;
        //添加该怪物名字
        float yOff = 300f;
        // The animation data is refreshed when the component exists, so that the bounding box read
        // below matches the current sprite.
        EasyMotion2D.SpriteAnimation aniClip = model.GObject.GetComponent<EasyMotion2D.SpriteAnimation>();
        if (aniClip != null) {
            aniClip.CalculateData();
        }
        // The name label sits 20 units above the sprite's bounding box height, so a 180-high box
        // gives yOff 200.
        yOff = model.SpriteRender.boundingAABB.position.height + 20;
        MonsterName(model, Color.red, yOff, mUICamera, mCamera2D);

        //创建门派怪物
        for (int i = 0; i < Client.SoulManager.MonsterList.Count; i++) {
            // Each configured monster entry spawns Number copies, each at its own random position.
            COtherMonster cMonster = Client.SoulManager.MonsterList[i];
            if (cMonster != null) {
                for (int j = 0; j < cMonster.Number; j++) {
                    ModelGameObject mObj = AddSole(cMonster.MonsterID, Client.SoulManager.GetRandomRoulPos(), Vector3.left, 1, false);
                    // AddSole returns null once BossDeath is set or when no object is available,
                    // so the result is checked before use.
                    if (mObj != null && mObj.CInit != null) {
                        mObj.CInit.Init(1, 1, 1, 1, 1);
                    }
                }
            }
        }

        // The right-hand player panel is reset after all monsters exist.
        UIRPlayerPanel.InitDefault();
    }

    /// <summary>
    /// 添加怪物
    /// </summary>
    /// <param name="id">怪物ID</param>
    /// <param name="position">显示位置</param>
    /// <param name="vdir">方向</param>
    /// <param name="orderId">波数</param>
    /// <param name="isSendMsg">在后台的情况是否继续执行逻辑</param>
    /// <returns></returns>
    public ModelGameObject AddSole(int id, Vector3 position, Vector3 vdir, int orderId, bool isSendMsg) {
        // A non-positive id or a dead boss stops any further spawn, and the caller gets null.
        if (id <= 0 || BossDeath) {
            return null;
        }

        // The object supplied by GetMonsterObj is reset below for a new life: session, target
        // side, life, wave and message flag.
        ModelGameObject mObject = GetMonsterObj(id);
        if (mObject != null) {
            mObject.Valid = true;
            // The session id is taken from the counter before the counter is advanced, so every
            // spawned monster gets a new, rising key. For example, a counter of 7 gives SessionId
            // 8 and leaves the counter at 8.
            mObject.SessionId = m_lCurrMonsterSession + 1;
            m_lCurrMonsterSession++;
            // Monsters are put on side 1, the same side that InitEnemyGamObj gives to enemy
            // players.
            mObject.SetTarget(1);
            mObject.CUnderAttack.InitLife();
            mObject.SceneOrderId = orderId;
            mObject.SetSendMsg(false);

            MonsterAIControl mAIControl = mObject.GObject.GetComponent<MonsterAIControl>();
            if (mAIControl != null) {
                mAIControl.SetAttackObject();

                if (mObject.CInit != null) {
                    // The movement setup gets the AI's attack target, the scene range and the cell
                    // sizes. The cell sizes come from InitOrder or InitScene and stay 0 until one
                    // of them has read a wave.
                    mObject.CInit.SetInitData(mAIControl.GetAttackObject(), m_Range.top, m_Range.bottom, m_Range.left, m_Range.right, m_fCellWidth, m_fCellHeight);
                    // The init component shares the movement data object, so both read the same
                    // config.
                    mObject.CInit.Data = mObject.CMove.Data;
                    mObject.CInit.SessionId = mObject.SessionId;
                    mObject.CInit.PositionEnter(position, -1);
                    //PVE多人副本区域大的时候不执行区域判断
                    if (SceneType == 1 && Client.CurrentScene.IsPveMoreServer) {
                        mObject.CInit.IsSendMsg = true;
                    }
                }

                // The AI starts idle and carries the same session id as its monster, so events can
                // be matched to the monster.
                mAIControl.Working = false;
                mAIControl.SessionId = mObject.SessionId;
                // The same Talk data feeds both the normal lines and the skill lines.
                mAIControl.LoadSpeeks(mObject.CMove.Data.Talk);
                mAIControl.LoadSkillSpeeks(mObject.CMove.Data.Talk);
                mAIControl.m_bStartSpeek = true;
                mAIControl.InitEvent();
            }
            mObject.CAction.SetDir(vdir.x, vdir.y);
            // Dictionary.Add throws if the key is already present, so a session id may be
            // registered only once.
            EnemyGamObjs.Add(mObject.SessionId, mObject);
            return mObject;
        }
        return null;
    }

    //创建公会和国王boss战斗的玩家
    public void CreatPlayerList(int beginIndex, int type) {
        // An out-of-range beginIndex builds nothing. Index 0 puts the side on the left (dir -1),
        // and any other valid index puts it on the right.
        if (beginIndex >= 0 && beginIndex < Client.PlayerList.Count) {
            int playerCount = 0;
            int dir = 1;
            if (beginIndex <= 0) {
                dir = -1;
            }
            // Players are taken every second entry, so the two sides are interleaved in
            // Client.PlayerList. With 6 players and beginIndex 1, entries 1, 3 and 5 are used, and
            // Count / 2 = 3 slots are laid out.
            for (int i = beginIndex; i < Client.PlayerList.Count; i += 2) {
                PlayerAttr cAttr = Client.PlayerList[i];
                if (cAttr != null) {
                    // The occupation is mapped to a player config id, and an id of 0 or less skips
                    // the entry.
                    int id = Client.GetPlayerByProfession(cAttr.occupation);
                    if (id > 0) {
                        // 玩家可用技能，客户端默认自己的
                        // 修正客户端的技能列表
                        ModelPlayer pModel = CreatePlayerModel(id);
                        if (pModel != null) {
                            // The local role keeps the client's own usable skill list, while other
                            // players get their skills parsed from the server attributes below.
                            if (Client.ClientRole != null && pModel != null && Client.ClientRole.role_id == cAttr.role_id) {
                                pModel.UsableSkills = Client.RoleSkills.GetUsableSkillsToGame();
                            }

                            pModel.ParsePlayer(cAttr);
                            pModel.ParseAttribute(cAttr.battleAttr);
                            // 玩家可用技能，客户端默认自己的
                            if (Client.ClientRole.role_id != cAttr.role_id) {
                                pModel.ParseSkills(cAttr.skills);
                            }

                            // guding becomes 1 when m_iPvpCount is over 2, and it is passed as the
                            // type of the UI info row.
                            int guding = 0;
                            if (m_iPvpCount > 2) {
                                guding = 1;
                            }
                            UIPlayerInfo rolePlayer = null;
                            // Type 0 builds the friendly side. The local role gets no row in the
                            // left panel, because CreatePlayer fills UIRoleInfo for it.
                            if (type == 0) {
                                //总人数及该玩家角色ID及其装备
                                InitFriendGamObj(Client.PlayerList.Count / 2, dir, cAttr.role_id, pModel, playerCount, GetEquipName(cAttr.body, 0), GetEquipName(cAttr.weapon, 1));
                                if (cAttr.role_id != Client.ClientRole.role_id)
                                    rolePlayer = CreateUIPlayerInfo(UILPlayerPanel, guding, cAttr.role_id, pModel);
                            } else {
                                //总人数及该玩家角色ID及其装备
                                InitEnemyGamObj(Client.PlayerList.Count / 2, dir, cAttr.role_id, pModel, playerCount, GetEquipName(cAttr.body, 0), GetEquipName(cAttr.weapon, 1));
                                rolePlayer = CreateUIPlayerInfo(UIRPlayerPanel, guding, cAttr.role_id, pModel);
                            }

                            //显示血量
                            if (Client.GangMgr.BattleState != EnmuGangBattle.ST_Battle_None || Client.KingMgr.BattleState != EnmuGangBattle.ST_Battle_None) {
                                if (rolePlayer != null) {
                                    PBRoomPlayer roomPlayer = null;
                                    if (Client.GangMgr.BattleState != EnmuGangBattle.ST_Battle_None) {
                                        roomPlayer = Client.GangMgr.GetRoomPlayer(cAttr.role_id);
                                    } else if (Client.KingMgr.BattleState != EnmuGangBattle.ST_Battle_None) {
                                        roomPlayer = Client.KingMgr.GetRoomPlayer(cAttr.role_id);
                                    }
                                    if (roomPlayer != null) {
                                        // The life ratio is life over maxLife, so 300 of 1200
                                        // shows 0.25 for both bar values.
                                        float lv = (float)roomPlayer.life / (float)roomPlayer.maxLife;
                                        rolePlayer.SetLife(lv, lv);
                                        if (type == 0) {
                                            // The lookup is by role_id, which is the key that
                                            // InitFriendGamObj or InitEnemyGamObj just used.
                                            FriendGamObjs[cAttr.role_id].CUnderAttack.Life = roomPlayer.life;
                                        } else {
                                            EnemyGamObjs[cAttr.role_id].CUnderAttack.Life = roomPlayer.life;
                                        }
                                    }
                                }
                            }
                            // The slot index only advances for players whose model was created, so
                            // the positions stay packed with no gaps.
                            playerCount += 1;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keeps one cached name for the body (type 0) and one for the weapon (type 1), so asking again
    /// for the same id skips the table read. A non-positive id, or a missing table or Model column,
    /// gives null.
    /// </summary>
    public string GetEquipName(int equipId, int type) {
        if (equipId > 0) {
            if (type == 0 && m_iBodyId == equipId && m_sBody != null && m_sBody != string.Empty) {
                return m_sBody;
            } else if (type == 1 && m_iWeaponId == equipId && m_sWeapon != null && m_sWeapon != string.Empty) {
                return m_sWeapon;
            }
            if (CDataMgr.Equip != null) {
                int field;
                if (CDataMgr.Equip.GetFieldByName("Model", out field)) {
                    // The Model column of the equipment row is read as the name. The result then
                    // replaces the single cache entry for that type.
                    string equipName = CDataMgr.Equip.GetData(equipId).GetData(field).ToString();
                    if (type == 0) {
                        m_sBody = equipName;
                        m_iBodyId = equipId;
                    } else {
                        m_sWeapon = equipName;
                        m_iWeaponId = equipId;
                    }
                    return equipName;
                }
            }
        }
        return null;
    }

    public UIPlayerInfo CreateUIPlayerInfo(UIPlayerPanel uiPlayerPanel, int type, long session, ModelPlayer model) {
        if (uiPlayerPanel != null) {
            // The row starts with the life bar just under full, at 0.99999.
            UIPlayerInfo uiInfo = uiPlayerPanel.CreateUIInfo(type, session, model.Name, model.Level, 0.99999f);
            if (uiInfo != null) {
                uiInfo.SetHeadImg(model.Head_img);
            }
            return uiInfo;
        }
        return null;
    }
    #endregion

    #region 属性与方法
    /// <summary>
    /// SceneType picks how the scene behaves across these methods. Values 0 to 4 change life
    /// scaling, message sending, naming and AI.
    /// </summary>
    public int SceneType {
        get { return m_iSceneType; }
        set { m_iSceneType = value; }
    }

    public AreaMath AreaMathControl {
        get { return m_aAreaMath; }
    }

    /// <summary>
    /// Side 1 looks in the friend table and any other side looks in the enemy table. A non-positive
    /// session gives null.
    /// </summary>
    public ModelGameObject GetGamObj(int target, long sessionId) {
        if (sessionId <= 0) {
            return null;
        }
        if (target == 1) {
            return GetFriendGamObj(sessionId);
        } else {
            return GetEnemyGamObj(sessionId);
        }
    }

    /// <summary>
    /// The friend table is checked first, so an id present in both tables returns the friend.
    /// </summary>
    public ModelGameObject GetGameObject(long sessionId) {
        if (FriendGamObjs == null || EnemyGamObjs == null) {
            return null;
        }
        if (sessionId > 0) {
            if (FriendGamObjs.ContainsKey(sessionId)) {
                return FriendGamObjs[sessionId];
            } else if (EnemyGamObjs.ContainsKey(sessionId)) {
                return EnemyGamObjs[sessionId];
            }
        }
        return null;
    }

    public ModelGameObject GetFriendGamObj(long sessionId) {
        if (FriendGamObjs == null) {
            return null;
        }
        if (FriendGamObjs.ContainsKey(sessionId)) {
            return FriendGamObjs[sessionId];
        }
        return null;
    }

    public ModelGameObject GetEnemyGamObj(long sessionId) {
        if (EnemyGamObjs == null) {
            return null;
        }
        if (EnemyGamObjs.ContainsKey(sessionId)) {
            return EnemyGamObjs[sessionId];
        }
        return null;
    }

    /// <summary>
    /// Loaded on first request and cached by id after that. A missing row is not cached, so it is
    /// looked up again on the next call.
    /// </summary>
    public ModelEmitter GetMEmitter(int emitterId) {
        if (emitterId > 0) {
            if (m_dMEmitters.ContainsKey(emitterId)) {
                return m_dMEmitters[emitterId];
            }
            if (CDataMgr.MEmitters != null) {
                WDBSheetLine wdbElement = CDataMgr.MEmitters.GetData(emitterId);
                if (wdbElement != null) {
                    ModelEmitter modelObject = new ModelEmitter();
                    modelObject.LoadConfig(CDataMgr.MEmitters, wdbElement);
                    m_dMEmitters.Add(emitterId, modelObject);
                    return modelObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// This cache works the same way as GetMEmitter, keyed by bullet id.
    /// </summary>
    public ModelBullet GetMBullet(int bulletId) {
        if (bulletId > 0) {
            if (m_dMBullets.ContainsKey(bulletId)) {
                return m_dMBullets[bulletId];
            }
            if (CDataMgr.MBullets != null) {
                WDBSheetLine wdbElement = CDataMgr.MBullets.GetData(bulletId);
                if (wdbElement != null) {
                    ModelBullet modelObject = new ModelBullet();
                    modelObject.LoadConfig(CDataMgr.MBullets, wdbElement);
                    m_dMBullets.Add(bulletId, modelObject);
                    return modelObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// This cache works the same way as GetMEmitter, keyed by death id.
    /// </summary>
    public ModelDeath GetMDeath(int deathId) {
        if (deathId > 0) {
            if (m_dMDeaths.ContainsKey(deathId)) {
                return m_dMDeaths[deathId];
            }
            if (CDataMgr.Deaths != null) {
                WDBSheetLine wdbElement = CDataMgr.Deaths.GetData(deathId);
                if (wdbElement != null) {
                    ModelDeath modelObject = new ModelDeath();
                    modelObject.LoadConfig(CDataMgr.Deaths, wdbElement);
                    m_dMDeaths.Add(deathId, modelObject);
                    return modelObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// A cached buffer is handed out as a new copy that has been reset, so each caller gets its own
    /// state. There is no id range check here.
    /// </summary>
    public ModelBuffer GetMBuffer(int bufferId) {
        if (m_BackBuffers.ContainsKey(bufferId)) {
            ModelBuffer model = new ModelBuffer();
            model.Copy(m_BackBuffers[bufferId]);
            model.Reset();
            return model;
        }
        if (CDataMgr.MBuffers != null) {
            WDBSheetLine wdbElement = CDataMgr.MBuffers.GetData(bufferId);
            if (wdbElement != null) {
                ModelBuffer modelObject = new ModelBuffer();
                modelObject.LoadConfig(CDataMgr.MBuffers, wdbElement);
                m_BackBuffers.Add(bufferId, modelObject);
                return modelObject;
            }
        }
        return null;
    }

    /// <summary>
    /// The enum value, cast to int, is used as the row id in the element effect table, and the
    /// result is cached by enum.
    /// </summary>
    public ModelElement GetMElement(BUFFER_ELEMENT_TYPE type) {
        if (m_BufferElements.ContainsKey(type)) {
            return m_BufferElements[type];
        }
        if (CDataMgr.ElementEffect != null) {
            WDBSheetLine wdbElement = CDataMgr.ElementEffect.GetData((int)type);
            if (wdbElement != null) {
                ModelElement modelObject = new ModelElement();
                modelObject.LoadConfig(CDataMgr.ElementEffect, wdbElement);
                m_BufferElements.Add(type, modelObject);
                return modelObject;
            }
        }
        return null;
    }

    public BulletControl GetCBullet(string name) {
        if (m_lCBullets == null) {
            return null;
        }
        // 寻找闲置的子弹
        BulletControl bullet = null;
        // The first idle bullet is returned if no name is given or if it already holds that
        // effect. Idle bullets without the effect are passed over.
        foreach (BulletControl aBullet in m_lCBullets) {
            if (!aBullet.Working) {
                bullet = aBullet;
                // 查看是否是存在此名称的子弹效果
                if (name == null || name == string.Empty || bullet.IsExistEffect(name)) {
                    return bullet;
                }
            }
        }
        // 子弹不足的时候继续创建
        GameObject prefab = GetBulletPrefab();
        Transform pTrans = prefab.transform;
        GameObject clone = Instantiate(prefab, pTrans.position, pTrans.rotation) as GameObject;
        bullet = clone.GetComponent<BulletControl>();
        bullet.Visible = false;
        m_lCBullets.Add(bullet);

        // 增加子弹后及时增加子弹效果
        if (bullet != null && name != null && name != string.Empty) {
            bullet.AddEffectClip(name);
        }
        return bullet;
    }

    public BulletControl GetCBullet(long id) {
        if (m_lCBullets == null) {
            return null;
        }
        // A linear search through the pool by SessionId, which returns the first match or null.
        for (int i = 0; i < m_lCBullets.Count; i++) {
            BulletControl bullet = m_lCBullets[i] as BulletControl;
            if (bullet != null && id == bullet.SessionId) {
                return bullet;
            }
        }
        return null;
    }

    public void LoadEffectConfig() {
        WDBData wdbEffect = CDataMgr.Effects;
        if (wdbEffect != null) {
            // The effect cache is rebuilt from every row of the table, keyed by each model's Id.
            // Dictionary.Add throws if two rows share an Id.
            m_dEffects.Clear();
            for (int i = 0; i < wdbEffect.GetRecordCount(); ++i) {
                WDBSheetLine wdbline = wdbEffect.GetDataByNumber(i);
                if (wdbline != null) {
                    ModelEffect modelEffect = new ModelEffect();
                    modelEffect.LoadConfig(wdbEffect, wdbline);
                    m_dEffects.Add(modelEffect.Id, modelEffect);
                }
            }
        }
    }

    public void InitCommonEffect() {
        // Runs InitEffectCount rounds. Each round takes a pooled effect, loads every positive
        // common effect id into it and stops it at once, so the assets are preloaded.
        if (InitEffectCount > 0) {
            for (int i = 0; i < InitEffectCount; i++) {
                EffectControl cEffect = GetEffect();
                if (cEffect != null) {
                    foreach (int id in CommonEffectIds) {
                        if (id > 0) {
                            cEffect.LoadAsset(id);
                            cEffect.Stop();
                        }
                    }
                }
            }
        }
    }

    public EffectControl GetEffect() {
        // 查看是有可用的组件
        foreach (EffectControl cEffect in m_lEffects) {
            if (!cEffect.Working) {
                return cEffect;
            }
        }

        // 重新创建组件
        GameObject prefab = GetEffectPrefab();
        Transform pTrans = prefab.transform;
        GameObject clone = Instantiate(prefab, pTrans.position, pTrans.rotation) as GameObject;
        EffectControl eff = clone.GetComponent<EffectControl>();
        m_lEffects.Add(eff);
        return eff;
    }


    /// <summary>
    /// A miss is loaded from the table and stored under the model's own Id.
    /// </summary>
    public ModelEffect GetEffectModelById(int id) {
        if (m_dEffects.ContainsKey(id)) {
            return m_dEffects[id];
        }
        if (CDataMgr.Effects != null) {
            WDBSheetLine wdbElement = CDataMgr.Effects.GetData(id);
            if (wdbElement != null) {
                ModelEffect modelObject = new ModelEffect();
                modelObject.LoadConfig(CDataMgr.Effects, wdbElement);
                m_dEffects.Add(modelObject.Id, modelObject);
                return modelObject;
            }
        }
        return null;
    }

    public FairyControl AddFairy(int id, Transform initTrans, ActionControl cAction) {
        // The fairy prefab path is "Prefab/" followed by the Prefab column. The clone starts at
        // the owner's transform and is linked to the owner's ActionControl before its config and
        // assets are loaded.
        if (id > 0 && CDataMgr.MFairys != null) {
            WDBSheetLine wdbFairy = CDataMgr.MFairys.GetData(id);
            if (wdbFairy != null) {
                int prefabField;
                if (CDataMgr.MFairys.GetFieldByName("Prefab", out prefabField)) {
                    string prefabName = wdbFairy.GetData(prefabField).ToString();
                    GameObject prefab = GetPrefab("Prefab/" + prefabName);
                    if (prefab != null) {
                        GameObject clone = Instantiate(prefab, initTrans.position, initTrans.rotation) as GameObject;
                        FairyControl fCon = clone.GetComponent<FairyControl>();
                        fCon.ActionControl = cAction;
                        fCon.LoadConfig(CDataMgr.MFairys, wdbFairy);
                        fCon.LoadAllAsset();
                        fCon.Visible = true;
                        return fCon;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns a new model loaded from the player table row, or null for a non-positive id or a
    /// missing row.
    /// </summary>
    public ModelPlayer CreatePlayerModel(int id) {
        if (id > 0 && CDataMgr.Players != null) {
            WDBSheetLine wdbPlayer = CDataMgr.Players.GetData(id);
            if (wdbPlayer != null) {
                ModelPlayer model = new ModelPlayer();
                model.LoadConfig(CDataMgr.Players, wdbPlayer);
                return model;
            }
        }
        return null;
    }

    public ModelGameObject CreatePlayer(long sessionId, ModelPlayer model, string sbody, string swepon) {
        if (sessionId > 0 && model != null) {
            GameObject prefab = GetPrefab("Prefab/" + model.Prefab);
            if (prefab == null) {
                return null;
            }

            // Life is scaled on the passed model itself. SceneType 3 in battle multiplies it by
            // GetLife() + 5 (2 gives ×7), otherwise by 5, and SceneType 2 also multiplies by 5.
            if (SceneType == 3) {
                if (Client.CSMgr.EnterBattle) {
                    model.Life *= Client.CSMgr.GetLife() + 5;
                } else {
                    model.Life *= 5;
                }
            } else if (SceneType == 2) {
                model.Life *= 5;
            }
            Transform playerTrans = prefab.transform;
            GameObject clone = Instantiate(prefab, playerTrans.position, playerTrans.rotation) as GameObject;
            // Every player clone is parented under the Players object.
            clone.transform.parent = Players.transform;
            // Only the local role gets a PlayerControl, which is set up further down.
            if (sessionId == Client.ClientRole.role_id) {
                clone.AddComponent<PlayerControl>();
            }
            ModelGameObject obj = new ModelGameObject();
            obj.GObject = clone;
            obj.Init(model, sbody, swepon, false);
            // The skill component gets the model's usable skills, which CreatePlayerList may have
            // replaced for the local role.
            obj.CSkill.SetSkill(model.UsableSkills);
            obj.ModelId = model.Id;
            obj.SessionId = sessionId;
            obj.CMove.CheckRange = true;
            obj.CMove.ActionControl.m_bCheckRangeFly = true;
            if (obj.CAction != null) {
                obj.CAction.InitActionEffect(1);
            }

            // For the local role, a camera is attached, PlayerControl is set up with the role's
            // occupation, and the object becomes MainObject.
            if (sessionId == Client.ClientRole.role_id) {
                PlayerControl cPlayer = clone.GetComponent<PlayerControl>();
                obj.CCamera = AddCCamera(obj);
                if (SceneType == 2 && obj.CCamera != null) {
                    // In SceneType 2 the local camera starts switched off, with an added speed of
                    // 40.
                    obj.CCamera.AddSpeed = 40.0f;
                    obj.CCamera.Working = false;
                }
                cPlayer.Init();
                cPlayer.enabled = true;
                cPlayer.SetProfession(Client.ClientRole.occupation);
                m_pPlayControl = cPlayer;
                MainObject = obj;
                // SceneTypes 0, 3 and 4 do not send messages. Other types do.
                if (SceneType == 0 || SceneType == 3 || SceneType == 4) {
                    obj.SetSendMsg(false);
                } else {
                    obj.SetSendMsg(true);
                }
                InitPlayerInfo(UIRoleInfo, model, obj.SessionId);

                //副本中的xh不需要
                string lowerNextScene = Client.NextScene.ToLower();
                var isGangBattle = lowerNextScene.Equals("gangbattle");
                // Auto hunting is added in SceneType 0 or 4 unless the next scene is "gangbattle",
                // and in SceneType 1 when PveAutoFight is on. In every other case the auto-fight
                // button gets a null handler.
                if ((!isGangBattle && (SceneType == 0 || SceneType == 4)) || (SceneType == 1 && Client.PveAutoFight)) {
                    //增加玩家自动搜怪功能
                    obj.GObject.AddComponent<PlayerAutoAIControl>();
                    PlayerAutoAIControl cAI = obj.GObject.GetComponent<PlayerAutoAIControl>();
                    cAI.SetSceneControl(this);
                    if (UIRoleInfo != null) {
                        UIRoleInfo.ResetAutoFight(cAI.ChangeFightState);
                        if (SceneType == 1) {
                            //不同的场景位置不一样
                            UIRoleInfo.SetAutoFightButtonPos(332f, -58f);
                        }
                    }
                } else if (UIRoleInfo != null) {
                    UIRoleInfo.ResetAutoFight(null);
                }
            }
            // In SceneTypes 1 and 2 the damage component sends messages for every player, not only
            // the local role.
            if (SceneType == 2 || SceneType == 1) {
                obj.CUnderAttack.IsSendMsg = true;
            }
            return obj;
        }
        return null;
    }

    public void InitPlayerInfo(UIPlayerInfo uiInfor, ModelPlayer model, long session) {
        if (uiInfor != null && model != null) {
            uiInfor.SetHeadImg(model.Head_img);
            uiInfor.SetName(model.Level, model.Name);
            uiInfor.SetVipLevel(Client.VipMgr.Vip.Level);
            if (session == Client.ClientRole.role_id) {
                // The experience bar is the role's exp over the Experience value for its level, so
                // 450 of 1500 shows 0.3.
                int maxExp = (int)CDataMgr.Exp.GetData(Client.ClientRole.level, CExpField.Experience);
                uiInfor.SetExp((float)Client.ClientRole.exp / maxExp);
            }
            // The life bar starts just under full, at 0.9999.
            uiInfor.SetLife(0.9999f, 0.9999f);
            uiInfor.Visible = true;
            if ((uiInfor.ChaImg).gameObject.active) {
                uiInfor.ChaImg.gameObject.SetActive(true);
            }

        }
    }



    void PlayerName(ModelGameObject target, Color color) {
        // 增加名称
        if (target != null) {
            Transform gmTrans = target.GObject.transform;
            // A name label is cloned at the target, bound to the UI and 2D cameras, parented under
            // LeftBottom and stored on the target as CName.
            DisplayName cName = (Instantiate(NamePrefab, gmTrans.position, gmTrans.rotation) as GameObject).GetComponent<DisplayName>();
            if (cName != null) {
                cName.SetCamera(mUICamera, mCamera2D);
                cName.SetName(target, color, LeftBottom.transform);
                target.CName = cName;
            }
        }
    }

    /// <summary>
    /// x is a quarter screen plus 100 to the right of the camera, or to the left when dir is
    /// negative.
    /// </summary>
    public Vector3 GetInitPosition(int totalCount, int index, int dir) {
        Vector3 posInit = Vector3.zero;
        posInit.x = m_Camera2D.transform.position.x + m_Camera2D.screenWidth / 4f + 100f;
        if (dir < 0) {
            posInit.x = m_Camera2D.transform.position.x - m_Camera2D.screenWidth / 4f - 100f;
        }
        float yOff = m_Range.top - m_Range.bottom;
        // Slots are spread evenly between top and bottom, leaving the edges free. With top 400,
        // bottom 0 and 3 players, index 0 gets y 300 and index 2 gets y 100.
        posInit.y = m_Range.top - (index + 1) * (yOff / (totalCount + 1));
        return posInit;
    }

    private PlayerAttr GetBattlePlayer(long sessionId) {
        // A linear search of the battle list by role id, which returns null when none matches.
        for (int i = 0; i < Client.PlayerList.Count; i++) {
            PlayerAttr cAttr = Client.PlayerList[i];
            if (cAttr != null && cAttr.role_id == sessionId) {
                return cAttr;
            }
        }
        return null;
    }

    public void AddWing(ModelGameObject mo, long sessionId) {
        int profession = 0;
        int showLevel = 0;
        PlayerAttr battlePlayer = GetBattlePlayer(sessionId);
        if (battlePlayer != null) {
            profession = battlePlayer.occupation;
            showLevel = battlePlayer.wing;
        }
        // The local role uses the wing manager's displayed wing, or 0 when hidden, in place of the
        // list value.
        if (sessionId == Client.ClientRole.role_id) {
            profession = Client.ClientRole.occupation;
            if (Client.WingMgr.CurWing.bShow)
                showLevel = Client.WingMgr.CurWing.DisPlayWing;
            else
                showLevel = 0;
        }
        // A show level of 0 adds no wing.
        if (showLevel > 0) {
            mo.CWing = WingManager.AddWing(mo.GObject, profession, showLevel, true);
        }
    }

    public void InitFriendGamObj(int totalCount, int dir, long sessionId, ModelPlayer model, int index, string sbody, string swepon) {
        if (sessionId > 0 && model != null) {
            ModelGameObject obj = CreatePlayer(sessionId, model, sbody, swepon);
            if (obj != null) {
                obj.Valid = true;
                obj.Working = false;

                // Friendly players are put on side 2, and dir * -1 turns them toward the middle of
                // the screen.
                obj.SetTarget(2);
                obj.GObject.transform.position = GetInitPosition(totalCount, index, dir);
                obj.CMove.ActionControl.SetDir(dir * -1, 1);
                obj.CMove.ActionControl.UpdateDepth();
                AddWing(obj, sessionId);
                if (SceneType == 0 || SceneType == 3 || SceneType == 4) {
                    obj.SetSendMsg(false);
                } else {
                    obj.SetSendMsg(true);
                }
                // The local role gets a yellow name only in SceneType 1 or a type outside 0 to 4.
                // Other friends get a white name in SceneTypes 1 to 4.
                if (obj.SessionId == Client.ClientRole.role_id && SceneType != 2 && SceneType != 3 && SceneType != 4 && SceneType != 0) {
                    Color color = Color.yellow;
                    PlayerName(obj, color);
                } else if (obj.SessionId != Client.ClientRole.role_id) {
                    if (SceneType == 2 || SceneType == 3 || SceneType == 4 || SceneType == 1) {
                        Color color = Color.white;
                        PlayerName(obj, color);
                    }
                }
                if (model.DisplayFairy_Id > 0 && obj.CAction != null) {
                    obj.CFairy = AddFairy(model.DisplayFairy_Id, obj.GObject.transform, obj.CAction);
                }
                // The key is the role id. Dictionary.Add throws if that role is already a friend.
                FriendGamObjs.Add(sessionId, obj);
            }
        }
    }

    public void InitEnemyGamObj(int totalCount, int dir, long sessionId, ModelPlayer model, int index, string sbody, string swepon) {
        if (sessionId > 0 && model != null) {
            ModelGameObject obj = CreatePlayer(sessionId, model, sbody, swepon);
            if (obj != null) {
                // Uses the same x offset as GetInitPosition. The whole position is built in
                // m_vInitPosition and keeps the clone's z.
                float posOffs = m_Camera2D.transform.position.x + m_Camera2D.screenWidth / 4f + 100f;
                if (dir < 0) {
                    posOffs = m_Camera2D.transform.position.x - m_Camera2D.screenWidth / 4f - 100f;
                }
                obj.Valid = true;
                obj.Working = false;

                // Enemy players share side 1 with monsters.
                obj.SetTarget(1);
                m_vInitPosition = obj.GObject.transform.position;
                m_vInitPosition.x = posOffs;
                float yOff = m_Range.top - m_Range.bottom;
                m_vInitPosition.y = m_Range.top - (index + 1) * (yOff / (totalCount + 1));
                obj.GObject.transform.position = m_vInitPosition;
                obj.CMove.ActionControl.SetDir(dir * -1, 1);
                obj.CMove.ActionControl.UpdateDepth();
                AddWing(obj, sessionId);
                if (SceneType == 0 || SceneType == 3 || SceneType == 4) {
                    obj.SetSendMsg(false);
                } else {
                    obj.SetSendMsg(true);
                }
                if (SceneType == 2 || SceneType == 3 || SceneType == 4 || SceneType == 1) {
                    Color color = Color.red;
                    PlayerName(obj, color);
                }
                // Only SceneType 3 gives enemy players their own AI, loaded from the model's AI
                // ids and started straight away.
                if (SceneType == 3) {
                    // 增加玩家AI
                    PlayerAIControl playerAI = obj.GObject.AddComponent<PlayerAIControl>();
                    playerAI.SceneControl = this;
                    playerAI.LoadAIConfig(model.AI_Ids);
                    playerAI.Data = model;
                    playerAI.Working = true;
                    playerAI.SetAttackObject();
                }
                if (model.DisplayFairy_Id > 0 && obj.CAction != null) {
                    obj.CFairy = AddFairy(model.DisplayFairy_Id, obj.GObject.transform, obj.CAction);
                }
                // Role ids go into the same table as monster session ids, so the two key ranges
                // must not overlap.
                EnemyGamObjs.Add(sessionId, obj);
            }
        }
    }

    public Vector3 GetLeftRightPoint() {
        Vector3 vRet = Vector3.zero;
        return vRet;
    }

    /// <summary>
    /// While true, AddSole spawns nothing. InitScene clears it for each new wave.
    /// </summary>
    public bool BossDeath {
        get { return m_bBossDeath; }
        set { m_bBossDeath = value; }
    }

    public void InitOrder(int index) {
        // Reads a wave's settings without resetting the spawn state that InitScene resets.
        if (index >= 0 && index < TotalOrder) {
            if (m_jScenes != null && m_jScenes.Count > index) {
                m_jCurrSceneObject = m_jScenes[index] as JSONObject;
                if (m_jCurrSceneObject != null) {
                    m_iMaxDisNum = System.Convert.ToInt32(m_jCurrSceneObject["max_num"]);
                    m_iMonsterTotalNum = System.Convert.ToInt32(m_jCurrSceneObject["monster_num"]);
                    int firstNum = System.Convert.ToInt32(m_jCurrSceneObject["first_num"]);
                    // check_time is given in milliseconds, so 2500 becomes 2.5 seconds.
                    m_fCheckTime = System.Convert.ToSingle(m_jCurrSceneObject["check_time"]) / 1000.0f;
                    m_jMonsters = m_jCurrSceneObject["monsters"] as JSONArray;
                    m_iDialogEndId = 0;
                    if (m_jCurrSceneObject.ContainsKey("end_dialog")) {
                        m_iDialogEndId = System.Convert.ToInt32(m_jCurrSceneObject["end_dialog"]);
                    }
                    m_fCellHeight = 0;
                    m_fCellWidth = 0;
                    if (m_jCurrSceneObject.ContainsKey("row_count") && m_Range != null) {
                        // Cell width is the range width divided by column_count, and cell height
                        // is the range height divided by row_count. An 800-wide range with 8
                        // columns gives 100.
                        m_fCellWidth = (m_Range.right - m_Range.left) / System.Convert.ToInt32(m_jCurrSceneObject["column_count"]);
                    }
                    if (m_jCurrSceneObject.ContainsKey("column_count")) {
                        m_fCellHeight = (m_Range.top - m_Range.bottom) / System.Convert.ToInt32(m_jCurrSceneObject["row_count"]);
                    }
                }
            }
        }
    }

    public void InitScene(int index) {
        if (index >= 0 && index < TotalOrder) {
            if (m_jScenes != null && m_jScenes.Count > index) {
                m_bBossDeath = false;
                m_iDisplayedMonster = 0;
                m_jCurrSceneObject = m_jScenes[index] as JSONObject;
                if (m_jCurrSceneObject != null) {
                    //计算每波要显示的钱
                    m_iDropTotalMoney = m_iTotalMoney / TotalOrder;
                    m_iDropMoney = m_iDropTotalMoney / 10;

                    // SceneType 0 and multi-server PVE start the wave at once.
                    if (SceneType == 0 || (SceneType == 1 && Client.CurrentScene.IsPveMoreServer)) {
                        m_bSceneBegin = true;
                    }
                    m_iMaxDisNum = System.Convert.ToInt32(m_jCurrSceneObject["max_num"]);
                    m_iMonsterTotalNum = System.Convert.ToInt32(m_jCurrSceneObject["monster_num"]);
                    int firstNum = System.Convert.ToInt32(m_jCurrSceneObject["first_num"]);
                    m_fCheckTime = System.Convert.ToSingle(m_jCurrSceneObject["check_time"]) / 1000.0f;
                    m_jMonsters = m_jCurrSceneObject["monsters"] as JSONArray;
                    m_iDialogEndId = 0;
                    if (m_jCurrSceneObject.ContainsKey("end_dialog")) {
                        m_iDialogEndId = System.Convert.ToInt32(m_jCurrSceneObject["end_dialog"]);
                    }
                    m_iJMonstersIndex = 0;
                    m_fCellHeight = 0;
                    m_fCellWidth = 0;
                    if (m_jCurrSceneObject.ContainsKey("row_count") && m_Range != null) {
                        m_fCellWidth = (m_Range.right - m_Range.left) / System.Convert.ToInt32(m_jCurrSceneObject["column_count"]);
                    }
                    if (m_jCurrSceneObject.ContainsKey("column_count")) {
                        m_fCellHeight = (m_Range.top - m_Range.bottom) / System.Convert.ToInt32(m_jCurrSceneObject["row_count"]);
                    }

                    // 更新脚本数据内容
                    UpdateCurrSceneModel();
                    // Monsters already shown after UpdateCurrSceneModel count against the first
                    // batch. If any exist, the target becomes max_num, so with max 6 and 2 shown,
                    // 4 more are requested. With none shown, first_num is used.
                    m_iDisplayedMonster = m_iCurrMonster;
                    if (m_iDisplayedMonster > 0) {
                        firstNum = m_iMaxDisNum;
                    }
                    firstNum -= m_iDisplayedMonster;
                    if (firstNum > 0) {
                        m_iReqAddMonster = firstNum;
                    }
                    // 读取配置数据
                    bool isChatting = false;
                    // A positive begin_dialog opens an NPC chat. A wave with no monsters also
                    // holds the scene start back.
                    if (m_jCurrSceneObject.ContainsKey("begin_dialog")) {
                        int chatId = System.Convert.ToInt32(m_jCurrSceneObject["begin_dialog"]);
                        // begin_dialog为大于0的整数显示NPC的对话内容
                        if (chatId > 0) {
                            // 如果这一波没有怪物则继续不进行后面的添加怪物逻辑
                            if (MonsterTotalNum <= 0) {
                                m_bSceneBegin = false;
                                isChatting = ShowChatDialog(chatId, BattleDialogType.OnceNpc, null);
                            } else {
                                isChatting = ShowChatDialog(chatId, BattleDialogType.NoNpc, null);
                            }
                        }
                    }
                    // 修复每波没有怪物的情况下的处理方式
                    if (!isChatting && MonsterTotalNum <= 0) {
                        m_bSceneBegin = false;
                        // The operate UI is shown only for scene 1000 at attack order 1.
                        if (m_iSceneId == 1000 && CurrAttackOrder == 1) {
                            this.DisplayOperateUI();
                        }
                        m_iCurrOrder = (CurrOrder + 1);
                        // 播放下一层
                        if (CurrAttackOrder < TotalOrder) {
                            SetRightRange(CurrOrder);
                            this.GoEffect.Play();
                            m_lGoBeginTime = Time.time;
                        }
                    }

                    // Pre-wave loading restarts from index 0 now, marked as loaded except in
                    // SceneType 0 and multi-server PVE.
                    m_iBeforeIndex = 0;
                    m_lBeforeBeginTime = Time.time;
                    m_bBeforeLoaded = true;
                    if (SceneType == 0 || (SceneType == 1 && Client.CurrentScene.IsPveMoreServer)) {
                        m_bBeforeLoaded = false;
                    }
                }
                // Bullets left from the previous wave are cleared before traps fire.
                ClearAllBullet();
                //刷陷阱技能
                PlayTrapSkill();
            }
        }
    }

    private void PlayTrapSkill() {
        // Each valid trap fires its skill once, and the IsPlaySkill flag stops it firing again in
        // later waves.
        foreach (ModelGameObject mObject in TrapGameObjs.Values) {
            if (mObject != null && mObject.Valid) {
                if (!mObject.CTrap.IsPlaySkill) {
                    mObject.CTrap.AttackSkill();
                    mObject.CTrap.IsPlaySkill = true;
                }
            }
        }
    }
    #endregion
}
