/*
 * Moves one character through its ActionControl component in three modes picked by a move-config
 * record: steady running, pulsed running that switches between running and pausing on random
 * timers, and a flash move that hides the character while it travels. AddModel loads move configs
 * into a dictionary keyed by id, and GetModel reads them back. BeginMove(id, ...) copies speed,
 * stop point, direction and end callback into fields, then dispatches on the record's Type. Local
 * commands send a network message when IsSendMsg is set. The *Msg methods apply received
 * positions: they snap when close, or run at a higher speed toward the reported spot and queue the
 * real command behind it. Speed buffs raise m_fSpeed and scale the run animation's playback speed,
 * and ResumeSpeed undoes both when the object is disabled or destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using EasyMotion2D;

#region 角色移动组件，提供平均速度移动（走）、脉冲式移动（跑）和闪现移动
/// <summary>
/// Holds one character's stop point, direction, speed and pulse timers as shared fields. Each
/// public entry point writes some of these fields and then calls into ActionControl, so later calls
/// see the values left by the last writer.
/// </summary>
public class MoveControl : ControlActionBase
{
    /// <summary>
    /// Receives the ModelGameObject that the scene control returns for this SessionId once a move
    /// ends; MoveEndHandler invokes it.
    /// </summary>
    public delegate void DHandlerMove(ModelGameObject obj);
    /// <summary>
    /// Stays 200 until InitSpeed, BeginMove(id, ...), AddSpeed or ResumeSpeed replace it with the
    /// config's Move_Speed, plus m_iAddSpeed in the buff paths.
    /// </summary>
    public float m_fSpeed = 200f;//速度
    public string m_sRunAction = "run";//跑动作
    public readonly string m_sWalkAction = "run";//走动作
    public readonly string m_sStandAction = "stand";//Stand动作
    public readonly string m_sReadyAction = "ready";
    /// <summary>
    /// May be null. SetLocation and StopMoveMsg overwrite it in place, while BeginMove(id, ...)
    /// replaces it with the caller's Point object, so those in-place writes then land in the
    /// caller's instance.
    /// </summary>
    private Point m_pStopPoint;//终点
    /// <summary>
    /// Set only by the message-driven moves. SkillStopMoveMsg uses it as the facing for the skill
    /// stand.
    /// </summary>
    private Vector3 m_vCurrDir;//当前方向

    private readonly string m_sInterim = "interim";
    private readonly string m_sIntermission = "intermission";

    /// <summary>
    /// Reused by BeginCityMoveMsg for every received destination instead of allocating a new Point;
    /// OnDestroy drops it.
    /// </summary>
    protected Point mPoint = new Point();

    public Vector3 MoveDir
    {
        get { return m_vMoveDir; }    //输入角色向量
        set { m_vMoveDir = value; }
    }

    public bool Moveing
    {
        get { return m_bMove; }              //当前状态返回角色移动状态
        set { m_bMove = value; }
    }

    private Vector3 m_vMoveDir;
    private bool m_bMove;

    //移动间隔
    private float m_fIntermissionBegin;//移动间隔开始时间
    /// <summary>
    /// Length of the current run or pause phase in seconds, derived from millisecond config values
    /// multiplied by 0.001.
    /// </summary>
    private float m_fIntermissionTime;  //移动间隔时间
    /// <summary>
    /// Run-phase bounds in milliseconds, taken from Min_Time and Max_Time. Update only drives the
    /// pulse cycle while the minimum is below the maximum.
    /// </summary>
    private long m_lMinTime;            //最小间隔时间
    private long m_lMaxTime;            //最大间隔时间
    private float m_fMinIntermissionTime;//停止最小间隔时间
    private float m_fMaxIntermissionTime;//停止最大间隔时间
    private bool m_bIntermission;       //开启移动间隔
    /// <summary>
    /// 1 while in a run phase, 2 while in a pause phase. Update flips it each time the phase timer
    /// expires.
    /// </summary>
    private int m_iIntermissionState;   //状态机;

    /// <summary>
    /// Cache of move configs by id. Only AddModel fills it, and GetModel returns null for ids it
    /// does not contain.
    /// </summary>
    private Dictionary<int, ModelMove> mMoveList = new Dictionary<int, ModelMove>();

    private readonly string m_sTreeRunState = "Run";     //动作控制器 节点  动作Run
    private SpriteAnimationState m_runState;    //动作状态机器
    /// <summary>
    /// After the first successful lookup, holds the run animation's base playback speed. Buff
    /// scaling multiplies this base rather than the current speed, so repeated AddSpeed calls don't
    /// compound.
    /// </summary>
    private float m_fRunStateSpeed = -100f;     //速度
    /// <summary>
    /// Flat bonus on top of the config speed. It survives later BeginMove(id, ...) calls until
    /// AddSpeed replaces it or ResumeSpeed zeroes it.
    /// </summary>
    private int m_iAddSpeed = 0;                //附加速度
    /// <summary>
    /// Also sent in every walk-stop message through CurrMoveType.
    /// </summary>
    private int m_iCurrMoveType;                //移动类型1,匀速;2,脉冲

    //角色移速buff选择相关变量
    private bool m_bYinShen = false;        //隐身状态
    /// <summary>
    /// The config id of the last BeginMove(id, ...). The buff paths fall back to Data.Move while it
    /// is still zero.
    /// </summary>
    private int m_currMoveId = 0;           //AddSpeed计算相关变量

    /// <summary>
    /// Resolves ActionControl and creates the stop point before any move can run. It also sets
    /// stand as the default action, which Stand() later uses.
    /// </summary>
    private void Awake()
    {
        Start();
        if (m_aActionControl == null) { m_aActionControl = GetComponent<ActionControl>(); }
        m_pStopPoint = new Point();
        m_aActionControl.DefaultAction = m_sStandAction;
    }

    /// <summary>
    /// One-shot callback; MoveEndHandler clears it after invoking it.
    /// </summary>
    MoveControl.DHandlerMove m_endHandler;//移动方向上的回调方法 整合拾取物品和Monster透射

    /// <summary>
    /// Each frame, keeps the buff effect on the character, advances the pulsed-move timers, and
    /// fires any pending end callback once the character has stopped running or walking.
    /// </summary>
    private void Update()
    {
        if (m_cEffect != null && m_cEffect.Visible)
        {
            m_cEffect.transform.position = transform.position;
        }

        // Equal or inverted bounds switch pulsing off at once. A config with Min_Time equal to
        // Max_Time therefore moves as the single Move that BeginIntermission started.
        if (m_bIntermission && m_lMinTime < m_lMaxTime)//移动间隔等待开启 且 时间小
        {
            // Leaving Run, Walk or Leap (for example into a skill, a hit or stand) cancels pulsing
            // for good; only a fresh BeginIntermission restarts it.
            if (m_aActionControl.CurrStatus == SceneEnum.actor_status.Run ||
                m_aActionControl.CurrStatus == SceneEnum.actor_status.Walk ||
                m_aActionControl.CurrStatus == SceneEnum.actor_status.Leap)
            {
                // Example: Min_Time 300 and Max_Time 800 give a run phase of 0.3 to 0.799 s, since
                // integer Random.Range excludes its maximum.
                if (Time.time - m_fIntermissionBegin > m_fIntermissionTime)
                {
                    if (m_iIntermissionState == 1)
                    {
                        m_iIntermissionState = 2;
                        // Run phase over: play the pause action in the current facing.
                        m_aActionControl.Intermission(m_sIntermission, m_aActionControl.CurrDir());
                        // Pause length comes from Wait_Min_Time and Wait_Max_Time, with the same
                        // millisecond-to-second scaling.
                        m_fIntermissionTime = GetRamdom((int)m_fMinIntermissionTime, (int)m_fMaxIntermissionTime) * 0.001f;
                    }
                    else
                    {
                        m_iIntermissionState = 1;
                        m_fIntermissionTime = GetRamdom((int)m_lMinTime, (int)m_lMaxTime) * 0.001f;
                        // Pause over: run again in the current facing toward the same stop point,
                        // re-attaching MoveEndHandler as the trigger.
                        m_aActionControl.Move(m_sRunAction, m_fSpeed, m_aActionControl.CurrDir(), m_pStopPoint, new AnimationTrigger(MoveEndHandler));
                    }
                    // Restarts the phase clock so the new duration is measured from now.
                    m_fIntermissionBegin = Time.time;
                }
            }
            else
            {
                m_bIntermission = false;
            }
        }
        else
        {
            m_bIntermission = false;
        }

        // Once the action is no longer Run or Walk, this calls MoveEndHandler every frame until
        // the handler clears itself. That needs m_sSceneControl to be non-null.
        if (m_endHandler != null)//CTD出bug点
        {
            if (m_aActionControl.CurrStatus != SceneEnum.actor_status.Run && m_aActionControl.CurrStatus != SceneEnum.actor_status.Walk)//未在执行Run或Walk动作
                MoveEndHandler();
        }
    }

    /// <summary>
    /// 发包
    /// </summary>
    private IEnumerator StartPing()//暂时关闭
    {
        while (true)
        {
            float time = UnityEngine.Random.Range(1, 10);
            yield return new WaitForSeconds(time * 0.001f);
        }
    }

    /// <summary>
    /// 在指定范围内产生随机数
    /// </summary>
    public int GetRamdom(int min, int max)
    {
        // Integer overload of Unity's Random.Range, so max is exclusive.
        return Random.Range(min, max);
    }

    //策划改变AddSpeed所有小锁相关的组件调用在MoveControl里边
    /// <summary>
    /// 加速接口  角色速度调用接口
    /// </summary>
    /// <param name="percent"></param>
    /// <param name="effectId"></param>
    public void AddSpeedPercent(float percent, int effectId)
    {
        // Turns a fraction of the base config speed into a flat bonus. Example: Move_Speed 200 and
        // percent 0.25 give 50, which is passed to AddSpeed. The int cast truncates. With no
        // config found the bonus becomes 0, but the effect still plays.
        int speed = 0;
        //解决角色无移动能力时 调用移速CTD问题
        if (m_currMoveId <= 0)
        {
            // Before any BeginMove(id, ...), the actor's default move id is used.
            m_currMoveId = Data.Move; //重新赋值前端速度
        }
        if (m_currMoveId > 0)
        {
            ModelMove model = GetModel(m_currMoveId);
            if (model != null) { speed = (int)(model.Move_Speed * percent); }
        }
        AddSpeed(speed, effectId);
    }

    /// <summary>
    /// 加速接口  角色速度调用接口
    /// </summary>
    public void AddSpeed(int addSpeed, int effectId)
    {
        //解决角色无移动能力时 调用移速CTD问题
        if (m_currMoveId <= 0)
        {
            m_currMoveId = Data.Move;  //重新赋值前端速度
        }
        // Replaces the previous bonus rather than adding to it.
        m_iAddSpeed = addSpeed;
        float speedPercent = 0f;
        if (m_currMoveId > 0)
        {
            ModelMove model = GetModel(m_currMoveId);
            if (model != null)
            {
                // Example: Move_Speed 200 with bonus 50 gives m_fSpeed 250 and speedPercent 0.25.
                // A negative bonus slows both the movement and the animation.
                m_fSpeed = model.Move_Speed + m_iAddSpeed;
                speedPercent = m_iAddSpeed * 1.0f / model.Move_Speed;
            }
        }
        // Resolves the run animation state only once. It reads the actor's "Run" tree entry, which
        // is a path, and uses its file name as the clip key into the SpriteAnimation.
        if (m_runState == null)
        {
            SpriteAnimation animator = m_aActionControl.tree.m_SpriteAnimation;
            if (animator != null)
            {
                string ret = CDataMgr.Actor.GetData<string>(Data.Actor, m_sTreeRunState); //动作树节点
                if (ret != null)
                {
                    string name = Path.GetFileName(ret);
                    if (name != null)
                        m_runState = animator[name];

                }
            }

            if (m_runState != null)
            {
                // Captures the unscaled playback speed before any buff touches it.
                m_fRunStateSpeed = m_runState.speed;
            }
        }
        if (m_runState != null)
        {
            // Example: base playback speed 1.0 with speedPercent 0.25 gives 1.25, so the animation
            // keeps pace with the faster movement.
            m_runState.speed = m_fRunStateSpeed * (1 + speedPercent);
        }
        // Pushes the final speed into ActionControl for current and later moves.
        m_aActionControl.Speed = m_fSpeed;
        PlayEffect(effectId);
    }

    /// <summary>
    /// 根据状态名获取动画状态
    /// </summary>
    public SpriteAnimationState GetStateByName(string name)
    {
        if (m_aActionControl != null)
        {
            SpriteAnimation animator = m_aActionControl.tree.m_SpriteAnimation;
            if (animator != null)
            {
                string clipName = GetClipNameByState(name);
                return animator[clipName];
            }
        }
        return null;
    }

    /// <summary>
    /// Scans the tree's animation nodes in order and returns the clip of the first node whose name
    /// matches; returns null when none matches.
    /// </summary>
    public string GetClipNameByState(string state)
    {
        if (m_aActionControl != null && m_aActionControl.tree != null && m_aActionControl.tree.mAnimationNodes != null)
        {
            foreach (AnimationNodeIns node in m_aActionControl.tree.mAnimationNodes)
            {
                if (node != null && node.mNode.m_Name == state)
                {
                    return (node.mNode as AnimationStatus).m_AnimationName;
                }
            }
        }
        return null;
    }

    /// <summary>    
    /// 播放特效
    /// </summary>
    public void PlayEffect(int effectId)
    {
        // Reuses the current effect while it exists. PlayEffectHandler clears the field when
        // playback ends, so the next call fetches a fresh effect from the scene.
        if (m_cEffect == null)
        {
            m_cEffect = m_sSceneControl.GetEffect();
        }
        if (m_cEffect != null)
        {
            // Plays at the character's current position; Update then keeps the effect following
            // the character while it is visible.
            m_cEffect.PlayEffect(effectId, 1, transform.position.x, transform.position.y, PlayEffectHandler);
        }
    }

    /// <summary>    
    /// 特效播放结束回调
    /// </summary>
    public void PlayEffectHandler()
    {
        // Playback-finished callback passed to PlayEffect; clearing the field stops Update from
        // repositioning it.
        m_cEffect = null;
    }

    /// <summary>
    /// 关闭特效
    /// </summary>
    public void StopEffect()
    {
        if (m_cEffect != null && m_cEffect.Visible)
        {
            m_cEffect.Stop();
        }
    }

    private EffectControl m_cEffect;

    /// <summary>
    /// 对象隐藏事件（每次调用CLoadPerform.Show(false)此方法都会执行）
    /// </summary>
    private void OnDisable()
    {
        // Removes any speed buff when hidden, so the object comes back at base speed.
        ResumeSpeed();
    }

    /// <summary>
    /// 对象销毁事件（每次调用CLoadPerform.Release()此方法都会执行）
    /// </summary>
    private void OnDestroy()
    {
        ResumeSpeed();
        if (m_aActionControl != null && m_aActionControl.tree != null)
        {
            // Restores normal opacity and blending, which YinShen changes for the player's own
            // character.
            m_aActionControl.tree.SetAlpha(1f);
            m_aActionControl.tree.SetRenderMode(RRenderModelAsset.RenderMode.m_AlphaBlend);
            m_aActionControl.tree.SetColored = false;
        }
        mPoint = null;
    }

    /// <summary>
    /// 恢复速度
    /// </summary>
    public void ResumeSpeed()
    {
        // Resets the bonus first, so a later AddSpeed starts from zero. Speed and animation are
        // only restored when a config id is known.
        m_iAddSpeed = 0;
        if (m_currMoveId > 0)
        {
            ModelMove model = GetModel(m_currMoveId);
            if (model != null)
            {
                m_fSpeed = model.Move_Speed;
            }
            if (m_runState != null && m_runState.speed != m_fRunStateSpeed)
            {
                m_runState.speed = m_fRunStateSpeed;
            }
        }
        // ActionControl gets m_fSpeed even when no config was found, and then keeps whatever
        // m_fSpeed already held.
        if (m_aActionControl != null && m_aActionControl.Speed != m_fSpeed)
            m_aActionControl.Speed = m_fSpeed;
    }

    /// <summary>
    /// 初始化速度
    /// </summary>
    public void InitSpeed()
    {
        // Uses the actor's default move id. If AddModel never loaded that id, m_fSpeed keeps its
        // current value.
        if (Data != null)
        {
            ModelMove model = GetModel(Data.Move);
            if (model != null)
            {
                m_fSpeed = model.Move_Speed;
            }
        }
    }

    /// <summary>
    /// 直线移动
    /// </summary>
    public void Interim(Vector3 vdir, float speed, Point stopPoint, ActionControl.DHandler endHandler)
    {
        // Starts a straight-line interim action. The outgoing message carries only the sign of the
        // x facing.
        if (m_aActionControl != null)
        {
            m_aActionControl.Init(m_sInterim, vdir, speed, stopPoint, endHandler);
            if (IsSendMsg)
            {
                // Example: a facing of (-0.7, 0.7) is sent as -1; zero or positive x is sent as 1.
                int dir = 1;
                if (m_aActionControl.CurrDir().x < 0)
                {
                    dir = -1;
                }
                CClientSendMessage.SendInterim(SessionId, dir, 0f, null);
            }
        }
    }

    /// <summary>
    /// 直线移动
    /// </summary>
    public void InterimMsg(int dir, float speed, Point stopPoint)
    {
        if (m_aActionControl != null)
        {
            // Rebuilds the direction as (dir, 1, 0) from the received sign and starts the interim
            // action with no end callback.
            Vector3 mDir = Vector3.zero;
            mDir.y = 1f;
            mDir.x = dir;
            m_aActionControl.Init(m_sInterim, mDir, speed, stopPoint, null);
        }
    }

    /// <summary>
    /// 移动到目的点
    /// </summary>
    public void BeginMove()
    {
        // During a skill that allows movement, this moves through the skill path and returns.
        // Otherwise it runs only if ActionControl allows it.
        if (!Working) { return; }
        if (m_aActionControl.CurrStatus == SceneEnum.actor_status.Skill && m_aActionControl.BSkillMove)
        {
            m_aActionControl.SkillMove(m_fSpeed, m_vMoveDir, m_pStopPoint);
            if (IsSendMsg)
            {
                CClientSendMessage.SendSkillWalk(SessionId, transform.position, m_vMoveDir, m_fSpeed);
            }
            return;
        }
        if (m_aActionControl.CanMove(m_sRunAction, m_fSpeed, m_vMoveDir))
        {
            m_aActionControl.Move(m_sRunAction, m_fSpeed, m_vMoveDir, m_pStopPoint, null);
            Moveing = true;
            if (IsSendMsg)
            {
                Vector3 end = Vector3.zero;
                // The end point stays zero when there is no stop point; z becomes 1 only together
                // with real coordinates. The receiving BeginMoveMsg treats zero x and y as "no
                // stop point".
                if (m_pStopPoint != null)
                {
                    end.x = m_pStopPoint.x;
                    end.y = m_pStopPoint.y;
                    end.z = 1f;
                }
                // The final argument is the move type: 1 here, 2 in BeginIntermission and 3 in
                // FlashMove.
                CClientSendMessage.SendWalk(SessionId, transform.position, m_vMoveDir, m_fSpeed, end, 1);
            }
        }
    }

    /// <summary>
    /// 移动结束回调
    /// </summary>
    public void MoveEndHandler()
    {
        // Looks up the character's game object, hands it to the stored callback, then clears the
        // callback so it fires once.
        if (m_endHandler != null && m_sSceneControl != null)
        {
            m_endHandler(m_sSceneControl.GetGameObject(SessionId));
            m_endHandler = null;
        }
    }

    /// <summary>
    /// 闪现移动到目的点
    /// </summary>
    public void FlashMove()
    {
        // Moveing is set even when CanMove then refuses the move.
        if (!Working) { return; }
        Moveing = true;
        if (m_aActionControl.CanMove(m_sRunAction, m_fSpeed, m_vMoveDir))
        {
            // The buff effect is stopped before the character is hidden for the flash.
            StopEffect();
            YinShen();
            m_aActionControl.Move(m_sRunAction, m_fSpeed, m_vMoveDir, m_pStopPoint, new AnimationTrigger(MoveEndHandler));
            if (IsSendMsg)
            {
                Vector3 end = Vector3.zero;
                if (m_pStopPoint != null)
                {
                    end.x = m_pStopPoint.x;
                    end.y = m_pStopPoint.y;
                    end.z = 1f;
                }
                CClientSendMessage.SendWalk(SessionId, transform.position, m_vMoveDir, m_fSpeed, end, 3);
            }
        }
    }

    // 隐身状态
    public bool IsYinShen
    {
        get { return m_bYinShen; }
        set { m_bYinShen = value; }
    }

    // 隐身
    public void YinShen()
    {
        // Picks the friend or enemy list according to Target.
        ModelGameObject gameObj = null;   //模型物体      
        if (Target == (int)UnitTarget.Friend)
        {
            gameObj = m_sSceneControl.GetFriendGamObj(SessionId);
        }
        else
        {
            gameObj = m_sSceneControl.GetEnemyGamObj(SessionId);
        }
        if (gameObj != null)
        {
            gameObj.ShowGameObject(false, false);
            IsYinShen = true;

            // The player's own character stays half-visible with additive blending so the player
            // can still see it. Other characters also lose their name and health display.
            if (SessionId == ClientRole.role_id)
            {
                if (m_aActionControl.SpriteRender != null)
                {
                    m_aActionControl.tree.SetAlpha(0.5f);
                    m_aActionControl.tree.SetRenderMode(RRenderModelAsset.RenderMode.m_Additive);
                    m_aActionControl.tree.SetColored = true;
                    m_aActionControl.SpriteRender.visible = true;
                }
                if (gameObj.CUnderAttack != null)
                {
                    gameObj.CUnderAttack.SetElementVisible(true, 0.5f);
                }
            }
            else
            {
                // 隐藏名字
                if (gameObj.CName != null)
                {
                    gameObj.CName.visiable = false;
                }
                // 隐藏血条
                if (gameObj.CUnderAttack != null)
                {
                    gameObj.CUnderAttack.SetElementVisible(false, 1f);
                }
            }
        }
    }

    // 显示
    public void Display()
    {
        // Returns at once unless YinShen set the hidden state, so calling it repeatedly is
        // harmless.
        if (!IsYinShen) { return; }

        ModelGameObject gameObj = null;   //模型物体      
        if (Target == (int)UnitTarget.Friend)
        {
            gameObj = m_sSceneControl.GetFriendGamObj(SessionId);
        }
        else
        {
            gameObj = m_sSceneControl.GetEnemyGamObj(SessionId);
        }
        if (gameObj != null)
        {
            gameObj.ShowGameObject(true, true);
            IsYinShen = false;
            if (SessionId == ClientRole.role_id)
            {
                m_aActionControl.tree.SetAlpha(1f);
                m_aActionControl.tree.SetRenderMode(RRenderModelAsset.RenderMode.m_AlphaBlend);
                m_aActionControl.tree.SetColored = false;
                if (gameObj.CUnderAttack != null)
                {
                    gameObj.CUnderAttack.SetElementVisible(true, 1f);
                }
            }
            else
            {
                // 显示名字
                if (gameObj.CName != null)
                {
                    gameObj.CName.visiable = true;
                }
                // 显示血条
                if (gameObj.CUnderAttack != null)
                {
                    gameObj.CUnderAttack.SetElementVisible(true, 1f);
                }
            }
        }
    }

    /// <summary>
    /// 移动到目的点
    /// </summary>
    public void BeginMove(int id, Point stopPoint, Vector3 vdir, MoveControl.DHandlerMove endHandler)
    {
        // An id of zero or less falls back to the actor's default move config. An unloaded id
        // makes the whole call a no-op.
        if (!Working) { return; }
        ModelMove model = null;
        if (id > 0)
        {
            model = GetModel(id);
        }
        else
        {
            model = GetModel(Data.Move);
        }
        if (model != null)
        {
            // Remembered so that later buff calls can find the active config.
            m_currMoveId = model.Id;  //解决CTD问题  记录当前角色移速ID
            // Any active bonus carries over onto the new config's base speed.
            m_fSpeed = model.Move_Speed + m_iAddSpeed;
            m_pStopPoint = stopPoint;
            m_vMoveDir = vdir;
            m_endHandler = endHandler;
            m_iCurrMoveType = model.Type;
            // Types 1, 2 and 3 start steady, pulsed or flash movement. Any other type only stores
            // the fields.
            switch (model.Type)
            {
                case 1:
                    BeginMove();
                    break;
                case 2:
                    // Pulse bounds are copied before BeginIntermission, which reads them for the
                    // first run phase.
                    m_lMinTime = model.Min_Time;
                    m_lMaxTime = model.Max_Time;
                    m_fMinIntermissionTime = model.Wait_Min_Time;
                    m_fMaxIntermissionTime = model.Wait_Max_Time;
                    BeginIntermission();
                    break;
                case 3:
                    FlashMove();
                    break;
            }
        }
    }

    /// <summary>
    /// 当前移动类型
    /// </summary>
    public int CurrMoveType
    {
        get { return m_iCurrMoveType; }
    }

    /// <summary>
    /// 平均速度移动同步处理
    /// </summary>
    public void averageMoveMsg()
    {
    }

    /// <summary>
    /// 脉冲式移动同步处理
    /// </summary>
    public void intermissionMoveMsg()
    {
    }

    /// <summary>
    /// 闪现移动同步处理
    /// </summary>
    public void flashMoveMsg()
    {
        // Applies the visual side of a remote flash move: stop the effect, then hide.
        StopEffect();
        YinShen();
    }

    /// <summary>
    /// 启动脉冲式移动
    /// </summary>
    public void BeginIntermission()
    {
        if (!Working) { return; }
        // With a speed of zero or less, pulsed movement does not start at all.
        if (m_fSpeed > 0)
        {
            Vector3 end = Vector3.zero;
            if (m_pStopPoint != null)
            {
                end.x = m_pStopPoint.x;
                end.y = m_pStopPoint.y;
                end.z = 1f;
            }
            // Arms the pulse state machine in the run phase before the first Move, so Update
            // starts timing from this moment.
            m_bIntermission = true;
            m_fIntermissionBegin = Time.time;
            m_fIntermissionTime = GetRamdom((int) m_lMinTime, (int) m_lMaxTime) * 0.001f;
            m_iIntermissionState = 1;
            if (IsSendMsg)
            {
                CClientSendMessage.SendWalk(SessionId, transform.position, m_vMoveDir, m_fSpeed,
                    end, 2);
            }

            m_aActionControl.Move(m_sRunAction, m_fSpeed, m_vMoveDir, m_pStopPoint,
                new AnimationTrigger(MoveEndHandler));
        }
    }

    /// <summary>
    /// Ignores targets closer than 0.1 units, compared as a squared distance. Example: dx 0.05 and
    /// dy 0.05 give 0.005, which is below 0.01, so nothing happens.
    /// </summary>
    public void BeginCityMove(Point stopPoint)
    {
        if (!Working) { return; }
        float dx = stopPoint.x - gameObject.transform.position.x;
        float dy = stopPoint.y - gameObject.transform.position.y;
        float d = dx * dx + dy * dy;
        if (d < 0.01f) { return; }

        if (m_aActionControl.CanMove() && m_fSpeed > 0)
        {
            Vector3 end = Vector3.zero;
            end.x = stopPoint.x;
            end.y = stopPoint.y;
            end.z = 1f;
            // ActionControl may adjust the destination. The adjusted coordinates are written back
            // into the caller's stopPoint and used both in the message and in the move.
            end = m_aActionControl.SetStopRange(end);
            stopPoint.x = end.x;
            stopPoint.y = end.y;
            if (IsSendMsg)
            {
                CClientSendMessage.SendCityWalk(SessionId, transform.position, m_aActionControl.CurrDir(), m_fSpeed, end);
            }
            m_aActionControl.Move(m_sRunAction, m_fSpeed, m_aActionControl.CurrDir(), stopPoint, new AnimationTrigger(MoveEndHandler));
            // Records the adjusted destination, with 2 as the last argument.
            ClientPos.Set(stopPoint.x, stopPoint.y, 2);
        }
    }

    /// <summary>
    /// Same flow as BeginCityMove, except the 0.01 distance test runs after SetStopRange has
    /// adjusted the target.
    /// </summary>
    public void BeginGangBattleMove(Point stopPoint)
    {
        if (!Working) { return; }
 
        if (m_aActionControl.CanMove() && m_fSpeed > 0)
        {
            Vector3 end = Vector3.zero;
            end.x = stopPoint.x;
            end.y = stopPoint.y;
            end.z = 1f;
            end = m_aActionControl.SetStopRange(end);
            stopPoint.x = end.x;
            stopPoint.y = end.y;

            Vector2 vTarPos = Vector2.zero;
            vTarPos.Set(stopPoint.x, stopPoint.y);

            Vector2 vSelfPos = Vector2.zero;
            vSelfPos.Set(transform.position.x, transform.position.y);

            if (Vector2.Distance(vTarPos, vSelfPos) < 0.01f)
            {
                return;
            }

            if (IsSendMsg)
            {
                CClientSendMessage.SendGangBattleCityWalk(SessionId, transform.position, m_aActionControl.CurrDir(), m_fSpeed, end);
            }
            m_aActionControl.Move(m_sRunAction, m_fSpeed, m_aActionControl.CurrDir(), stopPoint, new AnimationTrigger(MoveEndHandler));
            ClientPos.Set(stopPoint.x, stopPoint.y, 2);
        }
    }

    /// <summary>
    /// Same flow as BeginGangBattleMove but sends the king-battle walk message.
    /// </summary>
    public void BeginKingBattleMove(Point stopPoint)
    {
        if (!Working) { return; }

        if (m_aActionControl.CanMove() && m_fSpeed > 0)
        {
            Vector3 end = Vector3.zero;
            end.x = stopPoint.x;
            end.y = stopPoint.y;
            end.z = 1f;
            end = m_aActionControl.SetStopRange(end);
            stopPoint.x = end.x;
            stopPoint.y = end.y;

            Vector2 vTarPos = Vector2.zero;
            vTarPos.Set(stopPoint.x, stopPoint.y);

            Vector2 vSelfPos = Vector2.zero;
            vSelfPos.Set(transform.position.x, transform.position.y);

            if (Vector2.Distance(vTarPos, vSelfPos) < 0.01f)
            {
                return;
            }

            if (IsSendMsg)
            {
                CClientSendMessage.SendKingBattleCityWalk(SessionId, transform.position, m_aActionControl.CurrDir(), m_fSpeed, end);
            }
            m_aActionControl.Move(m_sRunAction, m_fSpeed, m_aActionControl.CurrDir(), stopPoint, new AnimationTrigger(MoveEndHandler));
            ClientPos.Set(stopPoint.x, stopPoint.y, 2);
        }
    }

    /// <summary>
    /// 设置是否检查移动范围
    /// </summary>
    public bool CheckRange
    {
        // Finds ActionControl itself, because this setter may run before Awake.
        set
        {
            if (m_aActionControl == null)
            {
                m_aActionControl = GetComponent<ActionControl>();
            }
            m_aActionControl.m_bCheckRange = value;
        }
    }

    /// <summary>
    /// 停止移动
    /// </summary>
    public void StopMove()
    {
        // During a movable skill, this stops through the skill path. Otherwise it stands only if
        // movement is allowed and the character isn't in DeadStop.
        if (!Working) { return; }
        if (m_aActionControl.CurrStatus == SceneEnum.actor_status.Skill && m_aActionControl.BSkillMove)
        {
            if (IsSendMsg)
            {
                CClientSendMessage.SendSkillWalkStop(SessionId, transform.position, m_aActionControl.CurrDir());
            }
            m_aActionControl.SkillStand(m_aActionControl.CurrDir());
            return;
        }

        if (m_aActionControl.CanMove() && m_aActionControl.CurrStatus != SceneEnum.actor_status.DeadStop)
        {
            if (IsSendMsg)
            {
                CClientSendMessage.SendWalkStop(SessionId, transform.position, m_aActionControl.CurrDir(), CurrMoveType);
            }

            m_aActionControl.Stand(m_sStandAction, m_aActionControl.CurrDir());
        }
    }

    /// <summary>
    /// 停止所有动作并站立
    /// </summary>
    public void StopAll()
    {
        // Stands unless the character is in DeadStop, Dead, Hit or ReverseAttack. Unlike StopMove,
        // it does not consult CanMove.
        if (!Working) { return; }
        if (m_aActionControl.CurrStatus != SceneEnum.actor_status.DeadStop &&
            (m_aActionControl.CurrStatus != SceneEnum.actor_status.Dead &&
            (m_aActionControl.CurrStatus != SceneEnum.actor_status.Hit &&
            m_aActionControl.CurrStatus != SceneEnum.actor_status.ReverseAttack)))
        {
            if (IsSendMsg)
            {
                CClientSendMessage.SendWalkStop(SessionId, transform.position, m_aActionControl.CurrDir(), CurrMoveType);
            }
            m_aActionControl.Stand(m_sStandAction, m_aActionControl.CurrDir());
        }
    }

    /// <summary>
    /// 只发送停止移动消息
    /// </summary>
    public void StopAllOnlySendMsg()
    {
        if (!Working) { return; }
        // Same status filter as StopAll, plus IsSendMsg, but it only sends the stop message and
        // leaves the local action running.
        if ((IsSendMsg && m_aActionControl.CurrStatus != SceneEnum.actor_status.DeadStop) &&
            (m_aActionControl.CurrStatus != SceneEnum.actor_status.Dead &&
            (m_aActionControl.CurrStatus != SceneEnum.actor_status.Hit &&
            m_aActionControl.CurrStatus != SceneEnum.actor_status.ReverseAttack)))
        {
            CClientSendMessage.SendWalkStop(SessionId, transform.position, m_aActionControl.CurrDir(), CurrMoveType);
        }
    }

    /// <summary>
    /// 进入站立状态
    /// </summary>
    public void Stand()
    {
        // The stop message is conditional, but the stand in the default action happens regardless
        // of CanMove or status.
        if (!Working) { return; }
        if (m_aActionControl.CanMove() && m_aActionControl.CurrStatus != SceneEnum.actor_status.DeadStop)
        {
            if (IsSendMsg)
            {
                CClientSendMessage.SendWalkStop(SessionId, transform.position, m_aActionControl.CurrDir(), CurrMoveType);
            }
        }
        m_aActionControl.Stand(m_aActionControl.DefaultAction, m_aActionControl.CurrDir());
    }

    /// <summary>
    /// 停止移动并朝向指定方向
    /// </summary>
    public void StopMove(Vector3 dir)
    {
        // The message reports the current facing, while the character stands facing dir.
        if (!Working) { return; }
        if (m_aActionControl.CanMove())
        {
            if (IsSendMsg)
            {
                CClientSendMessage.SendWalkStop(SessionId, transform.position, m_aActionControl.CurrDir(), CurrMoveType);
            }
            m_aActionControl.Stand(m_sStandAction, dir);
        }
    }

    /// <summary>
    /// 停止移动
    /// </summary>
    public void ForceStopMove()
    {
        // Passing the current position gives SetLocation a distance of 0, so it snaps in place
        // instead of starting a catch-up run. At the exact origin it does nothing.
        SetLocation(transform.position, m_aActionControl.CurrDir());
        m_aActionControl.ForceStand(m_sStandAction, m_aActionControl.CurrDir());
    }

    /// <summary>
    /// 启动平均速度移动方式
    /// </summary>
    public void BeginMoveMsg(Vector3 vdir, Vector3 position, Vector3 stopPoint, int moveType)
    {
        if (!Working) { return; }
        // Received moves are dropped while the character is dead, being hit, counter-attacking or
        // using a skill.
        if (m_aActionControl.CurrStatus == SceneEnum.actor_status.Dead)
        {
            return;
        }
        if (m_aActionControl.CurrStatus == SceneEnum.actor_status.DeadUnderAttack ||
            m_aActionControl.CurrStatus == SceneEnum.actor_status.ReverseAttack ||
            m_aActionControl.CurrStatus == SceneEnum.actor_status.Skill ||
            m_aActionControl.CurrStatus == SceneEnum.actor_status.Hit)
        {
            return;
        }

        // A stop point of zero x and y means "no stop point", matching how the local send paths
        // leave the end point zero.
        Point endPoint = null;
        if (stopPoint.x != 0f || stopPoint.y != 0f)
        {
            endPoint = new Point();
            endPoint.x = stopPoint.x;
            endPoint.y = stopPoint.y;
        }
        // Corrects position when the character is still short of the reported stop point along the
        // travel direction, or its facing differs from the received one. Example: vdir.x 1,
        // position x 100 and stop x 150 trigger a correction.
        if ((vdir.x > 0f && transform.position.x < stopPoint.x)
            || (vdir.x < 0f && transform.position.x > stopPoint.x)
            || vdir.x != m_aActionControl.CurrDir().x)
        {
            // If SetLocation started a catch-up run, the received move is queued behind it instead
            // of replacing it.
            bool bSend = SetLocation(position, vdir, moveType);
            if (bSend)
            {
                m_aActionControl.AddMoveCommand(m_sRunAction, m_fSpeed, vdir, endPoint, moveType);
                return;
            }
        }
        m_aActionControl.Move(m_sRunAction, m_fSpeed, vdir, endPoint, new AnimationTrigger(MoveEndHandler));
        m_vCurrDir = vdir;
    }

    /// <summary>
    /// Unlike BeginMoveMsg, this does no status checks or position correction; it moves straight to
    /// the received point.
    /// </summary>
    public void BeginCityMoveMsg(Vector3 vdir, Vector3 position, Vector3 stopPoint, int moveType)
    {
        if (!Working) { return; }
        mPoint.x = stopPoint.x;
        mPoint.y = stopPoint.y;
        m_aActionControl.Move(m_sRunAction, m_fSpeed, vdir, mPoint, new AnimationTrigger(MoveEndHandler));
        m_vCurrDir = vdir;
    }

    /// <summary>
    /// 启动技能移动
    /// </summary>
    public void BeginSkillMoveMsg(float speed, Vector3 vdir, Vector3 stopPoint)
    {
        if (!Working) { return; }
        if (m_aActionControl.CurrStatus == SceneEnum.actor_status.Dead)
        {
            return;
        }
        if (m_aActionControl.CurrStatus == SceneEnum.actor_status.Skill && m_aActionControl.BSkillMove)
        {
            if ((vdir.x > 0f && transform.position.x < stopPoint.x) ||
                (vdir.x < 0f && transform.position.x > stopPoint.x))
            {
                // Catches up at 2.5 times the received skill speed before the queued skill move
                // runs.
                bool bSend = SetSkillMoveLocation(stopPoint, vdir, speed * 2.5f);
                if (bSend)
                {
                    m_aActionControl.AddSkillMoveCommand(speed, vdir, null);
                    return;
                }
            }
            m_aActionControl.SkillMove(speed, vdir, null);
        }
    }

    /// <summary>
    /// 停止移动显示处理
    /// </summary>
    public void StopMoveMsg(Vector3 position, Vector3 vdir, int moveType)
    {
        if (!Working) { return; }
        // While busy, the stop is queued as a double-speed move to the reported position.
        if (m_aActionControl.CurrStatus == SceneEnum.actor_status.DeadUnderAttack ||
            m_aActionControl.CurrStatus == SceneEnum.actor_status.ReverseAttack ||
            m_aActionControl.CurrStatus == SceneEnum.actor_status.Skill ||
            m_aActionControl.CurrStatus == SceneEnum.actor_status.Hit)
        {
            if (m_pStopPoint == null) { m_pStopPoint = new Point(); }
            m_pStopPoint.x = position.x;
            m_pStopPoint.y = position.y;
            m_aActionControl.AddMoveCommand(m_sRunAction, m_fSpeed * 2, vdir, m_pStopPoint, moveType);
        }
        else
        {
            // Only a differing position triggers a correction. When a catch-up run starts, the
            // stand is queued so it happens on arrival.
            if (position.x != transform.position.x || position.y != transform.position.y)
            {
                bool bSend = SetLocation(position, vdir);
                if (bSend)
                {
                    m_aActionControl.AddStopCommand(m_sStandAction, vdir);
                    return;
                }
            }

            // No stand is forced while the character is in DeadStop.
            if (m_aActionControl.CurrStatus != SceneEnum.actor_status.DeadStop)
            {
                m_aActionControl.Stand(m_sStandAction, vdir);
            }
        }
    }

    /// <summary>
    /// 技能移动停止显示处理
    /// </summary>
    public void SkillStopMoveMsg(Vector3 position, Vector3 vdir)
    {
        if (!Working) { return; }
        if (m_aActionControl.CurrStatus == SceneEnum.actor_status.Dead)
        {
            return;
        }
        if (m_aActionControl.CurrStatus == SceneEnum.actor_status.Skill && m_aActionControl.BSkillMove)
        {
            if (position.x != transform.position.x || position.y != transform.position.y)
            {
                // The catch-up speed comes from this component's own m_fSpeed, not from the skill
                // speed.
                bool bSend = SetSkillMoveLocation(position, vdir, m_fSpeed * 2f);
                if (bSend)
                {
                    m_aActionControl.AddSkillStopCommand(m_vCurrDir);
                    return;
                }
            }
            m_aActionControl.SkillStand(m_vCurrDir);
        }
    }

    /// <summary>
    /// A zero vector means "no position" and changes nothing. Returns true only when a catch-up run
    /// was started, which tells callers to queue their command.
    /// </summary>
    public bool SetLocation(Vector3 vLocation, Vector3 dir, int moveType = 1)
    {
        if (vLocation.x != 0f || vLocation.y != 0f || vLocation.z != 0f)
        {
            float dis = AreaMath.getDis(vLocation, transform.position);
            // The snap threshold is two frames of normal travel. Example: speed 200 and deltaTime
            // 0.02 give 8 units, so a gap of 5 snaps and a gap of 12 runs.
            if (dis <= m_fSpeed * 2f * Time.deltaTime)	//判断自动校正距离
            {
                m_aActionControl.SetLocation(vLocation);
                return false;
            }
            if (m_pStopPoint == null)
            {
                m_pStopPoint = new Point();
            }
            m_pStopPoint.x = vLocation.x;
            m_pStopPoint.y = vLocation.y;
            // Catches up at double speed along the given dir, stopping at the reported location.
            m_aActionControl.Move(m_sRunAction, m_fSpeed * 2f, dir, m_pStopPoint, new AnimationTrigger(MoveEndHandler));
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置技能移动
    /// </summary>
    public bool SetSkillMoveLocation(Vector3 vLocation, Vector3 vdir, float speed)
    {
        // The threshold is one frame at m_fSpeed; the speed parameter is used only for the
        // catch-up movement.
        float dis = AreaMath.getDis(vLocation, transform.position);
        if (dis < m_fSpeed * Time.deltaTime)	//判断自动校正距离
        {
            m_aActionControl.SetLocation(vLocation);
            return false;
        }
        if (m_pStopPoint == null)
        {
            m_pStopPoint = new Point();
        }
        m_pStopPoint.x = vLocation.x;
        m_pStopPoint.y = vLocation.y;
        m_aActionControl.SkillMove(speed, vdir, m_pStopPoint);
        return true;
    }

    /// <summary>
    /// Returns null for ids of zero or less and for ids AddModel has not loaded.
    /// </summary>
    public ModelMove GetModel(int id)
    {
        if (id > 0 && mMoveList.ContainsKey(id))
        {
            return mMoveList[id];
        }
        return null;
    }

    public void AddModel(int id)
    {
        // Ignores duplicates, non-positive ids and a missing table. An id without a table line is
        // not cached, so GetModel keeps returning null for it.
        if (id > 0 && !mMoveList.ContainsKey(id) && CDataMgr.MMove != null)
        {
            WDBSheetLine line = CDataMgr.MMove.GetData(id);
            if (line != null)
            {
                ModelMove mod = new ModelMove();
                mod.LoadConfig(CDataMgr.MMove, line);
                mMoveList.Add(id, mod);
            }
        }
    }

    /// <summary>
    /// Only drops the stop point; the config cache and the other state stay as they are.
    /// </summary>
    public void DestoryAll()
    {
        if (m_pStopPoint != null)
        {
            m_pStopPoint = null;
        }
    }
}
#endregion
