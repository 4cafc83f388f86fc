/*
 * Decides when a PVE or multi-server team scene is won or has run out of time, reports the outcome
 * to the server and opens the summary UI, and also runs the relive panels, the camera hand-over
 * between teammates, scene dialogs and the pool of crosses. ResultCheck picks a win or timeout by
 * game type; a win can still be held back by an escort order or an end cross before ResultCheckWin
 * runs, while a timeout sends its failure message and pauses at once. UIRelive and UIReliveSmall
 * store m_ReliveHandler, which UIReliveHandler and ReliveMsg later call. Cross session ids come
 * from counters kept on the Client singleton, so they persist across scenes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using net_protocol;

public partial class SceneControl : MonoBehaviour
{
    // ----------------------
    #region 游戏统一结束检查 （ResultCheck）

    public void ResultCheck()
    {
        // Only PVE scenes and team scenes flagged as multi-server are judged here; every other
        // scene type leaves this method without doing anything.
        if ((SceneType == ESceneType.PVE) ||
            ((SceneType == ESceneType.TEAM) && Client.CurrentScene.IsPveMoreServer))
        {
            // bWin and bTimeOver are set by at most one game-type branch below and are never both
            // true, so exactly one of the result paths, or neither, runs afterwards.
            bool bWin = false;
            bool bTimeOver = false;
            if (SceneGameType == (int) ESceneGameType.TimeSetMonsterKilled)
            {
                // The timeout test comes first, but it needs kills still missing; when time is up
                // and every monster is already dead, control falls to the win test instead.
                if ((m_fUseTime >= m_fTotalTime) && (DeathMonster < TotalMonster)) //时间到 & 剩下没杀完的
                {
                    bTimeOver = true;
                    print("time over, left monster" + TotalMonster);
                }
                else if ((DeathMonster >= TotalMonster) || //杀死的
                         ((CurrAttackOrder >= TotalOrder) && (m_iCurrMonster <= 0) &&
                          (m_iDisplayedMonster >= MonsterTotalNum)))
                {
                    bWin = true;
                    m_bBegin = false;
                }
            }
            else if (SceneGameType == (int) ESceneGameType.KilledMonster)
            {
                if (DeathMonster >= TotalMonster)
                {
                    print("win...");
                    bWin = true;
                    m_bBegin = false;
                }
            }
            else if (SceneGameType == (int) ESceneGameType.MonsterSet) //boss战特殊处理，等于boss杀死，剩下的都算赢
            {
                // Boss-wave scenes ignore the kill count and win only once every attack order has
                // been reached, no monster is alive and every planned monster has been shown.
                if ((CurrAttackOrder >= TotalOrder) && (m_iCurrMonster <= 0) && (m_iDisplayedMonster >= MonsterTotalNum))
                {
                    bWin = true;
                    print("win...");
                    m_bBegin = false;
                }
            }
                //=========================================世界Boss===============================================
            else if (SceneGameType == (int) ESceneGameType.WorldBoss)
            {
                // m_bTimeOver latches after any of the three outcomes, so a world boss result is
                // produced at most once even though this check keeps being called.
                if (m_bTimeOver == false)
                {
                    // At time-up the main role's state decides the outcome: dead means timeout,
                    // alive means a win. Each outcome clears the remaining enemies.
                    if (m_fUseTime >= m_fTotalTime && MainObject.IsDead)
                    {
                        bTimeOver = true;
                        DestoryEnemy();
                        m_bTimeOver = true;
                    }
                    else if (m_fUseTime >= m_fTotalTime && !MainObject.IsDead)
                    {
                        bWin = true;
                        m_bBegin = false;
                        DestoryEnemy();
                        m_bTimeOver = true;
                    }
                    else if ((DeathMonster >= TotalMonster) || //杀死的
                             ((CurrAttackOrder >= TotalOrder) && (m_iCurrMonster <= 0) &&
                              (m_iDisplayedMonster >= MonsterTotalNum)))
                    {
                        bWin = true;
                        m_bBegin = false;
                        DestoryEnemy();
                        m_bTimeOver = true;
                    }
                }
            }
            if (bWin)
            {
                // m_bEnd is set before the early returns below, so the scene counts as ended even
                // when an escort order or an end cross delays the summary.
                m_bEnd = true;
                // When the current order still has an escort step, the win is left pending and
                // none of the summary work below runs yet.
                if (JudgeHaveHuanSongOrder(CurrAttackOrder)) //--------------------------------------------------- 判断有没有护送
                {
                    return;
                }
                if ((SceneType == ESceneType.PVE) || (SceneType == ESceneType.TEAM)) //--处理副本或者宝箱穿越石
                {
                    // In PVE and team scenes an end cross for the current order also postpones the
                    // summary; EndAddCross returning true stops the win handling here.
                    if (EndAddCross(CurrAttackOrder))
                    {
                        return;
                    }
                }
                ApkCheck();
                ResultCheckWin(); //--------------------------------------------------------------------------------- 正常显示
                // After the win is shown, damage-over-time buffers are cleared and the
                // under-attack component stops working, so the main role takes no more hits.
                if ((MainObject != null) && (MainObject.CBuffer != null))
                {
                    MainObject.CBuffer.RemoveDotBuffer();
                }
                if ((MainObject != null) && (MainObject.CUnderAttack != null))
                {
                    MainObject.CUnderAttack.Working = false;
                }
            }
            else if (bTimeOver)
            {
                BackMusic.Instance.Play(m_FailAudioClipName, false, 54f);
                // The star rating is computed once here and reused for the messages and the
                // summary panel; GainStar may also raise m_fUseTime to 1.
                int iStar = GainStar();
                if (SceneType == ESceneType.PVE)
                {
                    // The failure report depends on the PVE sub-mode: the god weapon, wing and
                    // king GVE modes have their own exit messages, and the rest use
                    // SendScenePassed.
                    if (Client.CurrentScene.PveOne_Type == EPveOneType.GOD_WEAPON)
                    {
                        CClientSendMessage.SendGodWeaponOutScene(Client.CurrentScene.ID, 0);
                    }
                    else if (Client.CurrentScene.PveOne_Type == EPveOneType.WING)
                    {
                        CClientSendMessage.SendWingOutScene(false);
                    }
                    else if (Client.CurrentScene.PveOne_Type == EPveOneType.KING_GVE)
                    {
                        CClientSendMessage.SendKingGVEOutScene(false, DeathMonster);
                    }
                    else if (m_iSceneId == 1000)
                    {
                        // Scene id 1000 is reported with the passed flag 1 even on timeout, while
                        // every other scene sends 0.
                        CClientSendMessage.SendScenePassed(Client.CurrentScene.ID, Client.CurrentScene.Type, 1,
                                                           (int) m_fUseTime, MaxCombo, iStar, m_lMonsterDeaths, 0,
                                                           m_iBossId);
                    }
                    else
                    {
                        CClientSendMessage.SendScenePassed(Client.CurrentScene.ID, Client.CurrentScene.Type, 0,
                                                           (int) m_fUseTime, MaxCombo, iStar, m_lMonsterDeaths, 0,
                                                           m_iBossId);
                    }
                }
                else if ((SceneType == ESceneType.TEAM) && Client.CurrentScene.IsPveMoreServer)
                {
                    // Multi-server team scenes send two failure messages, one with stars, time and
                    // kills, and one with the room id and the main role's OtherMoney.
                    CClientSendMessage.SendPveEnd(0, GainStar(), (int) m_fUseTime, DeathMonster);
                    CClientSendMessage.SendPveServerEnd(0, Client.CurrentScene.RoomId, MainObject.OtherMoney);
                }
                if (uiExitButton != null)
                {
                    uiExitButton.SetActive(false);
                }
                // The summary UI is loaded first; Open is skipped if loading left SummaryResultUI
                // null, but the scene is still ended and paused.
                LoadSumeraUI();
                if (SummaryResultUI != null)
                {
                    SummaryResultUI.Open(false, (int) m_fUseTime, MaxCombo, DeathMonster, iStar);
                }
                m_bEnd = true;
                Pause();
            }
        }
    }

    public void SendPlayerDead()
    {
        // Reports the death with the current scene id; nothing in this class is changed.
        CClientSendMessage.SendPlayerDead(m_iCurrScene);
    }

    /// <summary>
    /// Sends the success report for the scene type. It mirrors the timeout branch of ResultCheck
    /// with success flags, and the regular PVE report also carries MainObject.OtherMoney.
    /// </summary>
    private void WinSendMessage()
    {
        int iStar = GainStar();
        if (SceneType == ESceneType.PVE)
        {
            if (Client.CurrentScene.PveOne_Type == EPveOneType.GOD_WEAPON)
            {
                CClientSendMessage.SendGodWeaponOutScene(Client.CurrentScene.ID, 1);
            }
            else if (Client.CurrentScene.PveOne_Type == EPveOneType.WING)
            {
                CClientSendMessage.SendWingOutScene(true);
            }
            else if (Client.CurrentScene.PveOne_Type == EPveOneType.KING_GVE)
            {
                CClientSendMessage.SendKingGVEOutScene(true, DeathMonster);
            }
            else
            {
                CClientSendMessage.SendScenePassed(Client.CurrentScene.ID, Client.CurrentScene.Type, 1,
                                                   (int) m_fUseTime, MaxCombo, iStar, m_lMonsterDeaths, MainObject.OtherMoney, m_iBossId);
            }
        }
        else if ((SceneType == ESceneType.TEAM) && Client.CurrentScene.IsPveMoreServer)
        {
            CClientSendMessage.SendPveEnd(1, iStar, (int) m_fUseTime, DeathMonster);
            CClientSendMessage.SendPveServerEnd(1, Client.CurrentScene.RoomId, MainObject.OtherMoney);
        }
    }

    private void WinOperate()
    {
        // Ends and pauses the scene, then lets each friend play its win action with Win as the
        // finish callback; a friend that is null or has no win component calls Win directly
        // instead, once per such entry.
        m_bEnd = true;
        Pause();
        foreach (ModelGameObject gobj in FriendGamObjs.Values)
        {
            if ((gobj != null) && (gobj.C_Win != null))
            {
                gobj.C_Win.Win(Win);
            }
            else
            {
                Win();
            }
        }
    }

    /// <summary>
    /// Pauses the scene, then plays the named action on every friend that has an action component;
    /// null entries are skipped.
    /// </summary>
    public void AllPlayerAction(string action)
    {
        Pause();
        foreach (ModelGameObject gobj in FriendGamObjs.Values)
        {
            if ((gobj != null) && (gobj.CAction != null))
            {
                gobj.CAction.PlayAction(action, null, null);
            }
        }
    }

    /// <summary>
    /// Ends the wave at once: spawns that were still queued are counted as killed, then the live
    /// enemies are killed with the given attacker data.
    /// </summary>
    public void DeathAllSceneMonster(int deathId, Vector3 attackPosition, long attackSession)
    {
        Pause();
        // Drains the spawn models one by one. When the current model is empty,
        // UpdateCurrSceneModel moves to the next, and the loop stops early once it reports no
        // change, so a shortfall in planned monsters cannot loop forever.
        while (m_iDisplayedMonster < MonsterTotalNum)
        {
            if (m_mSceneMonModel.num <= 0)
            {
                bool bChanged = UpdateCurrSceneModel();
                if (!bChanged)
                {
                    break;
                }
            }
            // Queued "cross" entries are not monsters; their count is zeroed so the next pass
            // moves on without adding kills. Each other queued monster adds one entry to the death
            // statistics and one kill.
            if ((m_mSceneMonModel.type != "cross") && (m_mSceneMonModel.num > 0))
            {
                AddMonsterDeathList(m_mSceneMonModel.GetId());
                m_iDeathMonster = DeathMonster + 1;
                m_iDisplayedMonster++;
                m_mSceneMonModel.num--;
            }
            else
            {
                m_mSceneMonModel.num = 0;
            }
        }
        if ((SceneType == ESceneType.PVE) || (SceneType == ESceneType.TEAM)
            || (SceneType == ESceneType.SOUL_SCENE))
        {
            foreach (ModelGameObject gobj in EnemyGamObjs.Values)
            {
                // Enemies whose data type is 3 are left alive; all others receive the death call
                // with this attacker's id, position and session.
                if (gobj.CUnderAttack.Data.Type != 3)
                {
                    gobj.CUnderAttack.Death(deathId, attackPosition, attackSession);
                }
            }
        }
        // Spawn state is reset and the displayed count is forced to the total, which also fulfils
        // the "all displayed" part of the win tests in ResultCheck.
        m_bSceneBegin = false;
        m_bBushMonster = false;
        m_iReqAddMonster = 0;
        m_iDisplayedMonster = MonsterTotalNum;
    }

    /// <summary>
    /// Tears down the scene's enemies, crosses, traps, bullets, effects and battle panels before a
    /// result screen opens. For enemies, crosses and traps the collection reference is nulled
    /// between the two destroy calls, so later code must not expect those collections to exist.
    /// </summary>
    public void DestoryOpenUIBefore()
    {
        DestoryEnemy();
        m_EnemyGamObjs = null;
        DestoryAllEnemy();
        DestoryCross();
        CrosseList = null;
        DestoryTrap();
        m_TrapGameObjs = null;
        DestoryAllTrap();
        DestoryMEmitterBullets();
        DestoryEmitterBullets();
        DestoryMonsterDeaths();
        DestoryJson();
        DestoryMDeath();
        DestoryMEffect();
        DestoryEffect();
        DestoryMMonster();
        DestoryMPlayer();
        DestoryBufferEffects();
        DestoryCombEffect();
        DestoryUIPlayerPanel();
        DestoryUIDialogPanel();
        DestoryScenePlayEffect();
        attackEffectPrefab = null;
        NamePrefab = null;
        uiExitButton = null;
        DestoryMCross();
        DestoryAttackEffects();
        DestoryGoEffect();
        DestoryDamageEffect();
        DestoryMoneyEffect();
        DestoryFightUI();
        DestoryReadyEffectUI();
        DestoryUIRelive();
        DestorySpeekPanel();
    }

    #endregion

    #region 胜利失败操作 （Win）

    /// <summary>
    /// Shows the win result for the current scene type after closing the relive panel and tearing
    /// down the scene content.
    /// </summary>
    private void Win()
    {
        if (m_UIRelive != null)
        {
            m_UIRelive.DestroyAll();
            m_UIRelive = null;
        }
        DestoryOpenUIBefore();
        // PVE and team wins close any PVP summary and open the normal summary with the win flag
        // and a freshly computed star rating.
        if ((SceneType == ESceneType.PVE) || (SceneType == ESceneType.TEAM))
        {
            DestoryPVPSummaryUI();
            LoadSumeraUI();
            if (SummaryResultUI != null)
            {
                SummaryResultUI.Open(true, (int) m_fUseTime, MaxCombo, DeathMonster, GainStar());
            }
        }
        else if (SceneType == ESceneType.ARENA)
        {
            DestorySummaryResultUI();
            // In the arena each call counts one more player as done; the PVP summary opens only
            // once m_iPvpPlayerCount reaches zero or below. For example a count of 2 needs two
            // calls.
            m_iPvpPlayerCount -= 1;
            if (m_iPvpPlayerCount <= 0)
            {
                mPVPWin = true;
                LoadPVPSumeraUI();
                PVPSummaryUI.PvpOpen(true, m_lShengWang, m_lRongYu, m_LJiFen, m_LXunZhang);
            }
        }
        else if ((SceneType == ESceneType.CONVOY_PROTECT) || (SceneType == ESceneType.SOUL_SCENE))
        {
            DestorySummaryResultUI();
            // Convoy and soul scenes report their own end message, stop the battle, set m_bWinEnd
            // and open the PVP summary.
            if (SceneType == ESceneType.CONVOY_PROTECT)
            {
                // Convoy results go to the convoy-wrest report, or else to one of the world-war
                // or arena reports; the world-war flag picks between the last two.
                if (Client.CSMgr.EnterBattle)
                {
                    CClientSendMessage.SendConvoyWrestEnd(1);
                }
                else if (Client.PvStrideMgr.bPvsBattle)
                {
                    CClientSendMessage.SendWorldWarPvAiEnd(1);
                }
                else
                {
                    CClientSendMessage.SendArenaEnd(1);
                }
                
            }
            else if (SceneType == ESceneType.SOUL_SCENE)
            {
                CClientSendMessage.SendSoulChallengeEnd(1);
            }
            m_bBegin = false;
            m_bWinEnd = true;
            LoadPVPSumeraUI();
            // The soul scene shows the PVP summary by activating its object, while the convoy
            // scene opens it asynchronously.
            if (SceneType == ESceneType.SOUL_SCENE)
            {
                PVPSummaryUI.gameObject.SetActive(true);
            }
            else
            {
                PVPSummaryUI.AsyncOpen(true);
            }
            LogWindow.debug("---pvp aysn win.......open ui...");
        }
    }

    /// <summary>
    /// Rates the run from 1 to 3 stars by maximum combo, time used and scene count. m_fUseTime is
    /// raised to at least 1, which guards the division and also changes the time later sent in
    /// reports.
    /// </summary>
    public int GainStar()
    {
        if (m_fUseTime < 1)
        {
            m_fUseTime = 1;
        }
        // The score is MaxCombo to the power Star_ComboTime, times Star_mStarNum, divided by the
        // time used, times m_Scenecount to the power Star_mSenceNum.
        float star = Mathf.Pow(MaxCombo, CPlayerConfig.Star_ComboTime) * CPlayerConfig.Star_mStarNum/m_fUseTime*
                     Mathf.Pow(m_Scenecount, CPlayerConfig.Star_mSenceNum);

        Debug.Log("the star is " + star);

        // The bounds are strict: a score of 3.5 gives 3 stars, 3.0 or 1.0 give 2, and 0.9 gives 1.
        if (star > 3)
        {
            return 3;
        }
        else if (star < 1)
        {
            return 1;
        }
        else
        {
            return 2;
        }
    }

    #endregion

    #region 加载预设 （GetPrefab  GetEffectPrefab  GetBulletPrefab  ...）

    /// <summary>
    /// Loads a GameObject from Resources by path; a null name returns null, and a missing asset
    /// also yields null from Resources.Load.
    /// </summary>
    public GameObject GetPrefab(string name)
    {
        if (name != null)
        {
            GameObject prefab = (GameObject) Resources.Load(name, typeof (GameObject));
            return prefab;
        }
        return null;
    }

    public GameObject GetEffectPrefab()
    {
        // Lazy cache: the effect prefab is loaded on first use and then reused. A failed load
        // leaves the field null, so the load is tried again on the next call.
        if (m_gEffectPrefab == null)
        {
            m_gEffectPrefab = GetPrefab("Prefab/Effects/Effects");
        }
        return m_gEffectPrefab;
    }

    public GameObject GetBulletPrefab()
    {
        if (m_gBulletPrefab == null)
        {
            m_gBulletPrefab = GetPrefab("Prefab/Bullets/Bullet");
        }
        return m_gBulletPrefab;
    }

    public GameObject GetFairyPrefab()
    {
        // Unlike the other getters, the fairy prefab is not cached and is loaded again on every
        // call.
        return GetPrefab("Prefab/Fairy/Fairy");
    }

    public GameObject GetBufferPrefab()
    {
        if (m_gBufferPrefab == null)
        {
            m_gBufferPrefab = GetPrefab("Prefab/Buffer/Buffer");
        }
        return m_gBufferPrefab;
    }

    public GameObject GetCrossPrefab()
    {
        if (m_gCrossPrefab == null)
        {
            m_gCrossPrefab = GetPrefab("Prefab/Cross/Cross");
        }
        return m_gCrossPrefab;
    }

    public GameObject GetTrapPrefab()
    {
        if (m_gTrapPrefab == null)
        {
            m_gTrapPrefab = GetPrefab("Prefab/Trap/Trap");
        }
        return m_gTrapPrefab;
    }

    #endregion

    #region 增加和删除镜头

    //--------------------------------------------------------------------
    public void RemoveFriend(long id, bool isClear)
    {
        // Hides a friend and, in team scenes, passes the camera on. The entry leaves the
        // dictionary only when isClear is set.
        LogWindow.debug("---RemoveFriend.id = " + id);
        if ((id > 0) && FriendGamObjs.ContainsKey(id))
        {
            ModelGameObject gObj = FriendGamObjs[id];
            if (gObj != null)
            {
                // Valid is cleared first, which keeps RandomGObj further down from choosing this
                // same object as the new camera holder.
                gObj.Valid = false;
                if (gObj.CName != null)
                {
                    gObj.CName.Visible = false;
                }
                // Convoy and soul scenes return here, so neither the camera change nor the removal
                // from FriendGamObjs happens, even with isClear set.
                if ((SceneType == ESceneType.CONVOY_PROTECT )
                    || (SceneType == ESceneType.SOUL_SCENE)) // pvp时候不处理相机
                {
                    return; // 这个时候打开死亡避免的UI了
                }
                if (SceneType == ESceneType.TEAM)
                {
                    bool bCam = false;
                    // The camera moves when the removed friend is the local player, or when the
                    // local player is missing or invalid and this friend holds the camera.
                    if (gObj.SessionId == Client.ClientRole.role_id)
                    {
                        bCam = true;
                    }
                    else
                    {
                        // This indexer assumes the local role is a key in FriendGamObjs; a missing
                        // key would throw rather than give null.
                        ModelGameObject mMain = FriendGamObjs[Client.ClientRole.role_id];
                        if ((mMain == null || (!mMain.Valid && HaveCCamera(gObj))))
                        {
                            bCam = true;
                        }
                    }
                    if (bCam) //--- 删除相机
                    {
                        // The camera goes to the first valid friend; if none is left, AddCCamera
                        // receives null and CamCon ends up null.
                        RemoveCCamera(gObj);
                        AddCCamera(RandomGObj()); //--- 增加一个新的
                    }
                }
                if (isClear)
                {
                    // The key is the object's own SessionId, not the id passed in.
                    FriendGamObjs.Remove(gObj.SessionId);
                }
            }
        }
    }

    //--------------------------------------------------------------------
    public void RemoveUIPlayerInfo(long id)
    {
        // The left panel is tried first and the right panel only when the left one did not hide an
        // entry.
        if (!RemoveUIPlayerInfo(id, UILPlayerPanel))
        {
            RemoveUIPlayerInfo(id, UIRPlayerPanel);
        }
    }

    //--------------------------------------------------------------------
    public bool RemoveUIPlayerInfo(long id, UIPlayerPanel playerPanel)
    {
        // Hides the player's entry in this panel and returns true only for team or arena scenes
        // with a matching entry; otherwise nothing changes and the result is false.
        if (playerPanel != null)
        {
            if ((SceneType == ESceneType.TEAM) || (SceneType == ESceneType.ARENA))
            {
                UIPlayerInfo playerInfo = playerPanel.GetPlayerInfo(id);
                if (playerInfo != null)
                {
                    playerInfo.Visible = false;
                    return true;
                }
            }
        }
        return false;
    }

    //--------------------------------------------------------------------
    public ModelGameObject GetHaveCCameraObj()
    {
        // Returns the first valid teammate other than the local role that holds a CameraControl,
        // or null; ReliveMsg uses it to take the camera back.
        foreach (ModelGameObject gobj in FriendGamObjs.Values)
        {
            if ((gobj != null) && gobj.Valid && (gobj.SessionId != Client.ClientRole.role_id) && HaveCCamera(gobj))
            {
                return gobj;
            }
        }
        return null;
    }

    //--------------------------------------------------------------------
    public bool HaveCCamera(ModelGameObject obj)
    {
        // A null object returns false; otherwise the result is whether its GameObject carries a
        // CameraControl component.
        if (obj != null)
        {
            CameraControl camObj = obj.GObject.GetComponent<CameraControl>();
            if (camObj != null)
            {
                return true;
            }
        }
        return false;
    }

    //--------------------------------------------------------------------
    public void RemoveCCamera(ModelGameObject mr)
    {
        if (mr != null)
        {
            CameraControl camObj = mr.GObject.GetComponent<CameraControl>();
            if (camObj != null)
            {
                // Destroys only the camera component, not the game object; Unity carries out
                // Destroy at the end of the frame.
                Destroy(camObj);
            }
        }
    }

    //--------------------------------------------------------------------
    public ModelGameObject RandomGObj()
    {
        // Despite the name, this returns the first valid friend in dictionary enumeration order,
        // or null when none is valid.
        foreach (ModelGameObject gobj in FriendGamObjs.Values)
        {
            if ((gobj != null) && gobj.Valid)
            {
                return gobj;
            }
        }
        return null;
    }

    //--------------------------------------------------------------------
    public void AddReliveCam(ModelGameObject mr)
    {
        // Attaches a camera to the revived object only when no camera controller is recorded yet.
        if (CamCon == null)
        {
            AddCCamera(mr);
        }
    }

    //--------------------------------------------------------------------
    public CameraControl AddCCamera(ModelGameObject mr)
    {
        // CamCon is cleared first, so a null argument leaves no recorded camera and returns null.
        CamCon = null;
        if (mr != null)
        {
            CameraControl camObj = mr.GObject.GetComponent<CameraControl>();
            if (camObj == null)
            {
                // A newly added controller is switched on with Working; an existing one is reused
                // with its Working state left as it is.
                camObj = mr.GObject.AddComponent<CameraControl>();
                camObj.Working = true;
            }
            CamCon = camObj;
        }
        return CamCon;
    }

    #endregion

    #region 怪物杀死统计

    //--------------------------------------------------------------------
    private void AddMonsterDeathList(int modelId)
    {
        // With no statistics list nothing is recorded. Otherwise each model id keeps one entry:
        // killing model 7 twice gives one entry with count 2.
        if (m_lMonsterDeaths == null)
        {
            return;
        }
        foreach (PBMonsterCount monsterCount in m_lMonsterDeaths)
        {
            if ((monsterCount != null) && (monsterCount.monster_id == modelId))
            {
                monsterCount.count += 1;
                return;
            }
        }
        PBMonsterCount mc = new PBMonsterCount();
        mc.count = 1;
        mc.monster_id = modelId;
        m_lMonsterDeaths.Add(mc);
    }

    #endregion

    #region 播放go 和波次设置（PlayGoAndSetSceneOrder）

    public void PlayGoAndSetSceneOrder(int sceneOrder)
    {
        // Moves to the given wave order, then resets spawn flags and plays the Go effect;
        // m_lGoBeginTime records when the effect started.
        if (CurrOrder != sceneOrder)
        {
            m_iCurrOrder = sceneOrder;
        }
        SetRightRange(CurrOrder);
        m_bSceneBegin = false;
        m_bBushMonster = false;
        GoEffect.Play();
        m_lGoBeginTime = Time.time;
        // The main role is given a target 2000 units further along x from where it stands, so it
        // heads forward into the next wave.
        Vector3 initPosition = MainObject.GObject.transform.position;
        initPosition.x += 2000;
        RoleMovePosition(MainObject, initPosition);
    }

    #endregion

    #region 对话操作 （DialogEnd   ）

    //对话播放操作完成
    public void DialogEnd()
    {
        // The order is captured before it may be advanced, so the cross loop below acts on the
        // crosses of the order the dialog belonged to.
        int iCurrOrder = CurrOrder;
        PauseStart();
        // Dialog type 2 moves on to the next order, with an end cross taking precedence; when
        // EndAddCross returns true the cross loop below is also skipped.
        if (m_iDialogType == 2) //end后播下面的动画
        {
            m_iCurrOrder = CurrOrder + 1;

            if (EndAddCross(CurrAttackOrder))
            {
                return;
            }

            // The Go effect for the next wave plays only in PVE and only while attack orders
            // remain.
            if ((CurrAttackOrder < TotalOrder) && (SceneType == ESceneType.PVE))
            {
                SetRightRange(CurrOrder);
                GoEffect.Play();
                m_lGoBeginTime = Time.time;
            }
        }
        else if ((m_iSceneId == 1000) && (CurrAttackOrder == 1)) //神装显示
        {
            DisplayOperateUI();
        }
        // Visible crosses of type 1 that belong to the captured order are told to finish. This
        // loop expects CrosseList to be non-null.
        for (int i = 0, iMax = CrosseList.Count; i < iMax; i++)
        {
            CrossControl cc = CrosseList[i];
            if (cc != null && cc.Visible && (cc.SceneOrderId == iCurrOrder) && (cc.Data.CrossType == 1))
                cc.EndOperate();
        }
    }

    //--------------------------------------------------------------------
    public int GetCurrOrder()
    {
        return CurrOrder;
    }

    /// <summary>
    /// Returns true when any element equals the value with ordinal string equality; a null array
    /// gives false.
    /// </summary>
    public bool ContainsStr(string[] strs, string value)
    {
        if (strs != null)
        {
            foreach (string attackType in strs)
            {
                if (attackType == value)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //--------------------------------------------------------------------
    public bool HasTheQuest(int taskId)
    {
        // Delegates to the quest manager to check whether the player currently has the quest.
        if (Client.QuestMgr.ContainsQuest(taskId))
        {
            return true;
        }
        return false;
    }

    public bool HadPassTheScene(int sceneId)
    {
        // Asks the battle manager whether the scene id is in the passed-scene list; AddCross uses
        // this to skip type 1 crosses.
        return Client.BattleMgr.ContainsPassedScene(sceneId);
    }

    //--------------------------------------------------------------------
    private void InitUIDialog(int dialogID)
    {
        // Builds the dialog panel under the UI camera from Prefab/Scene plus DialogPrefabName, and
        // points it back at this scene.
        GameObject prefab = (GameObject)(Resources.Load("Prefab/Scene/" + DialogPrefabName, typeof(GameObject)));
        GameObject gobj = NGUITools.AddChild(mUICamera.gameObject, prefab);
        UIDialogPanel udp = gobj.GetComponent<UIDialogPanel>();
        udp.CScene = this;
        // Anchors and auto-size components in the new panel, inactive ones included, are pointed
        // at this scene's UI camera and root, so the layout follows this scene's camera.
        UIAnchor[] anchor = gobj.GetComponentsInChildren<UIAnchor>(true);
        if (anchor.Length > 0)
        {
            for (int i = 0; i < anchor.Length; i++)
            {
                anchor[i].uiCamera = mUICamera;
            }
        }
        AutoSize[] icAuto = gobj.GetComponentsInChildren<AutoSize>(true);
        if (icAuto.Length > 0)
        {
            for (int i = 0; i < icAuto.Length; i++)
            {
                icAuto[i].cam = mUICamera;
                icAuto[i].root = RootTrans;
            }
        }
        // The dialog content is shown only after the camera and root have been assigned.
        udp.DisplayDialog(dialogID);
    }

    //-------------------------------------------------------------------------
    private bool ShowChatDialog(int id, int type, CrossControl ccross)
    {
        // Dialogs run only in PVE scenes with a positive id while the player holds quest
        // m_iTaskId.
        if ((id > 0) && (SceneType == ESceneType.PVE) && HasTheQuest(m_iTaskId))
        {
            // The scene is stopped and the dialog type stored before the lookup; both stay set
            // even when no dialog is found and false is returned.
            m_bBegin = false;
            m_iDialogType = type;
            JSONObject jd = GetDialogObj(id);
            if (jd != null)
            {
                // Each entry holds a separate dialog per occupation; for occupation 2 the key is
                // "dialog_2". A missing key or a value of 0 or below means no dialog.
                string dialogID = "dialog_" + Client.ClientRole.occupation.ToString();
                if (jd.ContainsKey(dialogID))
                {
                    int iDialogId = Convert.ToInt32(jd[dialogID].ToString());
                    if (iDialogId > 0)
                    {
                        if (uiExitButton != null)
                        {
                            uiExitButton.SetActive(false);
                        }
                        InitUIDialog(iDialogId);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    #endregion

    #region 获取相关（复活 信息 表数据，等）


    //===============死亡调统一pve操作过来================
    public void UIRelive(UIRelive.OperateDHandler handler, bool auto)
    {
        // The handler is stored on every call, even when a panel already exists or none can be
        // built.
        m_ReliveHandler = handler;
        // A second panel is not created while one is open, and nothing is shown without a
        // CenterObj to parent it to.
        if ((m_UIRelive == null) && (CenterObj != null))
        {
            GameObject prefab = GetPrefab("Prefab/Scene/Relive");
            if (prefab != null)
            {
                Transform it = prefab.transform;
                GameObject gobj = (GameObject) GameObject.Instantiate(prefab, it.position, it.rotation);
                if (gobj != null)
                {
                    // The prefab's own position, rotation and scale are reused as local values
                    // under CenterObj, so the panel keeps the layout authored in the prefab.
                    gobj.transform.parent = CenterObj.transform;
                    gobj.transform.localPosition = it.position;
                    gobj.transform.localRotation = it.rotation;
                    gobj.transform.localScale = it.localScale;
                    m_UIRelive = gobj.GetComponent<UIRelive>();
                    // The panel receives the coin cost, the relive counts, the time limit and the
                    // cost from GetReliveAward; its button result goes to UIReliveHandler.
                    m_UIRelive.Display(CPlayerConfig.ReLiveCoin, CurrReLiveCount, TotalReLiveCount,
                                       CPlayerConfig.ReliveUITime, GetReliveAward(), UIReliveHandler, auto);
                    if ((SceneType == ESceneType.PVE) && (Client.CurrentScene.PveOne_Type == EPveOneType.KING_GVE))
                    {
                        m_UIRelive.SetSceneData(CenterObj,(int)m_fUseTime, MaxCombo, DeathMonster);
                    }
                    // The main role's controls are hidden while the panel is open.
                    DisplayMainRoleOperate(false);
                }
            }
        }
    }

    //--------------------------------------------------------------------
    public void DisplayMainRoleOperate(bool display)
    {
        if (MainObject != null)
        {
            // Sets whether the player's controls are displayed and in either case leaves the
            // PlayerControl component enabled.
            PlayerControl pc = MainObject.GObject.GetComponent<PlayerControl>();
            if (pc != null)
            {
                pc.DisplayOperate = display;
                pc.enabled = true;
            }
        }
    }

    //--------------------------------------------------------------------
    public void MainRoleWating()
    {
        if (MainObject != null)
        {
            // Leaves the controls displayed but disables the player control and sets its waiting
            // state; ReliveMsg uses this in team scenes when Statue is 1.
            PlayerControl pc = MainObject.GObject.GetComponent<PlayerControl>();
            if (pc != null)
            {
                pc.DisplayOperate = true;
                pc.enabled = false;
                pc.Waiting = true;
            }
        }
    }

    //-----复活费用
    public int GetReliveAward()
    {
        // The cost rises with relives already used: 0 gives 150, 1 gives 200 and 2 or more give
        // 300. A negative count also gives 150.
        if (CurrReLiveCount <= 0)
        {
            return 150;
        }
        else if (CurrReLiveCount <= 1)
        {
            return 200;
        }
        else
        {
            return 300;
        }
    }

    //--------------------------------------------------------------------
    public void UIReliveHandler(int type) //带UI的回调
    {
        // A result of 1 only sends the relive request with the scene id; this handler does not
        // restore the player itself.
        if (type == 1) //--------------------点击复活
        {
            CClientSendMessage.SendSceneRelive(m_iSceneId);
        }
        else
        {
            // Any other result is a give-up. It runs only when a handler was stored, and the panel
            // is destroyed but m_UIRelive is not cleared.
            if (m_ReliveHandler != null) //-----------------放弃
            {
                if (m_UIRelive != null)
                {
                    m_UIRelive.DestroyAll();
                }
                m_ReliveHandler(type);
                if (SceneType == ESceneType.PVE)
                {
                    BackMusic.Instance.Play(m_FailAudioClipName, false, 54f);
                    // A scene entered from an activity sends the activity quit message; only
                    // otherwise is the message chosen by PVE sub-mode.
                    if (Client.Instance.CurrentState == EClientState.E_CS_Activity) //活动过来的处理
                    {
                        SwitchPlayerOperator(false);
                        CClientSendMessage.SendActivityQuitScene(Client.CurrentScene.ID, 0);
                    }
                    else if (Client.CurrentScene.PveOne_Type == EPveOneType.GOD_WEAPON)
                    {
                        CClientSendMessage.SendGodWeaponOutScene(Client.CurrentScene.ID, 0);
                    }
                    else if (Client.CurrentScene.PveOne_Type == EPveOneType.WING)
                    {
                        CClientSendMessage.SendWingOutScene(false);
                    }
                    else if (Client.CurrentScene.PveOne_Type == EPveOneType.KING_GVE)
                    {
                        CClientSendMessage.SendKingGVEOutScene(false, DeathMonster);
                    }
                    else
                    {
                        int iStar = GainStar();
                        if (m_iSceneId == 1000)
                        {
                            // Scene id 1000 reports the passed flag 1 even after giving up, the
                            // same as the timeout path in ResultCheck.
                            CClientSendMessage.SendScenePassed(Client.CurrentScene.ID, Client.CurrentScene.Type, 1,
                                                               (int) m_fUseTime, MaxCombo, iStar, m_lMonsterDeaths, 0,
                                                               m_iBossId);
                        }
                        else
                        {
                            CClientSendMessage.SendScenePassed(Client.CurrentScene.ID, Client.CurrentScene.Type, 0,
                                                               (int) m_fUseTime, MaxCombo, iStar, m_lMonsterDeaths,
                                                               0,
                                                               m_iBossId);
                        }
                    }
                    if (uiExitButton != null)
                    {
                        uiExitButton.SetActive(false);
                    }

                    Client.GuideMgr.OnPVEFailed();

                    // After the report the client leaves the scene by sub-mode: god weapon and
                    // king GVE load their own levels, wing asks for its data again, and the rest
                    // return to the hall.
                    if (Client.CurrentScene.PveOne_Type == EPveOneType.GOD_WEAPON)
                    {
                        Client.Instance.AsyncLoadLevel("GodWeapon", EClientState.E_CS_GodWeapon);
                        Client.Instance.IsOpenGwBattleMap = true;
                    }
                    else if (Client.CurrentScene.PveOne_Type == EPveOneType.WING)
                    {
                        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WING_GET_DATA);
                    }
                    else if (Client.CurrentScene.PveOne_Type == EPveOneType.KING_GVE)
                    {
                        Client.Instance.AsyncLoadLevel("GvGScene", EClientState.E_CS_GVGScene);
                        Client.GVGMgr.isOpenIsland = false;
                    }
                    else
                    {
                        Client.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
                    }
                }
                // Every scene type ends and pauses here; the report and level change above are for
                // PVE only.
                m_bEnd = true;
                Pause();
                print("失败");
            }
        }
    }

    // 小复活
    public void UIReliveSmallHandler(int type) //带UI的回调  
    {
        // The small panel only sends the relive request; any other result does nothing here.
        if (type == 1) //--------------------点击复活
        {
            CClientSendMessage.SendSceneRelive(m_iSceneId);
        }
    }

    //--------------------------------------------------------------------
    public void ReliveMsg(int reliveCount)
    {
        // Applies a relive: stores the new relive count, gives the controls back, closes the full
        // panel and finally calls the stored handler with 1.
        IsSendDeadMsg = false; // pvp 才能发
        m_iCurrReLiveCount = reliveCount;
        DisplayMainRoleOperate(true);
        if (m_UIRelive != null)
        {
            m_UIRelive.DestroyAll();
            m_UIRelive = null;
        }
        if (SceneType == ESceneType.TEAM) //---复活处理镜头
        {
            // In team scenes the main role takes the camera back from the teammate holding it and
            // is placed at that teammate's position before it resumes work.
            ModelGameObject m = GetHaveCCameraObj();
            RemoveCCamera(m);
            if (MainObject != null)
            {
                if (m != null)
                {
                    MainObject.GObject.transform.position = m.GObject.transform.position;
                    MainObject.Working = true;
                    if (MainObject.CName != null)
                    {
                        MainObject.CName.Visible = true;
                    }
                }
                AddCCamera(MainObject);
            }

            // Statue 1 leaves the revived role waiting with its controls disabled; any other value
            // resets Statue to -1 and hides the scene message.
            if (Statue == 1)//-----pvp观看 复活死亡显示状态
            {
                MainRoleWating();
            }
            else
            {
                Statue = -1;
                if (UISceneMessage != null)
                {
                    UISceneMessage.Visible = false;
                }
            }
        }
        if (m_ReliveHandler != null) //---复活
        {
            m_ReliveHandler(1);
        }
        // m_bSetMainAi is set after the handler has run.
        m_bSetMainAi = true;
    }

    //-------------------小UI显示-------------
    public void UIReliveSmall(UIRelive.OperateDHandler handler, bool auto)
    {
        // Nothing is shown once the relives used equal the total; the test is for equality only.
        if (CurrReLiveCount == TotalReLiveCount)
        {
            return;
        }
        m_ReliveHandler = handler;
        // The m_UIRelive check stops the small panel from being created while the full panel
        // exists; the small panel is kept in uiSmallRelive.
        if (m_UIRelive == null)
        {
            // The small panel is parented to the scene object named LeftInfo and is not created
            // when that object cannot be found.
            GameObject uiLeftInfo = GameObject.Find("LeftInfo");
            if (uiLeftInfo != null)
            {
                GameObject prefab = GetPrefab("Prefab/Scene/ReliveSmall");
                if (prefab != null)
                {
                    Transform it = prefab.transform;
                    GameObject gobj = (GameObject) GameObject.Instantiate(prefab, it.position, it.rotation);
                    if (gobj != null)
                    {
                        gobj.transform.parent = uiLeftInfo.transform;
                        gobj.transform.localPosition = it.position;
                        gobj.transform.localRotation = it.rotation;
                        gobj.transform.localScale = it.localScale;
                        uiSmallRelive = gobj.GetComponent<UISmallRelive>();
                        uiSmallRelive.Display(TotalReLiveCount, CurrReLiveCount, UIReliveSmallHandler, auto);
                        DisplayMainRoleOperate(false);
                        // Soul scenes and team scenes move the panel to fixed local x and y values
                        // and keep the prefab's z. A soul scene also stops the battle while the
                        // panel is shown.
                        if (SceneType == ESceneType.SOUL_SCENE)
                        {
                            float xPos = 137f;
                            float yPos = -142f;
                            float zPos = gobj.transform.localPosition.z;
                            gobj.transform.localPosition = new Vector3(xPos, yPos, zPos);
                            m_bBegin = false;
                        }
                        else if (SceneType == ESceneType.TEAM)
                        {
                            float xPos = 434f;
                            float yPos = -17f;
                            float zPos = gobj.transform.localPosition.z;
                            gobj.transform.localPosition = new Vector3(xPos, yPos, zPos);
                        }
                    }
                }
            }
        }
    }

    //--------------------------------------------------------------------
    public JSONObject GetDialogObj(int id)
    {
        // Linear search of m_jDialogs for the first entry whose "id" equals the given id; a
        // non-positive id or a missing list gives null.
        if ((id > 0) && (m_jDialogs != null))
        {
            for (int i = 0, max = m_jDialogs.Count; i < max; i++)
            {
                JSONObject jd = m_jDialogs[i] as JSONObject;
                if ((jd != null) && jd.ContainsKey("id") && (Convert.ToInt32(jd["id"]) == id))
                {
                    return jd;
                }
            }
        }
        return null;
    }

    #endregion

    #region 穿越石

    //-------------------------生成自增id------------
    private long GetCrossSession(bool bLocal, bool bLoad)
    {
        // Returns 0 when bLoad is set; otherwise advances the local or the shared counter on the
        // Client singleton and returns the next id.
        long session = 0L;
        // Shared ids occupy one block of MAX_CROSSID values per room. For example, with a room
        // index of 2 and a block size of 1000 they run from 3000 up to 3999, and local ids use the
        // block below 1000.
        long low = (Singleton<Client>.Instance.PveRoomIndex + 1) * MAX_CROSSID;
        long high = (Singleton<Client>.Instance.PveRoomIndex + 2) * MAX_CROSSID;
        if (bLocal)
        {
            low = 0;
            high = MAX_CROSSID;
        }
        if (!bLoad)
        {
            if (bLocal)
            {
                Singleton<Client>.Instance.PveLocalSessionID = Singleton<Client>.Instance.PveLocalSessionID + 1;
                session = Singleton<Client>.Instance.PveLocalSessionID;
            }
            else
            {
                Singleton<Client>.Instance.PveSessionID = Singleton<Client>.Instance.PveSessionID + 1;
                session = low + Singleton<Client>.Instance.PveSessionID;
            }
            // An id that reaches the top of its block is replaced by the bottom of the block.
            if (session >= high)
            {
                session = low;
            }
        }
        return session;
    }

    public CrossControl AddCross(int id, bool bLocal = false, bool bLoad = false)
    {
        if (id > 0)
        {
            ModelCross mc = GetMCross(id);
            // A cross of type 1 is not created again once the current scene has been passed.
            if ((mc.CrossType == 1) && HadPassTheScene(m_iCurrScene))
            {
                return null;
            }
            if (!bLoad)
            {
                // Unless loading, a hidden cross from the pool is reused first. IsSendMsg is set
                // only when the pooled cross had no session id yet, and only then is a new id
                // assigned.
                foreach (CrossControl cc in CrosseList)
                {
                    if ((cc != null) && !cc.Visible)
                    {
                        cc.Init(id);
                        if (cc.SessionId <= 0)
                        {
                            if (SceneType == ESceneType.TEAM)
                            {
                                cc.IsSendMsg = true;
                            }
                            else
                            {
                                cc.IsSendMsg = false;
                            }
                        }
                        cc.SessionId = GetCrossSession(bLocal, bLoad);
                        return cc;
                    }
                }
            }
            // When no hidden cross is free, or when loading, a new one is built from the cached
            // prefab and added to CrosseList; team scenes mark it to send messages.
            GameObject prefab = GetCrossPrefab();
            Transform tran = prefab.transform;
            GameObject gobj = (GameObject) GameObject.Instantiate(prefab, tran.position, tran.rotation);
            if (gobj != null)
            {
                CrossControl cc = gobj.GetComponent<CrossControl>();
                cc.Init(id);
                cc.SessionId = GetCrossSession(bLocal, bLoad);
                CrosseList.Add(cc);
                if (SceneType == ESceneType.TEAM)
                {
                    cc.IsSendMsg = true;
                }
                else
                {
                    cc.IsSendMsg = false;
                }
                return cc;
            }
        }
        return null;
    }

    //----------
    public void ClearOrderCross(int orderId)
    {
        // Hides the visible crosses of a positive order, which lets AddCross reuse them later; an
        // order of 0 or below does nothing.
        if (orderId > 0)
        {
            foreach (CrossControl cc in CrosseList)
            {
                if ((cc != null) && cc.Visible && (cc.SceneOrderId == orderId))
                {
                    cc.Visible = false;
                }
            }
        }
    }

    #endregion
}
