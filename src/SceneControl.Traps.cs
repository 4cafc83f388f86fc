/*
 * Activates trap objects from GetTrapObj for numbered scene segments, gives each a session id,
 * positions it and registers it in TrapGameObjs under that session. AddBeforTrap handles locally
 * configured traps and, in scene type 1 multi-server PvE, reports every segment except the first
 * through SendPveBeforeInit. AddBeforTrapMsg applies such a report on the receiving side, turning
 * MainAi off and moving the local session counters past the received session. ClearOrderTrap
 * unregisters one segment's traps, while DestoryTrap and DestoryAllTrap destroy whole collections.
 * DestoryWing removes wings from friend and enemy objects after a delay, and SetBulletSession
 * gives each player its own bullet session range.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class SceneControl : MonoBehaviour
{
    public delegate void EnableCallback(GameObject gobj);
    public delegate void NextScene();

    #region 清除所有关卡中的翅膀

    //2秒后清除翅膀
    IEnumerator<object> DestoryWing()
    {
        // The dictionaries are read only after the two-second wait, so objects added or removed
        // during the wait are reflected.
        yield return new WaitForSeconds(2.0f);

        if (FriendGamObjs != null)
        {
            foreach (ModelGameObject gamobj in FriendGamObjs.Values)
            {
                if (gamobj != null && gamobj.CWing)
                {
                    // The callback receives two bundle names; both are released only after the
                    // object's wing has been destroyed.
                    gamobj.CWing.PlayWingAway((str0, str1) =>
                    {
                        gamobj.DestroyPlayerWing();
                        Client.Instance.BundleManager.DestroyBundle(str0, false, false);
                        Client.Instance.BundleManager.DestroyBundle(str1, false, false);
                    });
                }
            }
        }

        if (m_EnemyGamObjs != null)
        {
            foreach (ModelGameObject gamobj in m_EnemyGamObjs.Values)
            {
                if (gamobj != null && gamobj.CWing)
                {
                    gamobj.CWing.PlayWingAway((str0, str1) =>
                    {
                        gamobj.DestroyPlayerWing();
                        Client.Instance.BundleManager.DestroyBundle(str0, false, false);
                        Client.Instance.BundleManager.DestroyBundle(str1, false, false);
                    });
                }
            }
        }
    }

    #endregion

    #region AddActiveTrap

    public bool AddBeforTrap(int orderId, ModelSceneMonster sceneMonster, float cellWidth, float cellHeight)
    {
        // Only traps with location 5 are handled here; a null monster or any other type or
        // location returns false with no side effects.
        if (sceneMonster != null
            && sceneMonster.type == "trap"
            && sceneMonster.location == 5)
        {
            int id = sceneMonster.GetId();
            ModelGameObject modelgame = GetTrapObj(id);

            if (modelgame != null)
            {
                modelgame.Valid = true;
                // Post-increment gives the object the current counter and then advances it, e.g.
                // counter 7 yields session 7 and leaves the counter at 8.
                modelgame.SessionId = m_lCurrTrapSession++;
                modelgame.SetTarget(1);
                modelgame.CUnderAttack.InitLife();

                // Scene type 0 turns message sending off; every other scene type turns it on.
                if (SceneType == 0)
                {
                    modelgame.SetSendMsg(false);
                }
                else
                {
                    modelgame.SetSendMsg(true);
                }

                TrapControl trap = modelgame.GObject.GetComponent<TrapControl>();
                if (trap != null && SceneType == 1)
                {
                    // In scene type 1, MainAi is true only for multi-server PvE; in other scene
                    // types MainAi is left as it was.
                    trap.MainAi = Client.CurrentScene.IsPveMoreServer ? true : false;
                }

                // Range checking is on only when Is_Out is 0.
                modelgame.CMove.CheckRange = modelgame.CMove.Data.Is_Out == 0;
                modelgame.SceneOrderId = orderId;

                // Each segment is offset by one scene length, e.g. left 0, length 20 and orderId 3
                // give an x origin of 40.
                trap.InitPos(-1,
                    m_RangeInitLeft + m_iSceneLength * (orderId - 1),
                    (float)m_Range.bottom,
                    cellWidth,
                    cellHeight,
                    sceneMonster.row_count,
                    sceneMonster.column_count,
                    modelgame.CAttack.Data.Zoom);

                // If the session is already registered, the existing entry is kept and this object
                // is not added, yet the method still returns true.
                if (!TrapGameObjs.ContainsKey(modelgame.SessionId))
                {
                    TrapGameObjs.Add(modelgame.SessionId, modelgame);
                }

                // The first segment is never reported; the message carries type 3, the position,
                // the integer x of the current direction and the zoom.
                if (SceneType == 1 && Client.CurrentScene.IsPveMoreServer && orderId != 1)
                {
                    CClientSendMessage.SendPveBeforeInit(3,
                        id,
                        modelgame.SessionId,
                        orderId,
                        modelgame.GObject.transform.position,
                        sceneMonster.out_scene,
                        (int)modelgame.CAction.CurrDir().x,
                        modelgame.CMove.Data.Zoom);
                }

                return true;
            }
        }

        return false;
    }

    public bool AddBeforTrapMsg(int id, int orderId, long session, Vector3 position, int outType, int dir, float zoom)
    {
        // The id, orderId and session must all be positive; otherwise nothing changes and the
        // result is false.
        if (id > 0 && orderId > 0 && session > 0)
        {
            ModelGameObject modelgame = GetTrapObj(id);

            if (modelgame != null)
            {
                modelgame.Valid = true;
                modelgame.SessionId = session;
                // Keeps the local monster and trap session counters past the session received from the sync
                // message, so later local sessions do not reuse it.
                m_lCurrMonsterSession = session + 1;
                m_lCurrTrapSession = session + 1;
                modelgame.SetTarget(1);
                modelgame.CUnderAttack.InitLife();

                if (SceneType == 0)
                {
                    modelgame.SetSendMsg(false);
                }
                else
                {
                    modelgame.SetSendMsg(true);
                }

                TrapControl trap = modelgame.GObject.GetComponent<TrapControl>();

                // The receiving side never drives the trap's AI.
                if (trap != null)
                {
                    trap.MainAi = false;
                }

                modelgame.CMove.CheckRange = modelgame.CMove.Data.Is_Out == 0;
                modelgame.SceneOrderId = orderId;

                // Unlike AddBeforTrap, an entry already under this session is destroyed and
                // replaced.
                if (TrapGameObjs.ContainsKey(modelgame.SessionId))
                {
                    TrapGameObjs[modelgame.SessionId].DestroyAll();
                    TrapGameObjs[modelgame.SessionId] = modelgame;
                }
                else
                {
                    TrapGameObjs.Add(modelgame.SessionId, modelgame);
                }

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 设置关卡中处于开始状态(在初始范围内或无初始范围)的障碍物至初始化状态
    /// </summary>
    public void LoadTrap(JSONObject jMonster)
    {
        // Convert.ToInt32 throws a FormatException if the id text is not numeric; an id of zero or
        // less creates nothing.
        int id = System.Convert.ToInt32(jMonster["id"].ToString());

        if (id > 0)
        {
            CreateTrap(id);
        }
    }

    public void ClearOrderTrap(int orderId)
    {
        if (orderId > 0)
        {
            // Keys are collected first and removed after the loop, because removing from a
            // Dictionary while enumerating its Values throws. Matching traps are marked invalid
            // and unregistered here, not destroyed.
            List<long> hashkeys = new List<long>();

            foreach (ModelGameObject gameobj in TrapGameObjs.Values)
            {
                if (gameobj != null
                    && gameobj.Valid
                    && gameobj.SceneOrderId == orderId)
                {
                    gameobj.Valid = false;

                    if (TrapGameObjs.ContainsKey(gameobj.SessionId))
                    {
                        hashkeys.Add(gameobj.SessionId);
                    }
                }
            }

            foreach (long session in hashkeys)
            {
                TrapGameObjs.Remove(session);
            }
        }
    }

    public void DestoryTrap()
    {
        if (TrapGameObjs == null) return;

        // Only TrapGameObjs is emptied; m_dTrapAllGamObjs is left untouched.
        foreach (long hashkey in TrapGameObjs.Keys)
        {
            TrapGameObjs[hashkey].DestroyAll();
        }

        TrapGameObjs.Clear();
    }

    public void DestoryAllTrap()
    {
        if (m_dTrapAllGamObjs == null) return;

        foreach (int trapid in m_dTrapAllGamObjs.Keys)
        {
            if (m_dTrapAllGamObjs[trapid] != null)
            {
                for (int i = 0; i < m_dTrapAllGamObjs[trapid].Count; i++)
                {
                    if (m_dTrapAllGamObjs[trapid][i] != null)
                    {
                        m_dTrapAllGamObjs[trapid][i].DestroyAll();
                        // Each slot is nulled and its list cleared, and the dictionary is then set
                        // to null, so later calls return early until it is reassigned.
                        m_dTrapAllGamObjs[trapid][i] = null;
                    }
                }

                m_dTrapAllGamObjs[trapid].Clear();
            }
        }

        m_dTrapAllGamObjs.Clear();
        m_dTrapAllGamObjs = null;
    }

    #endregion

    #region TrapGameObjs

    public void SetBulletSession()
    {
        CurBulletSessionID = BASE_BULLET_SESSIONID;

        if (SceneType == 1 || SceneType == 2)
        {
            for (int i = 0; i < Client.PlayerList.Count; i++)
            {
                net_protocol.PlayerAttr player = Client.PlayerList[i];
                if (player != null && player.role_id == Client.ClientRole.role_id)
                {
                    // The player at index i gets (i + 1) times the base, e.g. index 2 with a base
                    // of 1000 gives 3000; if no player matches, the base is kept.
                    CurBulletSessionID = (i + 1) * BASE_BULLET_SESSIONID;
                    break;
                }
            }
        }
    }

    #endregion
}
