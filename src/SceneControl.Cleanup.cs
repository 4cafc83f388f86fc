/*
 * Pauses and restarts the fighters, reads a scene's wave file and counts its monsters, spawns and
 * removes enemies, drops money, handles crosses that other clients report, and tears the scene
 * down. Enemies live in EnemyGamObjs, keyed by the session number each spawn takes. A monster or
 * trap leaves play by having Valid and Working cleared, not by being destroyed, and the pause,
 * start and count loops skip invalid objects. Traps are pooled per model id in m_dTrapAllGamObjs,
 * and enemies also sit in the m_dEnemyAllGamObjs pool lists. The Destory methods each free one
 * kind of scene object, and only SceneDestroy calls a few of the others.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class SceneControl : MonoBehaviour
{
    /// <summary>
    /// Id of the first money cross in the cross table. -1 means it has not been looked up yet, and
    /// 0 means the table has none; GetMoneyCrossId fills it once.
    /// </summary>
    int m_iMoneyCrossId = -1;

    #region Pause

    /// <summary>
    /// Stops every fighter of both sides where it stands; the scene clock and checks go on.
    /// </summary>
    public void Pause()
    {
        PauseObjects(FriendGamObjs);
        PauseObjects(EnemyGamObjs);
    }

    /// <summary>
    /// Starts the battle again: every living fighter acts and the scene runs its waves.
    /// </summary>
    public void PauseStart()
    {
        m_bBegin = true;
        StartObjects(FriendGamObjs);
        StartObjects(EnemyGamObjs);
    }

    /// <summary>
    /// Invalid objects are skipped, and Working is cleared on every valid fighter.
    /// </summary>
    private void PauseObjects(Dictionary<long, ModelGameObject> objs)
    {
        if (objs == null)
        {
            return;
        }
        foreach (ModelGameObject obj in objs.Values)
        {
            if (obj != null && obj.Valid)
            {
                // A fighter in its death action gets no StopMove, only the Working flag below; a
                // stop also needs both CAction and CMove.
                if (obj.CAction != null && obj.CMove != null && obj.CAction.CurrStatus != (int)E_ACT_TYPE.E_AT_DEATH)
                {
                    obj.CMove.StopMove();
                }
                obj.Working = false;
            }
        }
    }

    /// <summary>
    /// Only valid, living fighters resume, so a Pause followed by PauseStart leaves dead fighters
    /// stopped.
    /// </summary>
    private void StartObjects(Dictionary<long, ModelGameObject> objs)
    {
        if (objs == null)
        {
            return;
        }
        foreach (ModelGameObject obj in objs.Values)
        {
            if (obj != null && obj.Valid && !obj.IsDead)
            {
                obj.Working = true;
            }
        }
    }

    #endregion

    #region Scene config

    /// <summary>
    /// Reads the scene file Data/Scenes/name: its waves (scene_segments), dialogs, win rule (type),
    /// time limit (time, in milliseconds) and the quest its dialogs belong to (task). The monsters
    /// of its waves are added to TotalMonster, so a run through several scenes counts them all.
    /// </summary>
    private void LoadSceneConfig(string name)
    {
        // The name is appended to Data/Scenes/ as it is. A missing asset only logs a warning and
        // leaves the earlier config fields as they were.
        TextAsset asset = Singleton<DataLoader>.Instance.Load("Data/Scenes/" + name) as TextAsset;
        if (asset == null)
        {
            Debug.LogWarning("no scene config " + name);
            return;
        }
        // A text that doesn't parse to an object also returns with the fields untouched.
        JSONObject jScene = JSONConvert.DeserializeObject(asset.text);
        if (jScene == null)
        {
            return;
        }
        // The as casts leave these null when the key is missing or is not an array; the counting
        // below checks m_jScenes for null.
        m_jScenes = jScene["scene_segments"] as JSONArray;
        m_jDialogs = jScene["dialogs"] as JSONArray;
        if (jScene.ContainsKey("type"))
        {
            // type, time and task are optional; a missing one keeps its earlier value.
            SceneGameType = Convert.ToInt32(jScene["type"]);
        }
        if (jScene.ContainsKey("time"))
        {
            // The file gives milliseconds, so 90000 becomes 90 seconds.
            m_fTotalTime = Convert.ToSingle(jScene["time"]) / 1000f;
        }
        if (jScene.ContainsKey("task"))
        {
            m_iTaskId = Convert.ToInt32(jScene["task"]);
        }
        // One order per scene_segments entry, and 0 when there are none.
        m_iTotalOrder = m_jScenes != null ? m_jScenes.Count : 0;
        // Added to the current TotalMonster rather than set: a scene with 8 and then one with 12
        // gives 20.
        m_iTotalMonster = TotalMonster + CountSceneMonsters();
    }

    /// <summary>
    /// The monsters the waves bring in (monster_num) and the ones placed before them.
    /// </summary>
    private int CountSceneMonsters()
    {
        int total = 0;
        if (m_jScenes == null)
        {
            return total;
        }
        for (int i = 0; i < m_jScenes.Count; i++)
        {
            // Entries that are not objects are skipped.
            JSONObject jOrder = m_jScenes[i] as JSONObject;
            if (jOrder == null)
            {
                continue;
            }
            if (jOrder.ContainsKey("monster_num"))
            {
                // monster_num is counted on top of the wave's monsters array.
                total += Convert.ToInt32(jOrder["monster_num"]);
            }
            // A wave without a monsters array counts only its monster_num.
            JSONArray jmonsters = jOrder["monsters"] as JSONArray;
            if (jmonsters == null)
            {
                continue;
            }
            for (int j = 0; j < jmonsters.Count; j++)
            {
                ModelSceneMonster modelMonster = new ModelSceneMonster();
                modelMonster.ParseJSON(jmonsters[j] as JSONObject);
                // Crosses and traps are not counted, and of the other entries only those whose
                // location equals E_SSM_E_MAX are.
                if (modelMonster.type != "cross" && modelMonster.type != "trap" && modelMonster.location == (int)EV_MONSTER_ENTER.E_SSM_E_MAX)
                {
                    // A num of 0 or less still counts as one monster: num 3 adds 3, and num 0 adds
                    // 1.
                    total += modelMonster.num > 0 ? modelMonster.num : 1;
                }
            }
        }
        return total;
    }

    /// <summary>
    /// Where the open teleport stands; the main role's own place when there is none.
    /// </summary>
    private Vector3 GetChuanSongPos()
    {
        // The first visible ChuanSong cross in CrosseList order wins; hidden ones are passed over.
        if (CrosseList != null)
        {
            foreach (CrossControl cross in CrosseList)
            {
                if (cross != null && cross.Visible && cross.Data != null && cross.Data.CrossType == ECrossType.ChuanSong)
                {
                    return cross.transform.position;
                }
            }
        }
        if (MainObject != null && MainObject.GObject != null)
        {
            return MainObject.GObject.transform.position;
        }
        // With neither a visible teleport nor a main role object, the world origin is returned.
        return Vector3.zero;
    }

    #endregion

    #region Monsters

    /// <summary>
    /// Monsters alive that belong to the attacked wave or an earlier one.
    /// </summary>
    private int m_iCurrMonster
    {
        get
        {
            // Counted again on every read by walking all enemies. With CurrAttackOrder 2, living
            // enemies of orders 1 and 2 count, but those of order 3 do not.
            int count = 0;
            if (EnemyGamObjs != null)
            {
                foreach (ModelGameObject obj in EnemyGamObjs.Values)
                {
                    if (obj != null && obj.Valid && !obj.IsDead && obj.SceneOrderId <= CurrAttackOrder)
                    {
                        count++;
                    }
                }
            }
            return count;
        }
    }

    /// <summary>
    /// Puts a monster in at a place (a spawn of an event or out of a cross). With isSendMsg the
    /// other players of the room are told.
    /// </summary>
    public ModelGameObject AddMonster(int id, Vector3 position, Vector3 vdir, int orderId, bool isSendMsg)
    {
        // A non-positive id, a dead boss or a missing enemy table gives the caller null.
        if (id <= 0 || BossDeath || EnemyGamObjs == null)
        {
            return null;
        }
        ModelGameObject gamObj = GetMonsterObj(id);
        if (gamObj == null)
        {
            return null;
        }
        // Only the sign of vdir.x is used: a negative x faces -1, and zero or a positive x faces
        // 1.
        int dir = vdir.x < 0 ? -1 : 1;
        gamObj.Valid = true;
        // Each spawn takes the next session number, which becomes its key in EnemyGamObjs.
        gamObj.SessionId = m_lCurrMonsterSession;
        m_lCurrMonsterSession += 1;
        gamObj.SetTarget(1);
        gamObj.CUnderAttack.InitLife();
        gamObj.SceneOrderId = orderId;
        // Outside single-player scenes the monster sends messages.
        gamObj.SetSendMsg(SceneType != ESceneType.E_SINGLE);
        ModelGameObject attackObj = null;
        MonsterAIControl aIControl = gamObj.GObject.GetComponent<MonsterAIControl>();
        if (aIControl != null)
        {
            // The AI is main in every scene type but PvE_MORE; in PvE_MORE it is main only when
            // this client is the server.
            aIControl.MainAi = SceneType != ESceneType.E_PvE_MORE || Client.CurrentScene.IsPveMoreServer;
            aIControl.SetAttackObject();
            attackObj = aIControl.GetAttackObject();
            if (gamObj.CInit != null)
            {
                // The init control gets the attack target, the scene bounds and the cell size
                // before PositionEnter places the monster.
                gamObj.CInit.SetInitData(attackObj, m_Range.top, m_Range.bottom, m_Range.left, m_Range.right, m_fCellWidth, m_fCellHeight);
                gamObj.CInit.Data = gamObj.CMove.Data;
                gamObj.CInit.SessionId = gamObj.SessionId;
                gamObj.CInit.PositionEnter(position, dir);
            }
            aIControl.SessionId = gamObj.SessionId;
            aIControl.LoadSpeeks(gamObj.CMove.Data.Talk);
            aIControl.LoadSkillSpeeks(gamObj.CMove.Data.Talk);
            aIControl.m_bStartSpeek = true;
            aIControl.InitEvent();
        }
        // Is_Out 0 makes the move control check the scene range, and any other value turns that
        // check off.
        gamObj.CMove.CheckRange = gamObj.CMove.Data.Is_Out == 0;
        gamObj.Working = true;
        // Dictionary.Add throws on a key that is already present, so session numbers must not
        // repeat.
        EnemyGamObjs.Add(gamObj.SessionId, gamObj);
        // Each spawn adds one to the total, so the result counts spawned monsters as well.
        m_iTotalMonster = TotalMonster + 1;
        if (isSendMsg)
        {
            // Target session 0 is sent when the AI chose no attack object.
            long targetSession = attackObj != null ? attackObj.SessionId : 0;
            CClientSendMessage.SendPveAddMonster(GetJMonstersIndex(), gamObj.SessionId, id, orderId, targetSession, position, dir);
        }
        return gamObj;
    }

    /// <summary>
    /// An enemy has died (its clear action is over, or the server says so): it leaves the scene and
    /// a dead monster is counted for the result.
    /// </summary>
    public void RemoveEnemy(long id)
    {
        // Unknown ids are ignored, so removing the same id a second time does nothing.
        if (EnemyGamObjs == null || !EnemyGamObjs.ContainsKey(id))
        {
            return;
        }
        ModelGameObject gObj = EnemyGamObjs[id];
        EnemyGamObjs.Remove(id);
        if (gObj == null)
        {
            return;
        }
        // Only a dead enemy with a CMonsterAi is counted as a kill; any other enemy just leaves.
        if (gObj.CMonsterAi != null && gObj.IsDead)
        {
            AddMonsterDeathList(gObj.ModelId);
            m_iDeathMonster = DeathMonster + 1;
        }
        // The object is only marked free here; its GameObject stays.
        ReleaseEnemy(gObj);
    }

    /// <summary>
    /// The enemies of a wave left behind are taken out of the scene.
    /// </summary>
    public void ClearOrderEnemy(int orderId)
    {
        // Orders of 0 or below clear nothing.
        if (orderId <= 0 || EnemyGamObjs == null)
        {
            return;
        }
        // Keys are gathered first because a Dictionary cannot be changed while it is being
        // enumerated.
        List<long> hashkeys = new List<long>();
        foreach (KeyValuePair<long, ModelGameObject> pair in EnemyGamObjs)
        {
            // Null entries are taken out too, whatever their order. Unlike RemoveEnemy, nothing
            // cleared here counts as a kill.
            if (pair.Value == null || pair.Value.SceneOrderId == orderId)
            {
                hashkeys.Add(pair.Key);
            }
        }
        foreach (long session in hashkeys)
        {
            ReleaseEnemy(EnemyGamObjs[session]);
            EnemyGamObjs.Remove(session);
        }
    }

    /// <summary>
    /// A pooled monster becomes free for the next spawn.
    /// </summary>
    private void ReleaseEnemy(ModelGameObject gObj)
    {
        if (gObj == null)
        {
            return;
        }
        // Valid false is what free means: GetTrapObj reuses only traps with Valid false, and the
        // loops in this class skip invalid objects.
        gObj.Valid = false;
        gObj.Working = false;
        if (gObj.CName != null)
        {
            gObj.CName.Visible = false;
        }
    }

    /// <summary>
    /// A killed monster drops money where it fell: a money cross the player picks up, or straight
    /// into the player's money when the cross table has none.
    /// </summary>
    public void DiaoQian(Vector3 position)
    {
        // When the drop is zero or less, nothing happens.
        int money = GetDropMoney();
        if (money <= 0)
        {
            return;
        }
        CrossControl cross = null;
        // An id of 0 means the cross table has no money cross.
        int crossId = GetMoneyCrossId();
        if (crossId > 0 && CrosseList != null)
        {
            cross = AddCross(crossId, true, false);
        }
        if (cross != null)
        {
            // The cross belongs to the wave under attack and carries the whole sum in Count, with
            // IsSendMsg turned off.
            cross.SceneOrderId = CurrAttackOrder;
            cross.Count = money;
            cross.IsSendMsg = false;
            cross.Enter(position, -1, 1f);
            cross.Working = true;
        }
        else if (MainObject != null)
        {
            // Without a cross, the money goes straight into OtherMoney and is shown by the money
            // effect.
            MainObject.OtherMoney += money;
            if (addMoneyEffect != null)
            {
                addMoneyEffect.Play(money, MainObject, Color.red, Color.yellow);
            }
        }
    }

    private int GetMoneyCrossId()
    {
        // The table is scanned once, by the id in column 0 of each row, and stops at the first
        // Money cross. 0 is cached when none is found, so later calls do not scan again.
        if (m_iMoneyCrossId < 0)
        {
            m_iMoneyCrossId = 0;
            if (CDataMgr.MCross != null)
            {
                for (int i = 0; i < CDataMgr.MCross.GetRecordCount(); i++)
                {
                    int id = CDataMgr.MCross.GetDataByNumber<int>(i, 0);
                    ModelCross mc = GetMCross(id);
                    if (mc != null && mc.CrossType == ECrossType.Money)
                    {
                        m_iMoneyCrossId = id;
                        break;
                    }
                }
            }
        }
        return m_iMoneyCrossId;
    }

    public void CreatPlayerList(int beginIndex)
    {
        // The one-argument form starts on line E_PLAYER_ONE.
        CreatPlayerList(beginIndex, (int)E_LINE.E_PLAYER_ONE);
    }

    #endregion

    #region Crosses and traps

    /// <summary>
    /// A cross another player's client put in (out of a cross), with the count it carries.
    /// </summary>
    public void AddSceneCross(int id, long session, int orderId, Vector3 position, int outType, int dir, float zoom, int count)
    {
        // An id or session of 0 or less, or a missing cross list, drops the message.
        if (id > 0 && session > 0 && CrosseList != null)
        {
            CrossControl cross = AddCross(id, false, false);
            if (cross != null)
            {
                // The sender's session is kept so that SceneClearCross can find this cross later
                // by session and id.
                cross.SessionId = session;
                cross.OutType = outType;
                cross.SceneOrderId = orderId;
                cross.Count = count;
                cross.Enter(position, dir, zoom);
                cross.Working = true;
            }
        }
    }

    /// <summary>
    /// Another player's client ended a cross: target ST_SELF plays its end, otherwise the target
    /// picked up its money or blood.
    /// </summary>
    public void SceneClearCross(int id, long session, long targetSession)
    {
        if (CrosseList == null)
        {
            return;
        }
        foreach (CrossControl cross in CrosseList)
        {
            // Only a visible cross that matches both session and model id is ended, and the loop
            // stops at the first match. A message for no such cross does nothing.
            if (cross != null && cross.Visible && cross.SessionId == session && cross.Data != null && cross.Data.Id == id)
            {
                // Any targetSession other than the ST_SELF value is taken as the picker's session.
                // Crosses that are neither Money nor Monster are left alone.
                if (targetSession == (long)ControlActionBase.enSkillTarget.ST_SELF)
                {
                    cross.EndOperateMsg();
                }
                else if (cross.Data.CrossType == ECrossType.Money)
                {
                    cross.MoneyEndMsg(targetSession);
                }
                else if (cross.Data.CrossType == ECrossType.Monster)
                {
                    cross.BloodEndMsg(targetSession);
                }
                return;
            }
        }
    }

    public void AddTrapObj(int id)
    {
        // Goes straight to CreateTrap, so each call adds a new free trap to the pool, unlike
        // GetTrapObj, which reuses one.
        CreateTrap(id);
    }

    /// <summary>
    /// A free pooled trap of the id, or a new one.
    /// </summary>
    private ModelGameObject GetTrapObj(int id)
    {
        if (m_dTrapAllGamObjs == null || id <= 0)
        {
            return null;
        }
        List<ModelGameObject> list;
        // The first trap of the id that is free and still has its GameObject is reused; otherwise
        // a new one is made.
        if (m_dTrapAllGamObjs.TryGetValue(id, out list))
        {
            foreach (ModelGameObject trap in list)
            {
                if (trap != null && !trap.Valid && trap.GObject != null)
                {
                    return trap;
                }
            }
        }
        return CreateTrap(id);
    }

    /// <summary>
    /// Makes a trap of the monster id on the trap prefab and pools it, not yet placed.
    /// </summary>
    private ModelGameObject CreateTrap(int id)
    {
        if (m_dTrapAllGamObjs == null || id <= 0)
        {
            return null;
        }
        ModelPlayer trapModel = GetMonsterModel(id);
        GameObject prefab = GetTrapPrefab();
        if (trapModel == null || prefab == null)
        {
            return null;
        }
        Transform trans = prefab.transform;
        // The copy is placed at the prefab's own position and rotation and put under Players.
        GameObject trapObject = (GameObject)Instantiate(prefab, trans.position, trans.rotation);
        trapObject.transform.parent = Players.transform;
        ModelGameObject trap = new ModelGameObject();
        // Session 0 and Valid false below keep the trap waiting in the pool until it is placed.
        trap.SessionId = 0;
        trap.GObject = trapObject;
        // Body is set from Before on the model GetMonsterModel returned, before Init reads it;
        // After is passed to Init as its second argument.
        trapModel.Body = trapModel.Before;
        trap.Init(trapModel, trapModel.After, string.Empty, false);
        // Traps are not held to the scene range.
        trap.CMove.CheckRange = false;
        if (trap.CAction != null)
        {
            trap.CAction.InitActionEffect(1);
        }
        trap.Valid = false;
        // The pool list for the id is made on its first use.
        if (!m_dTrapAllGamObjs.ContainsKey(id))
        {
            m_dTrapAllGamObjs.Add(id, new List<ModelGameObject>());
        }
        m_dTrapAllGamObjs[id].Add(trap);
        return trap;
    }

    #endregion

    #region Bullets

    /// <summary>
    /// Ends every flying bullet where it is, without telling the server.
    /// </summary>
    public void ClearAllBullet()
    {
        if (m_lCBullets == null)
        {
            return;
        }
        foreach (BulletControl bullet in m_lCBullets)
        {
            // Only working bullets are ended, and the list is kept, unlike DestoryEmitterBullets.
            if (bullet != null && bullet.Working)
            {
                bullet.Clear();
            }
        }
    }

    #endregion

    #region UI

    /// <summary>
    /// Opens a dialog prefab in the middle of the screen and hands the made object to callback.
    /// </summary>
    public void ShowDialog(string prefabName, EnableCallback callback)
    {
        GameObject prefab = GetPrefab(prefabName);
        // With no prefab of that name or no CenterObj, nothing opens and callback is not called.
        if (prefab == null || CenterObj == null)
        {
            return;
        }
        GameObject gobj = NGUITools.AddChild(CenterObj, prefab);
        if (callback != null)
        {
            callback(gobj);
        }
    }

    #endregion

    #region Destroy

    /// <summary>
    /// The scene is left: everything it made goes, and it stops listening to the client.
    /// </summary>
    public void SceneDestroy()
    {
        // Coroutines stop first, so none of them runs on the objects destroyed below.
        StopAllCoroutines();
        m_bWorking = false;
        // Removing a handler that is not subscribed does nothing, so a second call is harmless
        // here.
        Singleton<Client>.Instance.NetDisconnect -= NetWorkState;
        DestoryOpenUIBefore();
        // Only the friendly fighters are destroyed here; enemies, crosses, bullets and effects are
        // left to the separate Destory methods.
        if (m_FriendGamObjs != null)
        {
            foreach (ModelGameObject obj in m_FriendGamObjs.Values)
            {
                if (obj != null)
                {
                    obj.DestroyAll();
                }
            }
            m_FriendGamObjs.Clear();
        }
        MainObject = null;
        DestoryPVPSummaryUI();
        DestorySummaryResultUI();
    }

    public void DestoryEnemy()
    {
        if (m_EnemyGamObjs == null)
        {
            return;
        }
        // Each enemy is taken out of every pool list before DestroyAll, so DestoryAllEnemy will
        // not destroy it a second time.
        foreach (ModelGameObject obj in m_EnemyGamObjs.Values)
        {
            if (obj != null)
            {
                if (m_dEnemyAllGamObjs != null)
                {
                    foreach (List<ModelGameObject> pool in m_dEnemyAllGamObjs.Values)
                    {
                        pool.Remove(obj);
                    }
                }
                obj.DestroyAll();
            }
        }
        // Pooled enemies that are not in m_EnemyGamObjs stay in their pools.
        m_EnemyGamObjs.Clear();
    }

    public void DestoryAllEnemy()
    {
        if (m_dEnemyAllGamObjs == null)
        {
            return;
        }
        foreach (List<ModelGameObject> pool in m_dEnemyAllGamObjs.Values)
        {
            if (pool != null)
            {
                foreach (ModelGameObject obj in pool)
                {
                    if (obj != null)
                    {
                        obj.DestroyAll();
                    }
                }
                pool.Clear();
            }
        }
        m_dEnemyAllGamObjs.Clear();
        // The pool table is set to null, not just emptied, so code that uses it afterwards must
        // handle null.
        m_dEnemyAllGamObjs = null;
    }

    public void DestoryCross()
    {
        if (CrosseList == null)
        {
            return;
        }
        foreach (CrossControl cross in CrosseList)
        {
            if (cross != null)
            {
                cross.DestroyAll();
            }
        }
        CrosseList.Clear();
    }

    public void DestoryMEmitterBullets()
    {
        // Only the cached model tables are emptied, and both must already exist.
        m_dMEmitters.Clear();
        m_dMBullets.Clear();
    }

    public void DestoryEmitterBullets()
    {
        // Every bullet, working or not, is destroyed and the list is emptied.
        if (m_lCBullets == null)
        {
            return;
        }
        foreach (BulletControl bullet in m_lCBullets)
        {
            if (bullet != null)
            {
                bullet.DestoryAll();
            }
        }
        m_lCBullets.Clear();
    }

    public void DestoryMonsterDeaths()
    {
        if (m_lMonsterDeaths != null)
        {
            m_lMonsterDeaths.Clear();
        }
    }

    public void DestoryJson()
    {
        // The parsed JSON is let go; LoadSceneConfig fills m_jScenes and m_jDialogs again.
        m_jDialogs = null;
        m_jScenes = null;
        m_jMonsters = null;
        m_jCurrSceneObject = null;
        m_mSceneMonModel = null;
        m_JsonList = null;
    }

    public void DestoryMDeath()
    {
        m_dMDeaths.Clear();
    }

    public void DestoryMEffect()
    {
        m_dEffects.Clear();
    }

    public void DestoryEffect()
    {
        // m_lEffects has no null check, so it must exist when this is called.
        foreach (EffectControl effect in m_lEffects)
        {
            if (effect != null)
            {
                effect.DestoryAll();
            }
        }
        m_lEffects.Clear();
    }

    public void DestoryMMonster()
    {
        m_dMonsterModels.Clear();
    }

    public void DestoryMPlayer()
    {
        m_dPlayerModels.Clear();
    }

    public void DestoryBufferEffects()
    {
        foreach (BufferControl buffer in m_lBufferEffects)
        {
            if (buffer != null)
            {
                buffer.DestoryAll();
            }
        }
        m_lBufferEffects.Clear();
    }

    public void DestoryCombEffect()
    {
        if (CombEffect != null)
        {
            // The field is set to null after Destroy, so a repeat call finds nothing; the
            // single-object Destory methods below work the same way.
            Destroy(CombEffect.gameObject);
            CombEffect = null;
        }
    }

    public void DestoryUIPlayerPanel()
    {
        if (UILPlayerPanel != null)
        {
            Destroy(UILPlayerPanel.gameObject);
            UILPlayerPanel = null;
        }
        if (UIRPlayerPanel != null)
        {
            Destroy(UIRPlayerPanel.gameObject);
            UIRPlayerPanel = null;
        }
    }

    public void DestoryUIDialogPanel()
    {
        if (mUICamera == null)
        {
            return;
        }
        // Inactive panels are found too, because of the true argument.
        foreach (UIDialogPanel panel in mUICamera.gameObject.GetComponentsInChildren<UIDialogPanel>(true))
        {
            Destroy(panel.gameObject);
        }
    }

    public void DestoryScenePlayEffect()
    {
        if (scenePlayEffect != null)
        {
            Destroy(scenePlayEffect.gameObject);
            scenePlayEffect = null;
        }
    }

    public void DestoryMCross()
    {
        m_dCrossModels.Clear();
    }

    public void DestoryAttackEffects()
    {
        if (m_lAttackEffects == null)
        {
            return;
        }
        foreach (AttackEffect effect in m_lAttackEffects)
        {
            if (effect != null)
            {
                Destroy(effect.gameObject);
            }
        }
        m_lAttackEffects.Clear();
    }

    public void DestoryGoEffect()
    {
        if (GoEffect != null)
        {
            Destroy(GoEffect.gameObject);
            GoEffect = null;
        }
    }

    public void DestoryDamageEffect()
    {
        if (DamageEffect != null)
        {
            Destroy(DamageEffect.gameObject);
            DamageEffect = null;
        }
    }

    public void DestoryMoneyEffect()
    {
        if (addMoneyEffect != null)
        {
            Destroy(addMoneyEffect.gameObject);
            addMoneyEffect = null;
        }
    }

    public void DestoryFightUI()
    {
        if (fightUI != null)
        {
            Destroy(fightUI.gameObject);
            fightUI = null;
        }
    }

    public void DestoryReadyEffectUI()
    {
        if (ReadyEffectUI != null)
        {
            Destroy(ReadyEffectUI.gameObject);
            ReadyEffectUI = null;
        }
    }

    public void DestoryUIRelive()
    {
        if (m_UIRelive != null)
        {
            // Both relive panels are torn down through their own DestroyAll rather than Destroy.
            m_UIRelive.DestroyAll();
            m_UIRelive = null;
        }
        if (uiSmallRelive != null)
        {
            uiSmallRelive.DestroyAll();
            uiSmallRelive = null;
        }
    }

    public void DestorySpeekPanel()
    {
        if (m_SpeekPanel != null)
        {
            Destroy(m_SpeekPanel.gameObject);
            m_SpeekPanel = null;
        }
    }

    public void DestoryPVPSummaryUI()
    {
        if (PVPSummaryUI != null)
        {
            Destroy(PVPSummaryUI.gameObject);
            PVPSummaryUI = null;
        }
    }

    public void DestorySummaryResultUI()
    {
        if (SummaryResultUI != null)
        {
            Destroy(SummaryResultUI.gameObject);
            SummaryResultUI = null;
        }
    }

    #endregion
}
