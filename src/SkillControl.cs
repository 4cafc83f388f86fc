/*
 * Manages one character's skill slots: it builds ModelSkill entries from the skill data tables,
 * refreshes their level, icon, validity and passives from the server's usable-skill list, and
 * starts skills either locally or when replaying a start message. The slot array m_lModelList is
 * the shared state. LoadSkillConfig fills it from the id list, SetSkill rearranges it by skill
 * position, and the SkillBegin overloads, SkillValid and the AI pickers all read each slot's
 * BeginTime, Cd, ReduceCd and Valid for the same cooldown test. Starting a skill applies passive
 * buffers, clears the attack queue and hands AttackControl the action, effects and three buffer
 * parameter sets. When messages are enabled, it also reports start and end to the server.
 */
using System;
using System.Security.AccessControl;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillControl : ControlActionBase
{
    //技能 ID Id是服务器端 profession 角色职业  SkillIds  [ 0 1 3 4] 职业 Id 
    public int Profession;
    /// <summary>
    /// Skill table ids parsed by SetSkillIds. LoadSkillConfig places the skill for id i into slot i
    /// of m_lModelList.
    /// </summary>
    private int[] m_iSkillIds;                            //技能ID的列表
    /// <summary>
    /// Skill slots. Index order is the index used by SkillBegin(int), SkillBeginMsg and the network
    /// messages. Null entries are allowed and every reader skips them.
    /// </summary>
    private ModelSkill[] m_lModelList;                     //模块的列表
    private AttackControl m_CAttack;	//攻击控制
    /// <summary>
    /// Reassigned on every local skill start: AttackStartHandler when messages are sent, otherwise
    /// null.
    /// </summary>
    private ModelAttackCommand.DHandler m_dAttackStartHandler;	//攻击开始的委托

    /// <summary>
    /// Only used by SkillBeginMsg to drop queued combo input before a replayed skill.
    /// </summary>
    private ComAttackControl m_cComAttack;	//连击控制

    private MoveControl m_CMove;

    private BufferControl m_cBuffer;

    /// <summary>
    /// Set only by the index-based SkillBegin. BrushAllCd uses it to leave that skill's cooldown
    /// running.
    /// </summary>
    public int m_iCurrId;	//当前技能ID

    /// <summary>
    /// Found or added lazily by AddEvent. SetSkill only removes events when this is already set.
    /// </summary>
    private EventControl m_CEvent;

    // 站立的动画
    public string StandClip = "stand";

    /// <summary>
    /// Caches sibling components. The action control filled here is read by every status check
    /// below, so those methods rely on Awake having run.
    /// </summary>
    private void Awake()
    {
        this.m_CAttack = base.GetComponent<AttackControl>();
        this.m_cComAttack = base.GetComponent<ComAttackControl>();
        this.m_aActionControl = base.GetComponent<ActionControl>();
        // Reseeds Unity's shared random generator with a value taken from that same generator.
        // JudgeProbability draws from this generator.
        UnityEngine.Random.seed = UnityEngine.Random.Range(1, 10000000);
    }

    private void OnEnable()
    {
        Client instance = Singleton<Client>.Instance;
        // Subscribes to skill data changes while enabled. OnDisable removes the same method, which
        // works because delegates to the same instance method compare equal.
        instance.SkillDataUpdate = (Client.OnSkillDataUpdate)Delegate.Combine(instance.SkillDataUpdate, new Client.OnSkillDataUpdate(this.OnSkillDataUpdate));
    }

    private void OnDisable()
    {
        Client instance = Singleton<Client>.Instance;
        instance.SkillDataUpdate = (Client.OnSkillDataUpdate)Delegate.Remove(instance.SkillDataUpdate, new Client.OnSkillDataUpdate(this.OnSkillDataUpdate));
    }

    /// <summary>
    /// The index argument is ignored. Each call rescans the whole usable-skill list and copies only
    /// the level onto skills already present in the slots. Valid, icon and passives are left as
    /// they are, unlike SetSkill.
    /// </summary>
    private void OnSkillDataUpdate(int nidx)
    {
        ArrayList usableSkillsToGame = Client.RoleSkills.GetUsableSkillsToGame();
        foreach (GameUseableSkill gameUseableSkill in usableSkillsToGame)
        {
            if (gameUseableSkill != null && gameUseableSkill.skill != null)
            {
                ModelSkill mSkill = this.GetMSkill(gameUseableSkill.skill.GetID());
                if (mSkill != null)
                {
                    mSkill.Level = (int)gameUseableSkill.skill.skill_level;
                }
            }
        }
    }

    /// <summary>
    /// A null or empty string is ignored, so the existing ids and slots stay in place.
    /// </summary>
    public void SetSkillIds(string ids)
    {
        if (ids != null && ids != string.Empty)
        {
            this.m_iSkillIds = this.StrInts(ids);
            this.LoadSkillConfig();
        }
    }

    /// <summary>
    /// Rebuilds slot contents from the server list. Every current slot is first marked invalid. A
    /// skill becomes valid again only if it is found among the current slots and its level is above
    /// zero. Skills missing from the server list stay invalid and are then dropped from the array.
    /// </summary>
    public void SetSkill(ArrayList skills)
    {
        if (this.m_lModelList != null)
        {
            ModelSkill[] lModelList = this.m_lModelList;
            for (int i = 0; i < lModelList.Length; i++)
            {
                ModelSkill modelSkill = lModelList[i];
                if (modelSkill != null)
                {
                    modelSkill.Valid = false;
                }
            }
        }
        if (skills != null)
        {
            // Four slots indexed by each skill's skillPos. For example, skills at positions 0 and
            // 2 leave slots 1 and 3 null.
            ModelSkill[] array = new ModelSkill[4];
            foreach (GameUseableSkill gameUseableSkill in skills)
            {
                if (gameUseableSkill != null && gameUseableSkill.skill != null)
                {
                    // Lookup is done in the current slots, which were just invalidated, so Valid
                    // here reflects only this call's level check.
                    ModelSkill mSkill = this.GetMSkill(gameUseableSkill.skill.GetID());
                    if (mSkill != null)
                    {
                        mSkill.Level = (int)gameUseableSkill.skill.skill_level;
                        mSkill.Skill_Icon = gameUseableSkill.skill.GetIcon();
                        if (mSkill.Level > 0)
                        {
                            mSkill.Valid = true;
                        }
                        // An invalid skill's event is unregistered, so its event trigger stops
                        // while it has no level.
                        if (!mSkill.Valid && this.m_CEvent != null)
                        {
                            this.m_CEvent.RemoveEvent(mSkill.Event);
                        }
                        // Passives are rebuilt from the server data each time SetSkill runs.
                        if (mSkill.MPassives != null)
                        {
                            mSkill.MPassives.Clear();
                        }
                        // Each passive is a fresh ModelSkill loaded from the tables and then
                        // overlaid with the server data. The list therefore holds only this call's
                        // passives.
                        foreach (RoleSkillData roleSkillData in gameUseableSkill.skill_skillpassive)
                        {
                            ModelSkill modelSkill2 = this.LoadModelSkill(roleSkillData.GetID());
                            if (modelSkill2 != null)
                            {
                                modelSkill2.ParseGameUseableSkill(roleSkillData);
                                if (mSkill.MPassives == null)
                                {
                                    mSkill.MPassives = new System.Collections.Generic.List<ModelSkill>();
                                }
                                mSkill.MPassives.Add(modelSkill2);
                            }
                        }
                        array[gameUseableSkill.skill.skillPos] = mSkill;
                    }
                }
            }
            // Copies the four rebuilt slots back. Slots beyond index 3 are nulled, and a shorter
            // slot array keeps only its first Length entries.
            for (int j = 0; j < this.m_lModelList.Length; j++)
            {
                if (j < array.Length)
                {
                    this.m_lModelList[j] = array[j];
                }
                else
                {
                    this.m_lModelList[j] = null;
                }
            }
        }
    }

    //技能列表
    public int[] SkillIds 
    {
        get
        {
            return this.m_iSkillIds;
        }
        set
        {
            this.m_iSkillIds = value;
        }
    }

    /// <summary>
    /// 加载技能配置表里的数据
    /// </summary>
    public void LoadSkillConfig()
    {
        // Nothing is loaded until both the id list and the skill table exist, so calling early is
        // harmless and can be repeated later.
        if (m_iSkillIds == null || m_iSkillIds.Length <= 0)
            return;
        if (CDataMgr.Skills == null)
            return;
        // Allocated only while null, with its size taken from the first id list. Later calls reuse
        // it until DestoryAll clears it.
        if (m_lModelList == null)
        {
            // 占位使用
            m_lModelList = new ModelSkill[m_iSkillIds.Length];
        }
        for (int i = 0; i < m_iSkillIds.Length; i++)
        {
            // 遍历得到技能ID（数据表ID）号
            int id = m_iSkillIds[i];
            // A missing or non-positive id leaves that slot as it was (null on first load). Its
            // event and bullet setup are then skipped too.
            ModelSkill model = this.LoadModelSkill(id);
            if (model != null)
            {
                // 对于每一个技能初始化的处理
                m_lModelList[i] = model;
                AddEvent(model.Event);
                // Goes through the CAttack property so the AttackControl is fetched if Awake has
                // not cached it.
                CAttack.InitBullet(model.Emitter_Id);
            }
        }
    }

    /// <summary>
    /// Ids of zero or below mean no event. Otherwise an EventControl is found or added on the same
    /// GameObject and the id is registered with it.
    /// </summary>
    public void AddEvent(int id)
    {
        if (id <= 0)
        {
            return;
        }

        if (this.m_CEvent == null)
        {
            this.m_CEvent = base.gameObject.GetComponent<EventControl>();
            if (this.m_CEvent == null)
            {
                this.m_CEvent = base.gameObject.AddComponent<EventControl>();
            }
        }
        if (this.m_CEvent != null)
        {
            this.m_CEvent.AddEvent(id);
        }
    }

    /// <summary>
    /// 加载一个模型技能配置
    /// </summary>
    /// <param name="id">技能ID配置的ID</param>
    /// <returns>模型技能数据</returns>
    private ModelSkill LoadModelSkill(int id)
    {
        // Loads in two stages. The main skill row is loaded first; then, by Skill_Type, the row
        // with the same Id from the active (1) or passive (2) table is loaded onto the same model.
        // Level is set to 1 only when that second table exists.
        if (id > 0)
        {
            // 得到id对应行中的所有的内容
            WDBSheetLine sl = CDataMgr.Skills.GetData(id);
            if (sl != null)
            {
                ModelSkill model = new ModelSkill();
                model.LoadConfig(CDataMgr.Skills, sl);
                if (model.Skill_Type == 1)
                {
                    // 主动技能
                    if (CDataMgr.SkillInitiatives != null)
                    {
                        WDBSheetLine skill = CDataMgr.SkillInitiatives.GetData(model.Id);
                        model.LoadConfig(CDataMgr.SkillInitiatives, skill);
                        model.Level = 1;
                    }
                }
                else if (model.Skill_Type == 2)
                {
                    // 被动技能
                    if (CDataMgr.SkillPassives != null)
                    {
                        WDBSheetLine skill1 = CDataMgr.SkillPassives.GetData(model.Id);
                        model.LoadConfig(CDataMgr.SkillPassives, skill1);
                        model.Level = 1;
                    }
                }

                // BeginTime 0 makes the skill ready as soon as Time.time exceeds Cd minus
                // ReduceCd.
                model.BeginTime = 0;
                return model;
            }
        }
        return null;
    }

    /// <summary>
    /// Linear search returning the first slot with a matching Id. Ids of zero or below always give
    /// null.
    /// </summary>
    public ModelSkill  GetMSkill(int id)
    {
        if (m_lModelList != null && id > 0)
        {
            foreach (ModelSkill model in m_lModelList)
            {
                if (model != null && model.Id == id)
                {
                    return model;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Lazily re-fetches the AttackControl, so it still works after DestoryAll has cleared the
    /// cached field.
    /// </summary>
    public AttackControl CAttack
    {
        get
        {
            if (this.m_CAttack == null)
            {
                this.m_CAttack = base.GetComponent<AttackControl>();
            }
            return this.m_CAttack;
        }
    }

    /// <summary>
    /// Reports where the attack will stop: dis units along x in the facing direction. For example,
    /// at x 10 with dis 3 and vdir.x -1, the stop x is 7. Only x changes.
    /// </summary>
    private void AttackStartHandler(float dis, string state, Vector3 vdir)
    {
        Vector3 position = base.transform.position;
        int num = 1;
        if (vdir.x < 0)
        {
            num = -1;
        }
        position.x += num * dis;
        if (IsSendMsg)
            CClientSendMessage.SendAttackStopPoint(m_lSessionId, state, base.transform.position, position);    
    }

    /// <summary>
    /// Each passive yields up to three buffers built from its Buffer_n and Param_n_1..3 fields, all
    /// at the passive's level. Only those with EffectId above zero are created, and nothing is
    /// created without a BufferControl.
    /// </summary>
    public void ProssPassives(System.Collections.Generic.List<ModelSkill> mPassives)
    {
        if (mPassives != null)
        {
            if (this.m_cBuffer == null)
            {
                this.m_cBuffer = base.GetComponent<BufferControl>();
            }
            foreach (ModelSkill modelSkill in mPassives)
            {
                ModelBufferParams mBuffer = new ModelBufferParams();
                mBuffer.EffectId = modelSkill.Buffer_1;
                mBuffer.Param1 = modelSkill.Param_1_1;
                mBuffer.Param2 = modelSkill.Param_1_2;
                mBuffer.Param3 = modelSkill.Param_1_3;
                mBuffer.Level = modelSkill.Level;
                ModelBufferParams mBuffer1 = new ModelBufferParams();
                mBuffer1.EffectId = modelSkill.Buffer_2;
                mBuffer1.Param1 = modelSkill.Param_2_1;
                mBuffer1.Param2 = modelSkill.Param_2_2;
                mBuffer1.Param3 = modelSkill.Param_2_3;
                mBuffer1.Level = modelSkill.Level;
                ModelBufferParams mBuffer2 = new ModelBufferParams();
                mBuffer2.EffectId = modelSkill.Buffer_3;
                mBuffer2.Param1 = modelSkill.Param_3_1;
                mBuffer2.Param2 = modelSkill.Param_3_2;
                mBuffer2.Param3 = modelSkill.Param_3_3;
                mBuffer2.Level = modelSkill.Level;
                if (this.m_cBuffer != null)
                {
                    if (mBuffer.EffectId > 0)
                    {
                        this.m_cBuffer.CreateBuffer(mBuffer);
                    }
                    if (mBuffer1.EffectId > 0)
                    {
                        this.m_cBuffer.CreateBuffer(mBuffer1);
                    }
                    if (mBuffer2.EffectId > 0)
                    {
                        this.m_cBuffer.CreateBuffer(mBuffer2);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 根据技能索引得到技能的攻击时间
    /// </summary>
    /// <param name="index">技能的索引 0 1 2</param>
    /// <returns>攻击时间</returns>
    public float SkillBegin(int index)
    {
        // 如果是浮空受击 倒地过程中 受击中 ，死亡那么返回0f;
        if (this.m_aActionControl.CurrStatus == ActionEnum.E_FALL ||
            this.m_aActionControl.CurrStatus == ActionEnum.E_DEATH ||
            this.m_aActionControl.CurrStatus == ActionEnum.E_SITDOWN ||
            this.m_aActionControl.CurrStatus == ActionEnum.E_HURTING)
        {
            // A refused start returns 0, the same value as an index that is out of range, still
            // cooling down or invalid.
            return 0f;
        }

        if (this.m_CAttack.SessionId <= 0L)
        {
            // Copies this component's session id into the attack control only when it has none
            // yet. Every start path does this.
            this.m_CAttack.SessionId = this.SessionId;
        }
        if (index >= 0 && index < this.m_lModelList.Length)
        {
            ModelSkill modelSkill = this.m_lModelList[index];
            // Cooldown test shared across this class. With Cd 5, ReduceCd 1 and BeginTime 10, the
            // skill is ready once Time.time is past 14.
            if (modelSkill != null && 
                Time.time - modelSkill.BeginTime > (modelSkill.Cd - modelSkill.ReduceCd) &&
                modelSkill.Valid)
            {
                int num = 1;
                if (this.m_aActionControl.CurrDir().x < 0)
                {
                    num = -1;
                }
                if (IsSendMsg)
                {
                    // The start message carries the slot index and the facing sign. SkillBeginMsg
                    // uses the same index on the receiving side.
                    CClientSendMessage.SendSkillStart(m_lSessionId, index, base.transform.position, num);
                    // 攻击中的处理
                    this.m_dAttackStartHandler = AttackStartHandler;
                }
                else
                {   
                    // 攻击中的处理
                    this.m_dAttackStartHandler = null;
                }
                this.m_iCurrId = modelSkill.Id;
                ModelBufferParams mBuffer = new ModelBufferParams();
                mBuffer.EffectId = modelSkill.Buffer_1;
                mBuffer.Param1 = modelSkill.Param_1_1;
                mBuffer.Param2 = modelSkill.Param_1_2;
                mBuffer.Param3 = modelSkill.Param_1_3;
                mBuffer.Level = modelSkill.Level;
                ModelBufferParams mBuffer2 = new ModelBufferParams();
                mBuffer2.EffectId = modelSkill.Buffer_2;
                mBuffer2.Param1 = modelSkill.Param_2_1;
                mBuffer2.Param2 = modelSkill.Param_2_2;
                mBuffer2.Param3 = modelSkill.Param_2_3;
                mBuffer2.Level = modelSkill.Level;
                ModelBufferParams mBuffer3 = new ModelBufferParams();
                mBuffer3.EffectId = modelSkill.Buffer_3;
                mBuffer3.Param1 = modelSkill.Param_3_1;
                mBuffer3.Param2 = modelSkill.Param_3_2;
                mBuffer3.Param3 = modelSkill.Param_3_3;
                mBuffer3.Level = modelSkill.Level;
                // Passive buffers are created before the attack starts, so they apply on every
                // cast.
                this.ProssPassives(modelSkill.MPassives);
                bool flag = false;
                if (modelSkill.Is_Move == 2)
                {
                    flag = true;
                }
                // The pending attack queue is dropped so the skill replaces any queued normal
                // attack.
                this.m_CAttack.ClearAttack();
                bool mPause = false;
                if (modelSkill.Is_Pause == 1)
                {
                    mPause = true;
                }
                if (this.m_CMove == null)
                {
                    this.m_CMove = base.GetComponent<MoveControl>();
                }
                if (this.m_CMove != null)
                {
                    this.m_CMove.Display();
                }
                // 根据攻击索引
                this.m_CAttack.Attack(3, true, 5, modelSkill.Action_Name, this.m_aActionControl.CurrDir(), 0f, modelSkill.EndEffect_Id, modelSkill.Emitter_Id, modelSkill.Level, flag, mBuffer, mBuffer2, mBuffer3, mPause, modelSkill.Pause_Time, this.m_dAttackStartHandler, new ModelAttackCommand.DHandlerVoid(this.AttackEndHandler));
                // The cooldown starts only after the attack is issued. The return value is the
                // effective cooldown, so a skill whose Cd equals its ReduceCd returns 0 even when
                // it fires.
                modelSkill.BeginTime = Time.time;
                return modelSkill.Cd - modelSkill.ReduceCd;
            }
        }
        return 0f;
    }
    
    /// <summary>
    /// Replays a skill start from a message. Only death blocks it: there is no cooldown or Valid
    /// check, BeginTime is not updated and no message is sent back. dir gives the facing, negative
    /// for left and anything else for right.
    /// </summary>
    public void SkillBeginMsg(int index, Vector3 position, int dir)
    {
        // 玩家死亡时的处理
        if (this.m_aActionControl.CurrStatus == ActionEnum.E_DEATH)
        {
            return;
        }
        if (this.m_CAttack.SessionId <= 0L)
        {
            this.m_CAttack.SessionId = this.SessionId;
        }
        if (this.m_lModelList != null && 
            index >= 0 && 
            index < this.m_lModelList.Length)
        {
            ModelSkill mSkill = this.m_lModelList[index];
            if (mSkill != null)
            {
                // The position from the message is applied only when the attack control accepts
                // it, and this happens before the attack is issued.
                if (this.m_CAttack.IsOnceLocation(position))
                {
                    this.m_aActionControl.SetLocation(position);
                }
                ModelBufferParams mBuffer = new ModelBufferParams();
                mBuffer.EffectId = mSkill.Buffer_1;
                mBuffer.Param1 = mSkill.Param_1_1;
                mBuffer.Param2 = mSkill.Param_1_2;
                mBuffer.Param3 = mSkill.Param_1_3;
                mBuffer.Level = mSkill.Level;
                ModelBufferParams mBuffer2 = new ModelBufferParams();
                mBuffer2.EffectId = mSkill.Buffer_2;
                mBuffer2.Param1 = mSkill.Param_2_1;
                mBuffer2.Param2 = mSkill.Param_2_2;
                mBuffer2.Param3 = mSkill.Param_2_3;
                mBuffer2.Level = mSkill.Level;
                ModelBufferParams mBuffer3 = new ModelBufferParams();
                mBuffer3.EffectId = mSkill.Buffer_3;
                mBuffer3.Param1 = mSkill.Param_3_1;
                mBuffer3.Param2 = mSkill.Param_3_2;
                mBuffer3.Param3 = mSkill.Param_3_3;
                mBuffer3.Level = mSkill.Level;
                this.ProssPassives(mSkill.MPassives);
                bool flag = false;
                if (mSkill.Is_Move == 2)
                {
                    flag = true;
                }
                // 清除攻击的队列
                this.m_CAttack.ClearAttack();
                if (this.m_cComAttack != null)
                {
                    // 清除连击队列
                    this.m_cComAttack.ClearVectors();
                }
                bool mPause = false;
                if (mSkill.Is_Pause == 1)
                {
                    mPause = true;
                }
                Vector3 mVector = this.m_aActionControl.RightDir;
                if (dir < 0)
                {
                    mVector = this.m_aActionControl.LeftDir;
                }
                // Pending action commands are cleared before either branch, so the skill is not
                // delayed behind older commands.
                this.m_aActionControl.ClearCommands();
                if (this.m_aActionControl.CurrStatus == ActionEnum.E_HURTING)
                {
                    // 如果当前的角色是受击动作的时候，放技能
                    this.m_CAttack.AddAttackCommand(3, false, 5, mSkill.Action_Name, mVector, 0f, mSkill.EndEffect_Id, mSkill.Emitter_Id, mSkill.Level, flag, mBuffer, mBuffer2, mBuffer3, mPause, mSkill.Pause_Time);
                }
                else
                {
                    // 不是受击动作时，进行的处理过程
                    if (this.m_CMove == null)
                    {
                        this.m_CMove = base.GetComponent<MoveControl>();
                    }
                    if (this.m_CMove != null)
                    {
                        this.m_CMove.Display();
                    }
                    // 依据攻击模式 攻击动作为 stand_attack (3) 等名称 mVector 攻击的位置 攻击ID 
                    this.m_CAttack.Attack(3, false, 5, mSkill.Action_Name, mVector, 0f, mSkill.EndEffect_Id, mSkill.Emitter_Id, mSkill.Level, flag, mBuffer, mBuffer2, mBuffer3, mPause, mSkill.Pause_Time, null, null);
                }   
            }
        }
    }

    /// <summary>
    /// Returns the live slot array, not a copy, so callers' changes affect this component.
    /// </summary>
    public ModelSkill[] SkillList
    {
        get
        {
            return this.m_lModelList;
        }
    }

    /// <summary>
    /// 判断技能释放，刷新CD
    /// </summary>
    /// <param name="index">索引，取哪个技能</param>
    /// <returns>是否能释放</returns>
    public bool SkillValid(int index)
    {
        // A missing action control skips the status check, and only the slot tests below decide
        // the result.
        if (this.m_aActionControl != null)
        {
            // 如果是浮空受击 倒地过程中 受击中 死亡那么返回false;
            if (this.m_aActionControl.CurrStatus == ActionEnum.E_FALL ||
                this.m_aActionControl.CurrStatus == ActionEnum.E_DEATH ||
                this.m_aActionControl.CurrStatus == ActionEnum.E_SITDOWN ||
                this.m_aActionControl.CurrStatus == ActionEnum.E_HURTING)
            {
                return false;
            }
        }
        // Uses the same checks as SkillBegin(int), but starts nothing and changes no state.
        if (m_lModelList != null &&
            index >= 0 &&
            index < m_lModelList.Length)
        {
            ModelSkill model = m_lModelList[index];
            if (model != null &&
                // 当前时间减去技能开始的时间 大于 技能的冷却时间减去减去的CD
                Time.time - model.BeginTime > (model.Cd - model.ReduceCd) &&
                model.Valid == true)
            {
                // 可以释放
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 使用技能
    /// </summary>
    /// <param name="model">技能模型</param>
    /// <param name="targetPostion">目标点</param>
    /// <returns></returns>
    public float SkillBegin(ModelSkill model,Vector3 targetPostion)
    {
        // 死亡时
        if (this.m_aActionControl.CurrStatus == ActionEnum.E_FALL ||
            this.m_aActionControl.CurrStatus == ActionEnum.E_DEATH ||
            this.m_aActionControl.CurrStatus == ActionEnum.E_SITDOWN ||
            this.m_aActionControl.CurrStatus == ActionEnum.E_HURTING)
        {
            return 0f;
        }

        // 如果AttackControl的会话ID未设置
        if (this.m_CAttack.SessionId <= 0L)
        {
            this.m_CAttack.SessionId = this.SessionId;
        }
        if (model != null && 
            Time.time - model.BeginTime >(model.Cd-model.ReduceCd)&&
            model.Valid)
        {
            // Faces the target before sending and attacking, so the later CurrDir() call returns
            // this side. A target at the same x counts as right.
            int dir = 1;
            if (targetPostion.x < this.transform.position.x)
            {
                dir = -1;
            }
            this.m_aActionControl.SetDir(dir, 1f);
            if (IsSendMsg)
            {
                // The slot index is looked up by Id and is -1 when the model is not in the slots.
                CClientSendMessage.SendSkillStart(this.SessionId,GetAttackIndexById(model.Id), this.transform.position,dir);
                // 攻击中的处理
                this.m_dAttackStartHandler = AttackStartHandler;
            }
            else
            {   
                // 攻击中的处理
                this.m_dAttackStartHandler = null;
            }
            ModelBufferParams mBuffer = new ModelBufferParams();
            mBuffer.EffectId = model.Buffer_1;
            mBuffer.Param1 = model.Param_1_1;
            mBuffer.Param2 = model.Param_1_2;
            mBuffer.Param3 = model.Param_1_3;
            mBuffer.Level = model.Level;
            ModelBufferParams mBuffer2 = new ModelBufferParams();
            mBuffer2.EffectId = model.Buffer_2;
            mBuffer2.Param1 = model.Param_2_1;
            mBuffer2.Param2 = model.Param_2_2;
            mBuffer2.Param3 = model.Param_2_3;
            mBuffer2.Level = model.Level;
            ModelBufferParams mBuffer3 = new ModelBufferParams();
            mBuffer3.EffectId = model.Buffer_3;
            mBuffer3.Param1 = model.Param_3_1;
            mBuffer3.Param2 = model.Param_3_2;
            mBuffer3.Param3 = model.Param_3_3;
            mBuffer3.Level = model.Level;
            ProssPassives(model.MPassives);
            bool flag = false;
            if (model.Is_Move == 2)
            {
                flag = true;
            }
            // 清楚攻击的队列
            m_CAttack.ClearAttack();
            bool mPause = false;
            if (model.Is_Pause == 1)
            {
                mPause = true;
            }
            if (this.m_CMove == null)
            {
                this.m_CMove = base.GetComponent<MoveControl>();
            }
            if (this.m_CMove != null)
            {
                this.m_CMove.Display();
            }
            // 攻击
            m_CAttack.Attack(3, true, 5, model.Action_Name, m_aActionControl.CurrDir(), 0f, model.EndEffect_Id, model.Emitter_Id, model.Level, flag, mBuffer, mBuffer2, mBuffer3, mPause, model.Pause_Time, m_dAttackStartHandler, AttackEndHandler);
            model.BeginTime = Time.time;
            return model.Cd - model.ReduceCd;
        }
        return 0f;
    }

    //动作结束时发送动作消息
    public void AttackEndHandler()
    {
        // The trailing argument 1 is passed through unchanged to the walk-stop message.
        if (IsSendMsg)
            CClientSendMessage.SendWalkStop(SessionId, this.transform.position, m_aActionControl.CurrDir(),1);
    }


    /// <summary>
    /// AI picker that returns the first slot, in array order, that is off cooldown, whose attack
    /// rectangle covers the target, that passes the probability roll and is valid. Unlike
    /// SkillBegin, the hurting state does not block it.
    /// </summary>
    public ModelSkill GetValidModel(Vector3 target)
    {
        // 判断是否是受击中
        if (this.m_aActionControl.CurrStatus == ActionEnum.E_FALL ||
            this.m_aActionControl.CurrStatus == ActionEnum.E_DEATH ||
            this.m_aActionControl.CurrStatus == ActionEnum.E_SITDOWN)
        {
            return null;
        }
        if (m_lModelList != null && m_lModelList.Length > 0)
        {
            int dir = 1;
            if (this.transform.position.x > target.x)
            {
                dir = -1;
            }
            foreach (ModelSkill model in m_lModelList)
            {
                // The && chain stops at the first failure, so the probability roll is made only
                // for skills already off cooldown and in range. Earlier slots therefore get the
                // first roll.
                if (model != null && Time.time - model.BeginTime > (model.Cd - model.ReduceCd) &&
                    // 判断矩形 (技能长度，宽度，方向)
                   m_sSceneControl.AreaMathControl.JudgeRectangle(model.Attack_Width, model.Attack_Height, dir, transform.position, target) &&
                   JudgeProbability(model) &&
                   model.Valid == true)
                {
                    return model;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 刷新所有技能的冷却时间
    /// </summary>
    public void BrushAllCd()
    {
        // Setting BeginTime to 0 puts every skill except m_iCurrId's back on the ready test at
        // once.
        if (this.m_lModelList != null)
        {
            foreach (ModelSkill model in m_lModelList)
            {
                if (model != null && model.Id != m_iCurrId)
                {
                    model.BeginTime = 0f;//当前技能ID无需刷新
                }
            }
        }
    }

    /// <summary>
    /// Returns the first slot whose event is open, whose event id matches and which is off
    /// cooldown. Valid is not checked here.
    /// </summary>
    public ModelSkill GetMSkillByEvent(int eventId)
    {
        if (eventId > 0 && this.m_lModelList != null)
        {
            foreach (ModelSkill model in m_lModelList)
            {
                if (model != null && model.EventOpen == true && model.Event == eventId && Time.time - model.BeginTime > (model.Cd - model.ReduceCd))
                {
                    return model;
                }
            }
        }
        return null;
    }

    public bool JudgeProbability(ModelSkill model)
    {
        if (model != null)
        {
            // Range with int bounds excludes the upper bound, giving 0 to 10000. With Probability
            // 2500, 2501 of 10001 values pass (about 25%). With 10000 every roll passes, and a
            // negative value never passes.
            int random = UnityEngine.Random.Range(0, 10001);
            if (random <= model.Probability)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True as soon as any slot has a positive event id.
    /// </summary>
    public bool JudgeHaveEvent()
    {
        if (m_lModelList != null)
        {
            foreach (ModelSkill model in m_lModelList)
            {
                if (model != null && model.Event > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The index counts null slots too, so the result is the array position SkillBegin(int)
    /// expects. It is -1 when the id is not positive or not found.
    /// </summary>
    public int GetAttackIndexById(int id)
    {
        if (id > 0)
        {
            int index = -1;
            foreach (ModelSkill model in m_lModelList)
            {
                index++;
                if (model != null && model.Id == id)
                {
                    return index;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// 获得最远技能 ,主要用于怪物的AI判断
    /// </summary>
    /// <returns></returns>
    public ModelSkill GetAttackFarModel()
    {
        // Same status gate as GetValidModel: hurting does not block it.
        if (this.m_aActionControl.CurrStatus == ActionEnum.E_FALL ||
            this.m_aActionControl.CurrStatus == ActionEnum.E_DEATH ||
            this.m_aActionControl.CurrStatus == ActionEnum.E_SITDOWN)
        {
            return null;
        }
        if (m_lModelList != null && m_lModelList.Length > 0)
        {
            float max = 0;
            ModelSkill farModel = null;
            foreach (ModelSkill model in m_lModelList)
            {
                // Strict > keeps the earliest of equal widths. For widths 3, 5 and 5 the first 5
                // wins. Widths of zero or below are never picked, so the result can be null even
                // when skills are ready.
                if (model != null && Time.time - model.BeginTime > (model.Cd - model.ReduceCd) &&
                    model.Attack_Width > max &&
                    model.Valid == true)
                {
                    farModel = model;
                    max = model.Attack_Width;
                }
            }
            return farModel;
        }
        return null;
    }

    /// <summary>
    /// Drops the ids, the slots and the cached references. A later LoadSkillConfig allocates a new
    /// slot array because m_lModelList is null again.
    /// </summary>
    public void DestoryAll()
    {
        if (this.m_iSkillIds != null)
        {
            this.m_iSkillIds = null;
        }
        if (m_lModelList != null)
        {
            for (int i = 0; i < m_lModelList.Length; i++)
            {
                this.m_lModelList[i] = null;
            }
            m_lModelList = null;
        }
        if (this.m_CAttack != null)
        {
            this.m_CAttack = null;
        }
        if (this.m_dAttackStartHandler != null)
        {
            this.m_dAttackStartHandler = null;
        }
        if (this.m_cComAttack != null)
        {
            this.m_cComAttack = null;
        }
    }
}
