/*
 * Runs one interactive scene object (a monster, money, blood pack or ChuanSong portal) through a
 * status number: Enter sets 1, Update moves it to 2 once the action control reports CurrStatus 1,
 * OutNext sets 3, ClearOperate sets 4 to walk off screen, and the Visible setter resets it to 0.
 * While the status is 2, Update tests the local player's object for overlap and applies money,
 * life or the scene transfer. EndOperate and the Msg variants end the object locally or on server
 * request. Follow-up spawns come from up to three weighted table entries, drawn by cumulative
 * probability.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CrossControl : ControlActionBase
{
    /// <summary>
    /// Invoked once from Update with the stored m_iParams1, m_iParams2 and this cross when the
    /// entry animation finishes; Update ignores the returned bool.
    /// </summary>
    public delegate bool DHandler(int id, int type, CrossControl ccross);

    private ModelCross m_CrossData;
    private MoveControl m_Cmove;
    public  InitControl CInit;
	EasyMotion2D.Camera2D m_Camera2D;
    private DHandler m_dEnterHandler;

    /// <summary>
    /// 0 hidden or idle, 1 entering, 2 active and collidable, 3 a follow-up was spawned, 4 leaving
    /// horizontally until off screen.
    /// </summary>
    private int m_iStatus;

    private readonly string m_sNext = "attack";
    private readonly string m_sDead = "dead";
    /// <summary>
    /// Movement speed handed to CInit.MoveEnter by the off-screen Enter overload.
    /// </summary>
    private readonly float m_fSpeed = 300;

    private List<ModelOutNext> m_lOutNexts = new List<ModelOutNext>();
    /// <summary>
    /// Denominator for the weighted draw: the sum of all probabilities, raised to at least 10000 by
    /// ProbabilityListSort.
    /// </summary>
    private int m_iFenMu;
    private int m_iParams1;
    private int m_iParams2;

    private float m_fBeginTime;
    /// <summary>
    /// Grace period in seconds after reaching status 2 before collisions count, so a pickup is not
    /// taken on the frame it appears.
    /// </summary>
    private readonly float m_fValidBeginTime = 0.2f;
    private float m_fAwakeTime;
    /// <summary>
    /// Seconds after enabling after which a ChuanSong portal in a PVE scene triggers EndChuanSong
    /// by itself.
    /// </summary>
    private readonly float m_fValidAwakeTime = 25f;

    /// <summary>
    /// Maximum seconds a ChuanSong cross stays in its entry state; other types use this minus 4, so
    /// 1 second.
    /// </summary>
    private readonly float m_fInitTime = 5f;
    public int Dir = -1;
    public int Count;
    public int OutType;
    public int SceneOrderId;
    public bool Checked = false;
    public int mNextScene;  //传送下个场景 
    private void Awake()
    {
        Start();
        m_Cmove = GetComponent<MoveControl>();
        CInit = GetComponent<InitControl>();
		m_Camera2D = SceneControl.mSelf.m_Camera2D;
    }

    private void OnEnable()
    {
        // Start of the timeouts measured in Update; it resets on every reactivation of the
        // GameObject.
        m_fAwakeTime = Time.time;
    }

    private void Update()
    {
        // Forces the entry animation to finish if it runs too long, e.g. a money cross enabled at
        // t=10 is forced at t>11, a portal at t>15.
        if (m_iStatus == 1)
        {
            float fInitTime = 0f;
            // 生成原地持续时间。
            if (Data != null && Data.CrossType == ECrossType.ChuanSong)
            {
                fInitTime = m_fInitTime;
            }
            else
            {
                fInitTime = m_fInitTime - 4;
            }
            if (Time.time - m_fAwakeTime > fInitTime)
            {
                m_aActionControl.ForeceInitEnd();
            }
        }

        bool isChuanSong = false;
        // Runs once per entry: the status moves to 2 so this block does not repeat, and the begin
        // time starts the collision grace period.
        if (m_iStatus == 1 && m_aActionControl.CurrStatus == 1)
        {
            m_iStatus = 2;
            m_fBeginTime = Time.time;
            m_aActionControl.UpdateDepth();
            // 出现再进行碰撞
            if (m_dEnterHandler != null)
            {
                // The handler is cleared right after the call so it fires only once even if the
                // status returns to 1 without a new Enter.
                m_dEnterHandler(m_iParams1, m_iParams2, this);
                m_dEnterHandler = null;
            }
        }
        // 如果不相交则不正常退出
        if (m_iStatus == 4 && m_Camera2D!=null)
        {
            // Hides the object only after it has passed the camera edge by more than 100 units in
            // the direction it is moving; e.g. camera x 0, width 960, moving right: hidden once x
            // > 580.
            if (m_aActionControl.CurrDir().x >= 0 && transform.position.x > m_Camera2D.transform.position.x+m_Camera2D.screenWidth /2 +100||
                m_aActionControl.CurrDir().x < 0 && transform.position.x < m_Camera2D.transform.position.x - m_Camera2D.screenWidth / 2-100)
            {
                Visible = false;
            }
        }
        else if (m_iStatus == 2 && Data != null)
        {
            if (Data.CrossType == ECrossType.Monster || Data.CrossType == ECrossType.Money || Data.CrossType == ECrossType.ChuanSong)
            {
                // 有效的碰撞时间
                if (Time.time - m_fBeginTime > m_fValidBeginTime && m_sSceneControl != null)
                {
                    // Only the local player's own object (SessionId equal to the client's role id)
                    // can collect; other friendly objects are skipped.
                    foreach (ModelGameObject modelObj in m_sSceneControl.FriendGamObjs.Values)
                    {
                        bool bStand = false;
                        // Portals require the main object to be idle inside the area, pickups only
                        // need overlap.
                        if (Data.CrossType == ECrossType.ChuanSong)
                        {
                            bStand = true;
                        }
                        if (modelObj != null && modelObj.SessionId == Client.ClientRole.role_id && JudgyCollided(modelObj.GObject.transform.position, bStand))
                        {
                            if (Data.CrossType == ECrossType.Monster)
                            {
                                BloodEnd(modelObj, true);
                            }
                            else if (Data.CrossType == ECrossType.Money)
                            {
                                MoneyEnd(modelObj, true);
                            }
                            else if (Data.CrossType == ECrossType.ChuanSong)
                            {
                                // A portal that cannot yet transfer (level not cleared) keeps
                                // checking every frame; a successful transfer stops the loop and
                                // blocks the timeout below in the same frame.
                                if (JudgeChuanSong())
                                {
                                    isChuanSong = true;
                                    break;
                                }
                            }
                        }
                    }

                }
            }
        }
        // Timeout path for portals: after 25 seconds in a PVE scene with a living main object,
        // transfer happens without the player stepping in.
        if (Data != null && Data.CrossType == ECrossType.ChuanSong && Time.time - m_fAwakeTime > m_fValidAwakeTime && m_sSceneControl.SceneType == (int)EnSceneType.enSceneTypePVE && m_sSceneControl != null && m_sSceneControl.MainObject != null && !m_sSceneControl.MainObject.IsDead && !isChuanSong)
        {
            EndChuanSong();
        }
    }
    /// <summary>
    /// 判断是否可以进行传送  如果传送判断成功返回true
    /// </summary>
    /// <returns></returns>
    private bool JudgeChuanSong()
    {
        // Transfer is allowed once the scene's current order has moved past the order this cross
        // belongs to, or the scene has ended.
        if (m_sSceneControl.CurrOrder > SceneOrderId || m_sSceneControl.m_bEnd)
        {
            // 有可能当前关卡还没有清除，但是宝藏碰撞时，会有事件事件结束的情况。
            EndChuanSong();
            return true;
        }
        return false;
    }



    /// <summary>
    /// 结束传送代码
    /// </summary>
    private void EndChuanSong()
    {
        // A positive mNextScene looks up map and scene names in the GameScene table; otherwise the
        // scene just evaluates the win result.
        if (mNextScene > 0)
        {
            int rows = 0;
            string strMap = string.Empty;
            string strScene = string.Empty;
            // If the row or a column is missing, the matching name stays empty and ChuanSong still
            // receives it.
            WDBSheetLine rowData = CDataMgr.GameScene.GetData(mNextScene);
            if (rowData != null && CDataMgr.GameScene.GetFieldByName("UseSence", out rows))
            {
                strScene = rowData.GetData(rows).ToString();
            }
            if (rowData != null && CDataMgr.GameScene.GetFieldByName("Map", out rows))
            {
                strMap = rowData.GetData(rows).ToString();
            }
            print("chuan song map = "+strMap+"    scene name = "+strScene);  //传送地图
            m_sSceneControl.ChuanSong(strMap, strScene);
        }
        else
        {
            m_sSceneControl.ResultCheckWin();
        }
    }



    public ModelCross Data
    {
        get
        {
            return m_CrossData;
        }
    }



    /// <summary>
    /// 播二的消息
    /// </summary>
    public void EndOperate()
    {
        // Local end of the object: unlike EndOperateMsg it may notify the server and it spawns a
        // follow-up through OutNext.
        if (m_CrossData != null && m_aActionControl != null)
        {
            if (IsSendMsg)
            {
                CClientSendMessage.SendPveClearCross(Data.ID, SessionId, (long)enSkillTarget.ST_SELF);
            }
            // Add-type objects with at least one follow-up entry play the attack action first;
            // ClearOperate runs as its completion callback and starts the walk-off.
            if (OutType == (int)EScreenGroupType.Add && JudgyOutNext())
            {
                m_aActionControl.PlayAction(m_sNext, null, ClearOperate);
            }
            else if (OutType == (int)EScreenGroupType.Add)
            {
                ClearOperate();
            }
            else if (OutType == (int)EScreenGroupType.Sub)
            {
                m_aActionControl.PlayAction(m_sDead, null, ClearOperate);
                m_aActionControl.PlayAction("clear", null, ClearOperate);
            }
            // Runs regardless of OutType; if the weighted draw returns an entry, the status
            // becomes 3.
            OutNext();
        }
    }
    /// <summary>
    /// 服务器返回的播放
    /// </summary>
    public void EndOperateMsg()
    {
        // Server-driven end: same animations as EndOperate but sends nothing and spawns no
        // follow-up, so the event is not echoed or duplicated.
        if (m_CrossData != null && m_aActionControl != null)
        {
            if (OutType == (int)EScreenGroupType.Add && JudgyOutNext())
            {
                m_aActionControl.PlayAction(m_sNext, null, ClearOperate);
            }
            else if (OutType == (int)EScreenGroupType.Add)
            {
                ClearOperate();
            }
            else if (OutType == (int)EScreenGroupType.Sub)
            {
                m_aActionControl.PlayAction(m_sDead, null, ClearOperate);
                m_aActionControl.PlayAction("clear", null, ClearOperate);
            }
        }
    }


    /// <summary>
    /// 钞票结束
    /// </summary>
    /// <param name="targetSession"></param>
    private void MoneyEnd(long targetSession)
    {
        // Private wrappers resolve a session id to a friendly object; the public Msg versions pass
        // sendMsg false because the server already knows.
        ModelGameObject mObj = GetTargetObj(targetSession);
        if (mObj != null)
        {
            MoneyEnd(mObj, true);
        }
    }
    /// <summary>
    /// 钞票结束 服务器请求 客户端结束 
    /// </summary>
    /// <param name="targetSession"></param>
    public void MoneyEndMsg(long targetSession)
    {
        ModelGameObject mObj = GetTargetObj(targetSession);
        if (mObj != null)
        {
            MoneyEnd(mObj, false);
        }
    }
    /// <summary>
    /// 血包结束
    /// </summary>
    /// <param name="targetSession"></param>
    private void BloodEnd(long targetSession)
    {
        ModelGameObject mObj = GetTargetObj(targetSession);
        if (mObj != null && Data != null)
        {
            BloodEnd(mObj, true);
        }
    }
    /// <summary>
    /// 血包结束。 服务器请求 客户端结束
    /// </summary>
    /// <param name="targetSession"></param>
    public void BloodEndMsg(long targetSession)
    {
        ModelGameObject mObj = GetTargetObj(targetSession);
        if (mObj != null && Data != null)
        {
            BloodEnd(mObj, false);
        }
    }
    /// <summary>
    /// 钱结束
    /// </summary>
    /// <param name="mObj"></param>
    public void MoneyEnd(ModelGameObject mObj, bool sendMsg)
    {
        if (mObj != null)
        {
            // Count starts as the table value How (set in Init), so a money cross worth 50 adds 50
            // to OtherMoney.
            mObj.OtherMoney += Count;
            if (m_sSceneControl != null)
            {
				m_sSceneControl.addMoneyEffect.Play(Count,mObj,Color.red,Color.yellow);
                // Reports the pickup only in PVE scenes and only when collected locally.
                if (m_sSceneControl.SceneType == (int)EnSceneType.enSceneTypePVE && sendMsg)
                {
                    CClientSendMessage.SendPveClearCross(Data.Id, SessionId, mObj.SessionId);
                }
            }
        }

        // Hides even when mObj is null, so a money cross is consumed once per call.
        Visible = false;
    }
    /// <summary>
    /// 血包结束
    /// </summary>
    /// <param name="mObj"></param>
    private void BloodEnd(ModelGameObject mObj, bool sendMsg)
    {
        if (Data != null)
        {
            // Heals by the table value How and plays the table effect on the collector.
            mObj.CUnderAttack.AddLife((float)Data.How, Data.Effect);
            if (m_sSceneControl.SceneType == (int)EnSceneType.enSceneTypePVE && sendMsg)
            {
                CClientSendMessage.SendPveClearCross(Data.Id, SessionId, mObj.SessionId);
            }
        }
        Visible = false;
    }
    /// <summary>
    /// 获取目标
    /// </summary>
    /// <param name="targetSession"></param>
    /// <returns></returns>
    public ModelGameObject GetTargetObj(long targetSession)
    {
        // Linear search of the friendly objects; session ids of 0 or below, or no match, return
        // null.
        if (targetSession > 0 && m_sSceneControl != null)
        {
            foreach (ModelGameObject mObj in m_sSceneControl.FriendGamObjs.Values)
            {
                if (mObj != null && mObj.SessionId == targetSession)
                {
                    return mObj;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 传送门碰撞检测
    /// </summary>
    /// <param name="targetPosit"></param>
    /// <returns></returns>
    public bool JudgyCollided(Vector3 targetPosit, bool bStand)
    {
        // Both branches use the same box; the stand branch additionally requires the main object's
        // action status to be idle.
        if (bStand)
        {
            if (m_aActionControl != null && m_aActionControl.SpriteRender != null && m_sSceneControl != null && m_sSceneControl.MainObject != null && !m_sSceneControl.MainObject.IsDead && m_sSceneControl.MainObject.CAction.m_iCurrStatus == (int)enActionStatus.enASIdle)
            {
                Rect rect = m_aActionControl.SpriteRender.boundingAABB.position;
                // The box is centred horizontally but extends one full height upwards and half a
                // height downwards; e.g. position (500,200), width 100, height 80 gives x 450..550
                // and y 160..280.
                if (targetPosit.x >= transform.position.x - rect.width / 2 && targetPosit.x <= transform.position.x + rect.width / 2 &&
                    targetPosit.y >= transform.position.y - rect.height / 2 && targetPosit.y <= transform.position.y + rect.height)
                {
                    return true;
                }
            }
        }
        else
        {
            if (m_aActionControl != null && m_aActionControl.SpriteRender != null && m_sSceneControl != null && m_sSceneControl.MainObject != null && !m_sSceneControl.MainObject.IsDead)
            {
                Rect rect = m_aActionControl.SpriteRender.boundingAABB.position;
                if (targetPosit.x >= transform.position.x - rect.width / 2 && targetPosit.x <= transform.position.x + rect.width / 2 &&
                    targetPosit.y >= transform.position.y - rect.height / 2 && targetPosit.y <= transform.position.y + rect.height)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void ClearOperate()
    {
        m_iStatus = 4;
        // Add-type objects walk away in the opposite of their current facing with range checking
        // off, so they can leave the screen; Update's status-4 branch then hides them.
        if (OutType == (int)EScreenGroupType.Add)
        {
            m_iStatus = 4;
            Vector3 v3Dir = m_aActionControl.CurrDir();
            v3Dir.x *= -1;
            v3Dir.y = 0;
            m_Cmove.ActionControl.m_bCheckRange = false;
            m_Cmove.BeginMove(m_CrossData.Move, null, v3Dir, null);
        }
        else
        {
            // Other types vanish at once; the Visible setter already sets the status to 0.
            Visible = false;
            m_iStatus = 0;
        }
    }

    public bool JudgyOutNext()
    {
        if (m_lOutNexts.Count > 0)
        {
            return true;
        }
        return false;
    }

    public void OutNext()
    {
        if (m_CrossData != null)
        {
            // Can return null when the draw lands past the summed probabilities, in which case
            // nothing spawns and the status is unchanged.
            ModelOutNext modelAI = GetRandomAIState();
            if (modelAI != null)
            {
                m_iStatus = 3;
                if (modelAI.Type == ECrossType.Monster)
                {
                    // A follow-up of type Monster is another cross spawned at this position facing
                    // -1 with scale 1, inheriting this scene order so portal and level checks stay
                    // consistent.
                    CrossControl cCross = m_sSceneControl.AddCross(modelAI.Id, false, false);
                    if (cCross != null)
                    {
                        cCross.SceneOrderId = SceneOrderId;
                        cCross.Enter(transform.position, -1, 1f);
                        if (IsSendMsg)
                        {
                            CClientSendMessage.SendPveCross(modelAI.Id, cCross.SessionId, SceneOrderId, transform.position, (int)ESendNodeDir.ESND_BACK2FRONT, -1, 1f, cCross.Count);
                        }
                    }
                }
                else
                {
                    // Any other type spawns a regular monster at this position in this cross's
                    // facing.
                    m_sSceneControl.AddMonster(modelAI.Id, transform.position, m_aActionControl.CurrDir(), SceneOrderId, IsSendMsg);
                }
            }
        }
    }

    public void Enter(int enterType, int row, int column, int zoom, int paras1, int paras2, DHandler enterHander)
    {
        // Grid entry: only a positive enterType starts it; the handler and parameters are kept for
        // Update to call when entry finishes.
        if (enterType > 0 && CInit != null)
        {
            m_iStatus = 1;
            CInit.FixureInit(row, column);
            m_iParams1 = paras1;
            m_iParams2 = paras2;
            m_dEnterHandler = enterHander;
            m_aActionControl.UpdateDepth();
        }
    }

    /// <summary>
    /// Grid entry with an explicit direction and cell geometry; no enter handler is used.
    /// </summary>
    public void Enter(int dir, float left, float bottom, float cellWidth, float cellHeight, int row, int column)
    {
        if (CInit != null)
        {
            Dir = dir;
            m_iStatus = 1;
            CInit.FixureInit(dir, left, bottom, cellWidth, cellHeight, row, column);
            m_dEnterHandler = null;
            m_aActionControl.UpdateDepth();
        }
    }

    public void Enter(Vector3 position, int dir, float zoom)
    {
        if (CInit != null)
        {
            // A zoom of zero or less keeps the current scale.
            if (zoom > 0)
            {
                m_aActionControl.Scale = zoom;
            }
            m_iStatus = 1;
            CInit.PositionEnter(position, dir);
            m_dEnterHandler = null;
            m_aActionControl.UpdateDepth();
        }
    }

    public void Enter(float dis, Vector3 vTarget, int paras1, int paras2, DHandler enterHander)
    {
        // Starts just outside the camera on the side away from the target and walks in; y comes
        // from the target.
        Vector3 v3Temp = vTarget;
        int dirFlag = 1;
        if (m_Camera2D != null)
        {
            v3Temp.x = m_Camera2D.transform.position.x - m_Camera2D.screenWidth/2 - 100f;
            // A target left of the camera centre enters from the right edge and stops to the
            // target's right.
            if (vTarget.x < m_Camera2D.transform.position.x)
            {
                dirFlag = -1;
                v3Temp.x = m_Camera2D.transform.position.x + m_Camera2D.screenWidth / 2 + 100f;
            }
            transform.position = v3Temp;
        }
        if (CInit != null)
        {
            Point pt = new Point();
            pt.y = v3Temp.y;
            // Stops dis short of the target on the entry side; e.g. camera x 0, width 960, target
            // x 200, dis 50: start at -580, stop at 150.
            pt.x = vTarget.x - dirFlag * dis;
            CInit.MoveEnter(pt, m_fSpeed);
        }
        m_iParams1 = paras1;
        m_iParams2 = paras2;
        m_dEnterHandler = enterHander;
        m_iStatus = 1;
        m_aActionControl.UpdateDepth();
    }

    /// <summary>
    /// Selection sort by ascending Probability that also sums the probabilities into m_iFenMu;
    /// InitOutNext must zero m_iFenMu before calling it.
    /// </summary>
    private void ProbabilityListSort()
    {
        // 排序
        int iCurrIndex = 0;
        ModelOutNext mState;
        for (int i = 0; i < m_lOutNexts.Count; i++)
        {
            iCurrIndex = i;
            mState = m_lOutNexts[iCurrIndex];
            for (int j = i + 1; j < m_lOutNexts.Count; j++)
            {
                if (mState.Probability > m_lOutNexts[j].Probability)
                {
                    mState = m_lOutNexts[j];
                    iCurrIndex = j;
                    continue;
                }
            }
            if (iCurrIndex != i)
            {
                m_lOutNexts[iCurrIndex] = m_lOutNexts[i];
                m_lOutNexts[i] = mState;
            }
            m_iFenMu += m_lOutNexts[i].Probability;
        }
        // Totals below 10000 are padded, leaving room for no spawn; e.g. entries 2000 and 3000 sum
        // to 5000 but the draw range becomes 0..9999.
        if (m_iFenMu < 10000)
        {
            m_iFenMu = 10000;
        }
    }

    private ModelOutNext GetRandomAIState()
    {
        // The integer overload excludes the upper bound, so r runs from 0 to m_iFenMu - 1.
        int r = UnityEngine.Random.Range(0, m_iFenMu);
        int iRa = 0;
        foreach (ModelOutNext mState in m_lOutNexts)
        {
            iRa += mState.Probability;
            // Cumulative walk over the sorted list: with 2000 and 3000, r 0..2000 picks the first,
            // 2001..5000 the second, above 5000 returns null.
            if (r <= iRa)
            {
                return mState;
            }
        }
        return null;
    }

    private void InitOutNext()
    {
        if (m_CrossData != null)
        {
            // Rebuilds from the three table slots; a slot counts only when both its type and id
            // are positive.
            m_lOutNexts.Clear();
            m_iFenMu = 0;
            ModelOutNext mState;
            if (m_CrossData.OutType_1 > 0 && m_CrossData.Out_1 > 0)
            {
                mState = new ModelOutNext();
                mState.Type = m_CrossData.OutType_1;
                mState.Id = m_CrossData.Out_1;
                mState.Probability = m_CrossData.Probability_1;
                m_lOutNexts.Add(mState);
            }
            if (m_CrossData.OutType_2 > 0 && m_CrossData.Out_2 > 0)
            {
                mState = new ModelOutNext();
                mState.Type = m_CrossData.OutType_2;
                mState.Id = m_CrossData.Out_2;
                mState.Probability = m_CrossData.Probability_2;
                m_lOutNexts.Add(mState);
            }
            if (m_CrossData.OutType_3 > 0 && m_CrossData.Out_3 > 0)
            {
                mState = new ModelOutNext();
                mState.Type = m_CrossData.OutType_3;
                mState.Id = m_CrossData.Out_3;
                mState.Probability = m_CrossData.Probability_3;
                m_lOutNexts.Add(mState);
            }
            ProbabilityListSort();
        }
    }

    public void Init(int id)
    {
        if (id > 0)
        {
            // Visible is set first because its setter clears m_lOutNexts; Init(ModelCross)
            // rebuilds the list afterwards.
            Visible = true;
            m_sSceneControl = SceneControl.mSelf;
            if (m_sSceneControl != null)
            {
                ModelCross mCross = m_sSceneControl.GetMCross(id);
                Init(mCross);
            }
        }
    }

    protected void Init(ModelCross model)
    {
        if (model!=null)
        {
            Visible = true;
            m_CrossData = model;
            // The per-instance value used by MoneyEnd and sent in the spawn message.
            Count = m_CrossData.How;
            InitOutNext();
            if (m_CrossData.Model > 0)
            {
                m_aActionControl.LoadTree("AnimationTree/Cross", m_CrossData.Model, m_CrossData.Before, string.Empty, m_CrossData.After, string.Empty, string.Empty);
            }
            // Components are fetched again here so Init also works when called before Awake has
            // stored them.
            m_Cmove = GetComponent<MoveControl>();
            m_Cmove.Working = true;
            m_Cmove.AddModel(m_CrossData.Move);
            CInit = GetComponent<InitControl>();
        }
    }

    /// <summary>
    /// Releases the follow-up list, the action control and then destroys the GameObject; the object
    /// is unusable afterwards.
    /// </summary>
    public void DestroyAll()
    {
        ClearOutNexts();
        m_CrossData = null;
        CInit = null;
        m_aActionControl.DestoryAll();
        m_aActionControl = null;
        GameObject.Destroy(this.gameObject);
    }

    public void ClearOutNexts()
    {
        m_lOutNexts.Clear();
    }
    /// <summary>
    /// Reads the active state of the GameObject; setting it toggles rendering, activity and
    /// movement together.
    /// </summary>
    public bool Visible
    {
        get
        {
            return this.gameObject.activeSelf;
        }
        set
        {
            // Every assignment, true or false, resets the status to 0, so Enter must be called
            // after showing to start a new entry.
            m_iStatus = 0;
            if (m_aActionControl.SpriteRender != null)
            {
                m_aActionControl.SpriteRender.visible = value;
            }
            if (!value)
            {
                // Hiding force-ends the current action so no completion callback runs later on an
                // inactive object.
                m_aActionControl.ForceEnd();
            }
            // Deactivating also stops Update, so status-based timeouts pause until OnEnable resets
            // the awake time.
            this.gameObject.SetActive(value);
            if (CInit != null)
            {
                CInit.Working = value;
            }
            if (!value)
            {
                m_dEnterHandler = null;
                m_Cmove.Working = false;
            }
            if (value)
            {
                Checked = false;
            }
            // The follow-up list is cleared on every change; Init(ModelCross) rebuilds it after
            // showing.
            ClearOutNexts();
        }
    }
}
