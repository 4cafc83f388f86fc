/*
 * Queues attack commands for one character and runs them through the action control. Attack or
 * AddAttackCommand appends a command and starts an action when none is running. The action control
 * then calls back ActionBeginHandler when the action starts, CreateBullet when a bullet is due,
 * and ActionEndHandler when it ends. ActionBeginHandler takes the head command and stores its
 * emitter, effect, damage and pause settings in fields that the later callbacks read, then starts
 * the next queued command. The end handler plays a closing effect kept in a three-slot array,
 * which LateUpdate moves with the character and stops once its time has run out.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 结束特效模型。
/// </summary>
public class EndEffectModel
{
    /// <summary>
    /// Effect being played. It is set to null once its run time has passed, which frees the slot
    /// for reuse.
    /// </summary>
    public EffectControl CEffect;
    /// <summary>
    /// Time.time when tracking began. MoveCEffectsEnd compares it with RunTime to decide when to
    /// stop the effect.
    /// </summary>
    public float BeginTime;
    public float RunTime;
    /// <summary>
    /// Facing sign, 1 or -1, used to mirror horizontal offsets.
    /// </summary>
    public int Dir;
    public ModelEffect Data;

    public EndEffectModel()
    {

    }
}

public class AttackControl : ControlActionBase
{
    public int Level;

    /// <summary>
    /// Cleared when a queued attack is cancelled by a steep move direction. While it is false, a
    /// new status-4 attack during a status-4 action is ignored. Attack and ActionEndHandler set it
    /// back to true.
    /// </summary>
    public bool m_bContinue = true;

    protected Vector3 m_vCurrdir = Vector3.zero;

    /// <summary>
    /// Added to the character's y position to give the end effect's draw depth.
    /// </summary>
    private int m_iBufferDepth = 30;
    private string m_sAction;

    private float m_fDamage;
    private float m_fAddDamage;

    private BufferControl m_cBuffer;
    /// <summary>
    /// Attack-check flag of the most recently started command.
    /// </summary>
    public bool IsAttackCheck
    {
        get
        {
            return this.m_bAttackCheck;
        }
    }
    private EmitterControl m_cEmitter;

    private int m_iCurrEmitterId;
    private int m_iCurrEffectId;
    /// <summary>
    /// Longest TotalTime of the buffers created for the current command, or 0. When positive,
    /// ActionEndHandler uses it in place of the effect model's own time.
    /// </summary>
    private float m_fCurrEffectTime;

    private int m_iCurrAttackType;

    /// <summary>
    /// Three slots for closing effects that follow the character. When all slots are busy, a new
    /// effect is not tracked.
    /// </summary>
    private EndEffectModel[] m_cEffects = new EndEffectModel[3];

    private ModelEffect m_mCurrEffect;

    private bool m_bAttackCheck;

    private List<ModelAttackCommand> m_lattackCommand = new List<ModelAttackCommand>();



    /// <summary>
    /// True while an action started from the queue is in progress. Attack and AddAttackCommand
    /// start a new action only when it is false.
    /// </summary>
    private bool m_bAttacking;

    private float m_fSpeed;

    private bool m_bIsPause;

    /// <summary>
    /// Each started command overwrites this. AttackPause divides it by 1000 before passing it to
    /// the animation tree, so the default 200 becomes 0.2.
    /// </summary>
    private float m_fPauseTime = 200;

    /// <summary>
    /// Nonzero once a pause has been applied for the current command, so AttackPause pauses at most
    /// once per command until ActionBeginHandler or ClearAttack sets it back to 0.
    /// </summary>
    private float m_fCurrPauseTime;



    /// <summary>
    /// GetDamage applies these as (1 + value) multipliers, so 0 leaves the base attack unchanged
    /// and 0.1 adds ten percent.
    /// </summary>
    public float m_fStuntPer;
    public float m_fMagicPer;
    public float m_fPhysicsPer;
    public float m_fCrtPer;
    public float m_fBrokenArmorPer;

    /// <summary>
    /// Attack increments this on every call, and only CreateBullet reads it: a value of at most 1
    /// switches pausing off there.
    /// </summary>
    private int count = 0;

    /// <summary>
    /// End callback of the started command. ActionEndHandler calls it once and then clears it.
    /// </summary>
    private ModelAttackCommand.DHandlerVoid m_dAttackEndHandler;

    /// <summary>
    /// Reused by SetLocation to hold the run target.
    /// </summary>
    private Point m_pStopPoint = new Point();

    private MoveControl m_cMove;
    /// <summary>
    /// Runs Start first, then creates the emitter if none exists and looks up the sibling
    /// BufferControl and MoveControl.
    /// </summary>
    void Awake()
    {
        this.Start();
        if (this.m_cEmitter == null)
        {
            this.m_cEmitter = new EmitterControl();
            this.m_cEmitter.Init();
        }
        if (this.m_cBuffer == null)
        {
            this.m_cBuffer = this.GetComponent<BufferControl>();
        }

        m_cMove = GetComponent<MoveControl>();
    }

    /// <summary>
    /// Runs after Update, so end effects track the character's final position for the frame.
    /// </summary>
    void LateUpdate()
    {
        this.MoveCEffectsEnd();
    }

    /// <summary>
    /// Type 3 adds stunt attack to half of magic attack (profession 2) or half of physics attack.
    /// Other types use magic or physics alone. The Added values are truncated to integers. Example:
    /// stunt 100, added 20.7, stunt per 0.1 gives (100+20)*1.1 = 132. Physics 80 with per 0 adds
    /// 40, for a total of 172.
    /// </summary>
    private float GetDamage(int type)
    {
        float d = 0.0f;
        if (type == 3)
        {
            d = (Data.Stunt_Attack + (int)Data.AddedStunt_Attack) * (1 + m_fStuntPer);
            if (this.Data.Profession == 2)
            {
                d += (Data.Magic_Attack + (int)Data.AddedMagic_Attack) * (1 + m_fMagicPer) * 0.5f;
            }
            else
            {
                d += (Data.Physics_Attack + (int)Data.AddedPhysics_Attack) * (1 + m_fPhysicsPer) * 0.5f;
            }
        }
        else if (this.Data.Profession == 2)
        {
            d = (Data.Magic_Attack + (int)Data.AddedMagic_Attack) * (1 + m_fMagicPer);
        }
        else
        {
            d = (Data.Physics_Attack + (int)Data.AddedPhysics_Attack) * (1 + m_fPhysicsPer);
        }
        return d;
    }

    /// <summary>
    /// Drops queued commands and the running flag but, unlike ClearAttack, leaves the pause state
    /// alone.
    /// </summary>
    public void StopAttackCmd( )
    {
        m_lattackCommand.Clear();
        m_bAttacking = false;
    }

    /// <summary>
    /// Appends to the end of the queue. ActionBeginHandler consumes commands from the front.
    /// </summary>
    private void CreateAttackCmd(int attackType,Boolean attackCheck, int attackStatus, string action, Vector3 dir, float dis, int endEffectId, int emitterId,  int level, bool isMove, ModelBufferParams buffer1, ModelBufferParams buffer2, ModelBufferParams buffer3, bool isPause, float pauseTime, ModelAttackCommand.DHandler attackStartHandler, ModelAttackCommand.DHandlerVoid attackEndHandler)
    {
        ModelAttackCommand attackCmd = new ModelAttackCommand();
        attackCmd.Action = action;
        attackCmd.AttackCheck = attackCheck;
        attackCmd.AttackType = attackType;
        attackCmd.AttackStatus = attackStatus;
        attackCmd.EndEffectId = endEffectId;
        attackCmd.EmitterId = emitterId;
        attackCmd.Level = level;
        attackCmd.IsMove = isMove;
        attackCmd.MoveDis = dis;
        attackCmd.Buffer1 = buffer1;
        attackCmd.Buffer2 = buffer2;
        attackCmd.Buffer3 = buffer3;
        attackCmd.IsPause = isPause;
        attackCmd.PauseTime = pauseTime;
        attackCmd.Dir = dir;
        attackCmd.AttackStartHandler = attackStartHandler;
        attackCmd.AttackEndHandler = attackEndHandler;
        m_lattackCommand.Add(attackCmd);
    }

    public void Attack(int attackType, Boolean attackCheck, int attackStatus, string action, Vector3 dir, float dis, int endEffectId, int emitterId,  int level, bool isMove, ModelBufferParams buffer1, ModelBufferParams buffer2, ModelBufferParams buffer3, bool isPause, float pauseTime, ModelAttackCommand.DHandler attackStartHandler, ModelAttackCommand.DHandlerVoid attackEndHandler)
    {
        count++;

        // Blocks a new status-4 attack right after a cancelled one while the action is still in
        // status 4. Otherwise m_bContinue is reset and the command is queued.
        if (!this.m_bContinue && this.m_aActionControl.CurrStatus == 4 && attackStatus == 4)
        {
            return;
        }
        this.m_bContinue = true;
        this.CreateAttackCmd(attackType, attackCheck, attackStatus, action, dir, dis, endEffectId, emitterId, level, isMove, buffer1, buffer2, buffer3, isPause, pauseTime, attackStartHandler, attackEndHandler);
        // Only the first command starts an action directly. Commands queued later are started one
        // by one from ActionBeginHandler.
        if (!this.m_bAttacking)
        {
      
            this.m_bAttacking = true;

            this.m_aActionControl.Attack(action, attackStatus, dir, isMove, ActionBeginHandler, CreateBullet, ActionEndHandler);
 
        }

    }

    /// <summary>
    /// Queues a command without start or end callbacks. When idle, it hands the command to the
    /// action control's AddAttackCommand, so no begin, bullet or end handler is registered from
    /// here.
    /// </summary>
    public void AddAttackCommand(int attackType, Boolean attackCheck, int attackStatus, string action, Vector3 dir, float dis, int endEffectId, int emitterId,  int level, bool isMove, ModelBufferParams buffer1, ModelBufferParams buffer2, ModelBufferParams buffer3, bool isPause, float pauseTime)
    {
        this.CreateAttackCmd(attackType, attackCheck, attackStatus, action, dir, dis, endEffectId, emitterId, level, isMove, buffer1, buffer2, buffer3, isPause, pauseTime, null, null);
        if (!this.m_bAttacking)
        {
            
            this.m_bAttacking = true;

            this.m_aActionControl.AddAttackCommand(action, attackStatus, dir, isMove);
            
        }

    }
    /// <summary>
    /// 清除攻击缓存。中断，硬直...
    /// </summary>
    public void ClearAttack()
    {
        m_bAttacking = false;
        m_lattackCommand.Clear();
        m_fCurrPauseTime = 0;
        m_bIsPause = false;
    }

    /// <summary>
    /// Does nothing unless the current command asked for a pause and no pause has yet been applied
    /// for it.
    /// </summary>
    public void AttackPause()
    {
        if (m_bIsPause)
        {
            if (m_fCurrPauseTime == 0)
            {
                m_fCurrPauseTime = m_fPauseTime;
                m_aActionControl.tree.Pause(m_fCurrPauseTime / 1000);
            }
        }

    }
    public void SetProfession(int profession)
    {

    }

    /// <summary>
    /// Keeps m_fCurrEffectTime as the largest TotalTime seen. A null model is ignored.
    /// </summary>
    private void SetCurrEffectTimeOfBufferId(ModelBuffer model)
    {
        if (model != null)
        {
            if (this.m_fCurrEffectTime < model.TotalTime())
            {
                this.m_fCurrEffectTime = model.TotalTime();
            }
        }
    }

    /// <summary>
    /// 攻击动作开始
    /// </summary>
    public void ActionBeginHandler()
    {
        if(m_lattackCommand.Count>0)
        {
            // Commands are only consumed while the action control is in status 4 or 5. In any
            // other status the queue is left untouched.
            if (this.m_aActionControl != null && ( this.m_aActionControl.CurrStatus == 4 || this.m_aActionControl.CurrStatus == 5))
            {
                ModelAttackCommand attack = this.m_lattackCommand[0];
                this.m_lattackCommand.RemoveAt(0);

                this.m_iCurrEmitterId = attack.EmitterId;
                this.m_iCurrEffectId = attack.EndEffectId;
                this.m_fCurrEffectTime = 0;

                this.m_bAttackCheck = attack.AttackCheck;
                this.m_iCurrAttackType = attack.AttackType;

                Level = attack.Level;
                // The character travels the command's distance plus the attack distance over the
                // animation length. Example: MoveDis 50, attack distance 30 and length 0.4 give d
                // 80 and speed 200. When facing left, the stop point is x minus 80.
                if (attack.MoveDis > 0 && this.m_aActionControl.tree.Length > 0)
                {
                    float d = attack.MoveDis + this.m_aActionControl.GetAttackDis();
                    float speed = d / this.m_aActionControl.tree.Length;
                    Vector3 position = transform.position;
                    int nor = 1;
                    if (this.m_aActionControl.CurrDir().x <0) {
                        nor = -1; 
                    }
                    position.x = position.x + (nor * d);

                    this.AddStopPointMove(this.m_aActionControl.CurrDir(), speed, position);

                }
                this.m_bIsPause = attack.IsPause;
                this.m_fPauseTime = attack.PauseTime;

                if (this.m_cBuffer != null)
                {
                    // When the second buffer has effect id 2050, the first buffer's Time is
                    // replaced by its Param3 before it is created.
                    if (attack.Buffer1 != null && attack.Buffer2 != null && attack.Buffer2.EffectId == 2050)
                    {
                        attack.Buffer1.Time = attack.Buffer1.Param3;
                    }
                    ModelBuffer buffer1 = this.m_cBuffer.CreateBuffer(attack.Buffer1);
                    ModelBuffer buffer2 = this.m_cBuffer.CreateBuffer(attack.Buffer2);
                    ModelBuffer buffer3 = this.m_cBuffer.CreateBuffer(attack.Buffer3);

                    // Buffers with id 2050 do not extend the end-effect time.
                    if (buffer1 != null && buffer1.Id != 2050)
                    {
                        this.SetCurrEffectTimeOfBufferId(buffer1);
                    }
                    if (buffer2 != null && buffer2.Id != 2050)
                    {
                        this.SetCurrEffectTimeOfBufferId(buffer2);
                    }
                    if (buffer3 != null && buffer3.Id != 2050)
                    {
                        this.SetCurrEffectTimeOfBufferId(buffer3);
                    }
                }
                this.m_dAttackEndHandler = attack.AttackEndHandler;

                this.m_fCurrPauseTime = 0;
                // Damage is fixed when the action begins, and bullets fired later for this command
                // use these stored values.
                this.m_fDamage = this.GetDamage(attack.AttackType);
                this.m_fAddDamage = (int)this.Data.AddedDamage;

                if (attack.AttackStartHandler != null)
                {
                    string type = this.m_aActionControl.AnimationTreeState;
                    float distance = this.m_aActionControl.GetAttackDis() + attack.MoveDis;
                    attack.AttackStartHandler(distance, type, attack.Dir);
                }

                // While the character is moving in status 4, the move direction replaces the
                // attack direction and the movement is zeroed. The angle is atan(|y|/x) in
                // degrees, so a negative x gives a negative angle.
                if (m_cMove != null && m_cMove.Moveing && attack.AttackStatus == 4 && this.m_aActionControl.CurrStatus == 4)
                {
                    attack.Dir.x = m_cMove.MoveDir.x;
                    attack.Dir.y = m_cMove.MoveDir.y;
                    float rate = 0;
                    m_cMove.MoveDir = Vector3.zero;
                    if (attack.Dir.x != 0)
                    {
                        // Example: direction (1, 0.3) gives about 16.7 degrees and (-1, 0.3) about
                        // -16.7. Both turn the character unless the state is Attack_01. (1, 1)
                        // gives 45 and a purely vertical direction gives 90, so both cancel.
                        rate =  Mathf.Atan(Mathf.Abs(attack.Dir.y) / attack.Dir.x) * Mathf.Rad2Deg;
                    }
                    else if(attack.Dir.y != 0)
                    {
                        rate = 90;
                    }
                    // A cancelled attack clears the whole queue and blocks the next status-4
                    // Attack call through m_bContinue.
                    if (rate >= 30 || rate <= -30)
                    {
                        if (m_aActionControl.CurrStatus == 4)
                        {
                            this.m_bAttacking = false;
                            this.ClearAttack();
                            m_bContinue = false;
                            return;
                        }
                    }
                    else if (rate < 30 && m_aActionControl.AnimationTreeState != "Attack_01" )
                    {
                        this.m_aActionControl.SetDir(attack.Dir.x, attack.Dir.y);
                    }
                }

                attack = null;

                // The next command is started while still queued. Its own ActionBeginHandler call
                // removes it, which chains the queue one action at a time.
                if (this.m_lattackCommand.Count > 0)
                {
                    attack = this.m_lattackCommand[0];

                    this.m_aActionControl.Attack(attack.Action, attack.AttackStatus, attack.Dir, attack.IsMove, ActionBeginHandler, CreateBullet, ActionEndHandler);
                }
                else
                {
                    this.m_bAttacking = false;
                }
            }
        }
    }

    /// <summary>
    /// Stops each tracked effect once RunTime seconds have passed since BeginTime. Until then it
    /// keeps the effect attached to the character.
    /// </summary>
    private void MoveCEffectsEnd()
    {
        foreach(EndEffectModel model in this.m_cEffects)
        {
            if (model != null && model.CEffect!= null)
            {
                if (Time.time - model.BeginTime >= model.RunTime)
                {
                    model.CEffect.Stop();
                    model.CEffect = null;
                }
                else
                {
                    SetEffectPosition(model.CEffect, model.Data, model.Dir);
                }
            }
        }
    }

    public void setEndEffectsVisibale( bool Visible )
    {
        foreach (EndEffectModel model in this.m_cEffects)
        {
            if (model != null && model.CEffect != null && model.CEffect.SpriteRender != null)
            {
                model.CEffect.SpriteRender.visible = Visible;
            }
        }
    }

    /// <summary>
    /// The effect sits at the character position plus the named sprite part's offset and the
    /// model's X_Dis and Y_Dis. Only x offsets are mirrored by dir. Example: part x 10, X_Dis 5 and
    /// dir -1 place it 15 to the left.
    /// </summary>
    private void SetEffectPosition(EffectControl cEffect, ModelEffect model, int dir)
    {
        if (cEffect != null)
        {
            Vector3 position = this.transform.position;
            if (model != null)
            {
                EasyMotion2D.SpriteTransform transform = null;
                if (model.Colligation != null && model.Colligation != string.Empty)
                {
                    transform = this.m_aActionControl.SpriteRender.GetSpriteTransform(model.Colligation);
                }
                if (transform!=null)
                {
                    position.x = position.x + dir * transform.position.x;
                    position.y = position.y + transform.position.y;
                }
                position.x = position.x + dir * model.X_Dis;
                position.y = position.y + model.Y_Dis;
            }
            cEffect.gameObject.transform.position = position;
        }
    }

    /// <summary>
    /// Stores the effect in the first slot whose effect is null, creating the slot object when
    /// needed. Null arguments are ignored.
    /// </summary>
    private void PushCEffect(EffectControl cEffect, ModelEffect data, float time, int dir)
    {
        if (cEffect != null && data != null)
        {
            int i = 0;
            //寻找可用模型
            EndEffectModel model = null;
            for (; i < m_cEffects.Length; i++)
            {
                model = m_cEffects[i];
                if (model == null)
                {
                    model = new EndEffectModel();
                }
                if (model.CEffect == null)
                {
                    break;
                }
            }
            if (model == null)
            {
                model = new EndEffectModel();
            }
            // When i reached the array length, every slot is busy and the effect is not tracked,
            // so it is neither moved nor stopped here.
            if (i < m_cEffects.Length)
            {
                model.CEffect = cEffect;
                model.BeginTime = Time.time;
                model.RunTime = time;
                model.Data = data;
                model.Dir = dir;
                m_cEffects[i] = model;
            }
        }
    }

    /// <summary>
    /// Only the x and y of the stop point are passed on.
    /// </summary>
    public void AddStopPointMove(Vector3 vdir, float speed, Vector3 stopPoint)
    {
        Point point = new Point();

        point.x = stopPoint.x;
        point.y = stopPoint.y;

        this.m_aActionControl.AddStopPointMove(speed, vdir, point);

    }
    public string GetCurrState()
    {
        return this.m_aActionControl.AnimationTreeState;
    }
    /// <summary>
    /// 发射子弹
    /// </summary>
    public void CreateBullet(int emitterId, ref long StartSessionID)
    {
        // The incoming session id is saved before CreatEmitter can change it through the ref
        // parameter, so the message sends the starting id.
        long _SessionId = StartSessionID;

        // A positive emitterId argument overrides the current command's emitter. Nothing fires
        // unless the current command's own emitter id is positive.
        int id = this.m_iCurrEmitterId;
        if (emitterId > 0)
        {
            id = emitterId;
        }
        if (this.m_iCurrEmitterId > 0)
        {
            float distance = this.m_aActionControl.GetAttackDis();
            if (this.m_cEmitter == null)
            {
                this.m_cEmitter = new EmitterControl();
                this.m_cEmitter.Init();
            }
            if (count <= 1)
            {
                m_bIsPause = false;
            }
            int nor = 1;
            if (this.m_aActionControl.CurrDir().x < 0)
            {
                nor = -1;
            }
            // With pausing on, this component is passed in one of the last arguments. Otherwise
            // null is passed there.
            if (this.m_bIsPause)
            {
                this.m_cEmitter.CreatEmitter(this.SessionId, this.Target, this.m_iCurrAttackType, nor, id, base.transform.position.x, base.transform.position.y, base.transform.position.y, Level, m_fDamage, m_fAddDamage, distance, this.m_bAttackCheck, this, null, ref StartSessionID);
            }
            else
            {
                this.m_cEmitter.CreatEmitter(this.SessionId, this.Target, this.m_iCurrAttackType, nor, id, base.transform.position.x, base.transform.position.y, base.transform.position.y, Level, m_fDamage, m_fAddDamage, distance, this.m_bAttackCheck, null, null, ref StartSessionID);
            }
            // Bullet creation is reported only in scene types 1 and 2, and only for attack-checked
            // commands.
            if (this.m_sSceneControl.SceneType == 1 || this.m_sSceneControl.SceneType == 2)
            {
                if (m_bAttackCheck)
                {
                    CClientSendMessage.SendCreateBullet(this.SessionId, id, _SessionId);
                }
            }
        }
    }
    /// <summary>
    /// 处理动作结束。
    /// </summary>
    public void ActionEndHandler()
    {
        // Ending the action empties the queue and clears the running flag, so the next Attack
        // starts a fresh action.
        this.m_bContinue = true;

        this.m_bAttacking = false;
        this.m_lattackCommand.Clear();
        if (this.m_iCurrEffectId > 0)
        {
            this.m_mCurrEffect = this.GetEffectModel(this.m_iCurrEffectId);
            if (this.m_mCurrEffect != null)
            {
                EffectControl effect = this.m_sSceneControl.GetEffect();
                if (effect != null)
                {
                    int nor = 1;
                    if (this.m_aActionControl.CurrDir().x < 0)
                    {
                        nor = -1;
                    }
                    // The effect is drawn at depth y plus 30, ahead of the character's own depth
                    // band.
                    effect.SetDePth((int)base.transform.position.y + this.m_iBufferDepth);
                    float time = this.m_mCurrEffect.Time;
                    // A positive buffer time replaces the effect model's time. The effect plays
                    // one unit longer than the time used for tracking.
                    if (m_fCurrEffectTime > 0)
                    {
                        time = m_fCurrEffectTime;
                    }
                    effect.PlayEffect(m_mCurrEffect.Name, time + 1, m_mCurrEffect.RenderMode, nor, base.transform.position.x, base.transform.position.y);
                    SetEffectPosition(effect, this.m_mCurrEffect, nor);
                    this.PushCEffect(effect, this.m_mCurrEffect, time, nor);
                }
            }
        }
        if (this.m_dAttackEndHandler != null)
        {
            this.m_dAttackEndHandler();
            this.m_dAttackEndHandler = null;
        }
    }

    /// <summary>
    /// Returns the cached model when its id matches. Otherwise it asks the scene control, using the
    /// current effect id.
    /// </summary>
    private ModelEffect GetEffectModel(int effectId)
    {
        if (this.m_mCurrEffect != null && effectId == this.m_mCurrEffect.Id)
        {
            return this.m_mCurrEffect;
        }
        return this.m_sSceneControl.GetEffectModelById(this.m_iCurrEffectId);
    }


    /// <summary>
    /// Preloads both bullets of an emitter. Emitter id 0 or less does nothing, and the emitter is
    /// created on first use.
    /// </summary>
    public void InitBullet(int emitterId)
    {
        if (emitterId > 0)
        {
            if (this.m_cEmitter == null)
            {
                this.m_cEmitter = new EmitterControl();
                this.m_cEmitter.Init();
            }
            ModelEmitter emitter = this.m_cEmitter.GetMEmitter(emitterId);
            if (emitter != null)
            {
                ModelBullet bullet = this.m_cEmitter.GetMBullet1(emitter.Bullet_Id_1);
                this.InitBullet(bullet);
                bullet = this.m_cEmitter.GetMBullet2(emitter.Bullet_Id_2);
                this.InitBullet(bullet);
            }
        }
    }

    /// <summary>
    /// Fills an empty Effect_Name from the effect model with the same Effect_Id, caching it on the
    /// bullet model, then asks the scene control for a bullet of that name.
    /// </summary>
    public void InitBullet(ModelBullet model)
    {
        if (model != null && this.m_sSceneControl != null)
        {
            if (model.Effect_Name == null || model.Effect_Name == string.Empty)
            {
                ModelEffect effect = this.m_sSceneControl.GetEffectModelById(model.Effect_Id);
                if (effect != null)
                {
                    model.Effect_Name = effect.Name;
                }
            }
            this.m_sSceneControl.GetCBullet(model.Effect_Name);
        }
    }

    public void SetLocation(Vector3 vLocation)
    {

        float distance = AreaMath.getDis(vLocation , transform.position);
        // Targets within three frames of travel snap into place. Farther ones run there at twice
        // the action control's speed.
        if (distance < m_aActionControl.Speed * Time.deltaTime * 3)
        {
            this.m_aActionControl.SetLocation(vLocation);
            return;
        }
        this.m_pStopPoint.x = vLocation.x;
        this.m_pStopPoint.y = vLocation.y;
        this.m_aActionControl.AddMoveCommand("run", this.m_aActionControl.Speed * 2, Vector3.zero, this.m_pStopPoint, 1);

    }
    /// <summary>
    /// Uses the same snap threshold as SetLocation. Example: speed 300 at deltaTime 0.02 means any
    /// point closer than 18 counts.
    /// </summary>
    public bool IsOnceLocation(Vector3 vLocation)
    {
        float distance = AreaMath.getDis(vLocation, transform.position); 
        if (distance < m_aActionControl.Speed * Time.deltaTime * 3)
        { 
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns -1 when the action control faces left, otherwise 1, including for a zero direction.
    /// </summary>
    public int GetCurrDir()
    { 
        if (this.m_aActionControl.CurrDir().x < 0)
        {
            return -1;  
        }
        return 1; 
    }
    /// <summary>
    /// Releases the emitter's objects and drops every reference this component holds, including
    /// queued commands, tracked effects and the end callback.
    /// </summary>
    public void DestoryAll()
    {
        this.m_cBuffer = null;
        if (this.m_cEmitter != null)
        {
            this.m_cEmitter.DestoryAll();
            this.m_cEmitter = null;
        }
        this.m_mCurrEffect = null;
        for (int i = 0; i < this.m_lattackCommand.Count; i++)
        {
            this.m_lattackCommand[i] = null;
        }
        
        this.m_lattackCommand.Clear();

        for (int i = 0; i < this.m_cEffects.Length; i++)
        {
            this.m_cEffects[i] = null;
        }
        this.m_dAttackEndHandler = null;
    }

}
