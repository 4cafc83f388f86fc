/*
 * Drives one bullet from creation to removal. CreateBullet copies a ModelBullet's settings into
 * fields, picks a chase or homing target, sets the direction and starts the sprite effect. Update
 * then moves the bullet each frame, runs timed hit checks and stops it when its period ends or,
 * for checking bullets, when it leaves the move range. Each hit check rolls hit, crit, armour
 * break and element procs per target, queues hit effects and plays them once at the end. Stop and
 * StopMsg end the bullet and, when a next id is set, spawn a follow-up emitter from the stored
 * values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;
/// <summary>
/// Working, Visible, IsSendMsg, SessionId and the m_s-prefixed animation, renderer and scene fields
/// are not declared here and come from ControlActionBase.
/// </summary>
public class BulletControl : ControlActionBase
{
    /// <summary>
    /// Base speed in units per second; Update adds m_iAddSpeed for every second since movement
    /// began.
    /// </summary>
    private float m_fSpeed;
    private float m_fDamage;
    /// <summary>
    /// Added to the damage value passed to UnderAttack for every hit.
    /// </summary>
    private float m_fAddDamage;
    /// <summary>
    /// Facing and attack direction; only its sign is used, and CheckAttack treats 0 as +1.
    /// </summary>
    private int m_iDir;
    private int m_iLevel;
    private ModelEffect m_MEffect;
    /// <summary>
    /// Lifetime in seconds counted from m_fStartTime; bullets that do not check collisions get
    /// EXTEND_TIME more.
    /// </summary>
    private float m_fPeriod;
    /// <summary>
    /// Delay after m_fStartTime before the first hit check may run.
    /// </summary>
    private float m_fCheckTime;
    /// <summary>
    /// Checks left that may touch something; it drops only when a check found a target or crossing,
    /// hit or miss.
    /// </summary>
    private int m_iCheckCount;
    /// <summary>
    /// Minimum seconds between two checks, measured from m_fCheckBeginTime.
    /// </summary>
    private float m_fInterval;
    /// <summary>
    /// Area shape id passed to JudgeArea for both targets and crossings.
    /// </summary>
    private int m_iAreaId;
    private int m_iEndEffectId;
    /// <summary>
    /// Starts as the model's UA_Effect_Id; JumpElement overwrites it when an element proc wins the
    /// colour, and the new value stays for later targets and checks.
    /// </summary>
    private int m_iUAEffectId;
    private float m_fUAMoveDis;
    private int m_iDeadId;
    /// <summary>
    /// Follow-up id; when above 0, Stop and StopMsg create an emitter with it.
    /// </summary>
    private int m_iNext;
    /// <summary>
    /// Set in Begin; lifetime, wait time and check delay are all measured from it.
    /// </summary>
    private float m_fStartTime;
    private float m_fCheckBeginTime;
    /// <summary>
    /// Values 1, 2 and 3 pick Str, Int or Stunt as minimum damage; 3 also raises the hit and crit
    /// bases.
    /// </summary>
    private int m_iAttackType;
    /// <summary>
    /// Unit direction of travel, set from an angle by SetCommonMoveDir or toward a target by
    /// SetTargetMoveDir.
    /// </summary>
    private float m_fDirX;
    private float m_fDirY;
    private bool m_bMove;
    /// <summary>
    /// Sprite scales used by SetDir: x of -1 mirrors the sprite, x of 1 keeps it.
    /// </summary>
    private Vector2 m_v2Left = new Vector2(-1, 1);
    private Vector2 m_v2Right = new Vector2(1, 1);
    /// <summary>
    /// Set once in CreateBullet; UpdateDepth turns it into the render depth, so draw order does not
    /// follow motion.
    /// </summary>
    private float m_fDepth;
    /// <summary>
    /// Session id of the shooter, compared with the local role id and used to find the attacker
    /// object.
    /// </summary>
    private long m_lAttackSession;
    //是否 检测碰撞结束子弹效果, = true检测碰撞结束子弹效果,=false 时间一到子弹效果结束
    public bool CheckRange;
    /// <summary>
    /// Session ids found in range during the current check, plus a 1 for each crossing; cleared at
    /// the start of each check, and only its Count is read.
    /// </summary>
    private List<long> m_lCheckeds = new List<long>();
    private bool m_bIsCheck;
    /// <summary>
    /// False when the model's Check_Clear is 0 or less; then using up the check count does not stop
    /// the bullet.
    /// </summary>
    private bool m_bCheckClear;
    /// <summary>
    /// True when the model's Is_Act is 0; passed through to UnderAttack.
    /// </summary>
    private bool m_bUnderAction;
    public MoveRange m_Range;

    private NearRange m_NearRange;
    /// <summary>
    /// Logical position used for area tests and steering: x follows the transform, y starts at the
    /// depth value rather than the screen y and then moves by the same steps.
    /// </summary>
    private Vector3 m_vRigidBody = new Vector3(0, 0, 0);

    /// <summary>
    /// Three buffer slots filled by CreateBullet and passed unchanged to every UnderAttack call.
    /// </summary>
    private ModelBufferParams[] m_lBuffers;
    /// <summary>
    /// TARGET_TYPE of the bullet: SELF hits EnemyGamObjs and crossings, FRIEND hits FriendGamObjs.
    /// </summary>
    private int m_iTargetType;

    private List<string> m_sClipNames;
    /// <summary>
    /// Created on first use by Stop or StopMsg and reused afterwards.
    /// </summary>
    private EmitterControl m_CEmitter;
    private AttackControl m_CAttack;//攻击子弹类

    /// <summary>
    /// Attacker resolved by SetAttackGamObj; its stats drive all hit, crit, armour and element
    /// rolls.
    /// </summary>
    private ModelGameObject m_mAttackGamObj; //攻击对象
    private bool m_bBegin;
    private bool m_bDestoryed;
    /// <summary>
    /// Steering target: a random unit for chase bullets, the given target for homing bullets,
    /// otherwise null.
    /// </summary>
    private ModelGameObject m_RandomTargetObj;
    private ModelGameObject m_TargetObj;

    /// <summary>
    /// Acceleration in units per second squared, added to m_fSpeed over time.
    /// </summary>
    private int m_iAddSpeed;
    /// <summary>
    /// JudegTargetValid clears this once the target is dead or knocked down, and only CreateBullet
    /// sets it again.
    /// </summary>
    private bool m_bTargetCheckMoveDir = true;//自动追踪子弹 判断是否修改方向
    /// <summary>
    /// The model's Stop_Time; until it has passed since m_fStartTime the bullet neither moves nor
    /// checks.
    /// </summary>
    private float m_fWaitMoveTime;
    /// <summary>
    /// The model's Move_Type; WalkStep tests the raw values 2 and 3, while SetTargetMoveDir uses
    /// CHASE and HOMING.
    /// </summary>
    private int m_iMoveType;

    /// <summary>
    /// Queue of hit effects for one check, kept index by index with m_lTempEffectTypeList; filled
    /// by PlayAttackEffect and drained by PlayAttackEffectImp.
    /// </summary>
    private List<ModelGameObject> m_lTempEffectTargetList = new List<ModelGameObject>();
    private List<int> m_lTempEffectTypeList = new List<int>();
    private AudioSource m_AudioSource;

    /// <summary>
    /// Extra seconds of life given to bullets that do not check collisions.
    /// </summary>
    private int EXTEND_TIME = 5;
    /// <summary>
    /// Upper bounds of the random offsets used when several hit effects play in one check.
    /// </summary>
    private const int MULT_EFFECT_STEP_RANGE_X = 60;
    private const int MULT_EFFECT_STEP_RANGE_Y = 70;
    /// <summary>
    /// Time of the last steering update; SetTargetMoveDir waits at least 0.16 s between updates.
    /// </summary>
    private float m_fSetTargetDirBeginTime;

    /// <summary>
    /// 子弹消失，是否清空other，场景上的所有子弹
    /// </summary>
    private int m_iBullets_clear;
    /// <summary>
    /// When 1, a bullet that does not check collisions still starts its effect animation.
    /// </summary>
    private int m_iEffectShow;

    /// <summary>
    /// Element buffers rolled for the current target; Attack hands them to UnderAttack and clears
    /// them so they do not reach the next target.
    /// </summary>
    List<ModelBufferParams> m_elementBuffersList = new List<ModelBufferParams>();

    /// <summary>
    /// Caches the animation, renderer and audio components, skipping lookups already done, and
    /// copies the level's move ranges.
    /// </summary>
    void Awake()
    {
        Start();
        if (m_sAnimation == null)
        {
            m_sAnimation = GetComponent<SpriteAnimation>();
        }
        if (m_sRender == null)
        {
            m_sRender = GetComponent<SpriteRenderer>();
        }
        InitRange();
        m_lCheckeds = new List<long>();
        m_AudioSource = GetComponent<AudioSource>();
    }
    /// <summary>
    /// Copies the level's shared move and near ranges; UpdateDepth copies them again on each step.
    /// </summary>
    public void InitRange()
    {
        m_Range = LevelMgr.gMoveRange;
        m_NearRange = LevelMgr.gNearRange;
    }
    /// <summary>
    /// The order matters: lifetime first, so an expired bullet stops even while waiting; then the
    /// wait time, which blocks both moving and checking; then movement, the hit check and, for
    /// checking bullets only, the range stop.
    /// </summary>
    void Update()
    {
        if (!Working)
        {
            return;
        }
        if (Time.time - m_fStartTime > m_fPeriod)
        {
            Stop();
            return;
        }
        if (Time.time - m_fStartTime < m_fWaitMoveTime)
        {
            return;
        }
        if (m_bMove)
        {
            float fx = 0.0f;
            float fy = 0.0f;
            // Seconds since movement began. Example: m_fSpeed 300, m_iAddSpeed 100, 0.5 s after
            // the wait gives 350 units per second, and a 0.02 s frame gives a step of 7 along the
            // direction.
            float addSpeed = Time.time - m_fStartTime - m_fWaitMoveTime;

            float fMoveSpeed = m_fSpeed + addSpeed * m_iAddSpeed; //(deltaTime= 10-3 s)
            float deltaTime = Time.deltaTime;
            // Refreshes the chase or homing direction before the step is computed; other move
            // types keep their fixed direction.
            SetTargetMoveDir(m_iMoveType, m_RandomTargetObj);
            fx = m_fDirX * fMoveSpeed * deltaTime;
            fy = m_fDirY * fMoveSpeed * deltaTime;
            WalkStep(fx, fy);
        }
        // A check runs only after the initial delay, at least m_fInterval after the previous one,
        // and while checks remain.
        if (m_bIsCheck && Time.time - m_fStartTime >= m_fCheckTime &&
            Time.time - m_fCheckBeginTime >= m_fInterval && m_iCheckCount > 0)
        {
            CheckAttack();
        }
        // Non-checking bullets ignore the range here and live until their period ends.
        if (JudgeRangeX() || JudgeRangeY())
        {
            if (m_bIsCheck)
            {
                Stop();
            }
        }
    }
    public bool TargetCheckMoveDir
    {
        get { return m_bTargetCheckMoveDir; }
        set { m_bTargetCheckMoveDir = value; }
    }
    /// <summary>
    /// True when range checking is on and x is more than 100 units beyond either side; with right
    /// at 1000, x 1101 is outside and 1100 is not.
    /// </summary>
    public bool JudgeRangeX()
    {
        if (CheckRange)
        {
            int outX = 100;
            if (transform.position.x - outX > m_Range.right ||
                transform.position.x + outX < m_Range.left)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Both tests add 100 to y: it is true when y + 100 is above top or below bottom, so with top
    /// at 600 a y of 501 is already outside.
    /// </summary>
    public bool JudgeRangeY()
    {
        if (CheckRange)
        {
            int outY = 100;
            if (transform.position.y + outY > m_Range.top || transform.position.y + outY < m_Range.bottom)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Moves the bullet by one step and returns the new transform position; an axis already outside
    /// the range gets a zero step on that axis.
    /// </summary>
    public Vector3 WalkStep(float fx, float fy)
    {
        if (CheckRange)
        {
            if (JudgeRangeX())
            {
                fx = 0;
            }
            if (JudgeRangeY())
            {
                fy = 0;
            }
        }
        if (m_iMoveType == 2 || m_iMoveType == 3)
        {
            // For steering bullets with a valid target, each axis step is cut so it cannot pass
            // the target: logical x 100, target x 105 and fx 8 gives fx 5.
            if (m_RandomTargetObj != null && TargetCheckMoveDir && JudegTargetValid(m_RandomTargetObj))
            {
                Vector3 targetPos = m_RandomTargetObj.GObject.transform.position;
                if (fx >= 0 && (m_vRigidBody.x + fx) > targetPos.x || fx < 0 && (m_vRigidBody.x + fx) < targetPos.x)
                {
                    fx = targetPos.x - m_vRigidBody.x;
                }

                // The y clamp compares the logical y, which began at the depth value, with the
                // target's transform y.
                if (fy >= 0 && (m_vRigidBody.y + fy) > targetPos.y || fy < 0 && (m_vRigidBody.y + fy) < targetPos.y)
                {
                    fy = targetPos.y - m_vRigidBody.y;
                }
            }
        }
        // Only x and y are moved on each step; draw order is set separately by
        // UpdateDepth.
        transform.Translate(fx, fy, 0);
        UpdateDepth();
        // The logical position moves only after the transform, by the same possibly clamped step.
        m_vRigidBody.x += fx;
        m_vRigidBody.y += fy;
        return transform.position;
    }

    /// <summary>
    /// Runs one hit check: picks the target list, handles crossings, resolves the attacker, attacks
    /// every eligible target, plays the queued effects, then updates the check count and the
    /// interval timer.
    /// </summary>
    private void CheckAttack()
    {
        m_lCheckeds.Clear();
        m_sSceneControl = SceneControl.mSelf;
        Dictionary<long, ModelGameObject> enemyGObjs = m_sSceneControl.EnemyGamObjs;
        if (m_iTargetType == (int)TARGET_TYPE.FRIEND)
        {
            // target_id 攻击的具体目标
            //target_id == -1  表示攻击所有目标
            enemyGObjs = m_sSceneControl.FriendGamObjs;
        }
        // Reduces m_iDir to ±1 for area tests; 0 counts as +1.
        int dir = 1;
        if (m_iDir < 0)
        {
            dir = -1;
        }

        CheckCross(dir);

        if (enemyGObjs != null)
        {
            float minDis = 99999;
            bool hasDis = false;
            // Distance tracking is enabled only when the local player fired the bullet in a
            // single, team or PvP map.
            if (m_lAttackSession == Client.ClientRole.role_id)//（是自己）
            {
                if (m_sSceneControl.SceneType == MapType.PerMap || //单人副本
                    m_sSceneControl.SceneType == MapType.TeamMap || //团队副本
                    m_sSceneControl.SceneType == MapType.PvP) //pvp场景
                {
                    hasDis = true;
                }
            }
            // Must run before GetMinDamage and Attack, which read the attacker it sets.
            SetAttackGamObj(m_lAttackSession);

            var minDamage = GetMinDamage();
            var removeBulet = false;
            foreach (ModelGameObject gObj in enemyGObjs.Values)
            {
                if (gObj != null && gObj.Valid)
                {
                    // 如果 子弹数据的Type 为0  则摧毁地图前景物表现
                    if (gObj.CUnderAttack.Data.Type == 0 || gObj.SceneOrderId == m_sSceneControl.CurrAttackOrder)
                    {
                        bool isLieDown = (gObj.CUnderAttack.ActionControl.CurrStatus == FSMStatusType.U_Dead || gObj.CUnderAttack.ActionControl.CurrStatus == FSMStatusType.U_FipTheBucketDown);
                        //当前子弹可以攻击到的范围 //障碍物是躺下的就不打到
                        if (!isLieDown && !gObj.CUnderAttack.Protecting
                            && m_sSceneControl.AreaMathControl.JudgeArea(m_iAreaId, dir,
                           m_vRigidBody, gObj.GObject.transform.position, gObj.CUnderAttack.Data.Collider_Width,
                            gObj.CUnderAttack.Data.Collider_Height)
                            && gObj.CUnderAttack.Working)
                        {
                            //预防子弹攻击到剩余死亡物（有碰撞盒）
                            bool isHit = Attack(gObj, m_fDamage, minDamage);
                            if (isHit)
                            {
                                if (hasDis)
                                {
                                    float dis = AreaMath.getDis(transform.position, gObj.GObject.transform.position);
                                    if (dis < minDis)
                                    {
                                        minDis = dis;
                                    }
                                }
                                //击中效果,增强打击感，释放摄像机
                                if (m_CAttack != null)
                                {
                                    m_CAttack.AttackPause();
                                }
                            }
                            //子弹击中
                            m_lCheckeds.Add(gObj.SessionId);
                            // The same value is written for every eligible target, so one contact
                            // is enough to end a bullet whose Bullets_clear is 1.
                            removeBulet = m_iBullets_clear == 1;
                        }
                    }
                }
            }
            PlayAttackEffectImp();

            // Example: Check_Count 3 needs three checks that found something; empty checks do not
            // count.
            if (m_lCheckeds.Count > 0)
            {
                m_iCheckCount--;
            }
            // Stops when the checks are used up and the model allows it, or when a Bullets_clear
            // bullet touched anything.
            if ((m_iCheckCount <= 0 && m_bCheckClear) || removeBulet)
            {
                Stop();
            }
        }
        // The interval timer restarts even when no target list exists.
        m_fCheckBeginTime = Time.time;
    }
    /// <summary>
    /// Only bullets aimed at enemies trigger crossings, and only type-3 crossings of the current
    /// round that are visible, unchecked and inside the area. Marking them checked keeps each from
    /// firing twice, and adding 1 to m_lCheckeds makes the check count as a contact.
    /// </summary>
    public void CheckCross(int attackDir)
    {
        if (m_iTargetType == (int)TARGET_TYPE.SELF)
        {
            for (int i = 0, count = m_sSceneControl.CrosseList.Count; i < count; i++)
            {
                CrossControl cross = m_sSceneControl.CrosseList[i];
                if (cross.SceneOrderId == m_sSceneControl.CurrAttackOrder) //当前回合处理交叉物和机关
                {
                    if (cross != null && !cross.Checked &&
                    cross.Visible && cross.Data != null && cross.Data.CrossType == 3
                    && m_sSceneControl.AreaMathControl.JudgeArea(m_iAreaId, attackDir,
                    m_vRigidBody, cross.transform.position, 0, 0))
                    {
                        cross.Checked = true;
                        cross.EndOperate();
                        m_lCheckeds.Add(1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Attacker level minus target level; 30 against 27 gives 3, which raises hit, crit and
    /// armour-break chances.
    /// </summary>
    public int GetLevelDifference(int level1, int level2)
    {
        int levelCha = (level1 - level2);
        return levelCha;
    }

    /// <summary>
    /// 播放击中效果
    /// </summary>
    void PlayAttackEffectImp()
    {
        ModelGameObject gObj;
        int type;
        bool isRight = true;
        // When several effects are queued their x offsets alternate sides starting on the left,
        // because isRight flips before use: the first gets -60..-19, the second 18..59, and each
        // gets 0..69 upward, since the int Random.Range excludes its maximum.
        for (int i = 0; i < m_lTempEffectTargetList.Count; i++)
        {
            gObj = m_lTempEffectTargetList[i];
            type = m_lTempEffectTypeList[i];
            AttackEffect att = m_sSceneControl.GetAttackEffect();
            if (att != null)
            {
                Vector2 pos = (Vector2)GetAttackEffectPos(gObj);
                if (m_lTempEffectTargetList.Count > 1)
                {
                    isRight = !isRight;
					if (isRight)
					{
						pos.x += UnityEngine.Random.Range(18, MULT_EFFECT_STEP_RANGE_X);
					}
					else
					{
						pos.x += UnityEngine.Random.Range(-MULT_EFFECT_STEP_RANGE_X, -18);
					}
					pos.y += UnityEngine.Random.Range(0, MULT_EFFECT_STEP_RANGE_Y);
                }
                att.PlayEffect(pos.x, pos.y, type);
                //播放交互技能木桩上的子弹击中效果
                if (m_sSceneControl.SceneType == MapType.PvP ||m_sSceneControl.SceneType == MapType.HalfPK)
                {
                    CClientSendMessage.SendPlayEffect(type, pos.x, pos.y);
                }
            }
        }
        // The queue is emptied even when the scene returned no effect object.
        m_lTempEffectTargetList.Clear();
        m_lTempEffectTypeList.Clear();
    }
    /// <summary>
    /// Queues at most one effect per target and type within one check. Type 1 is queued by a failed
    /// hit roll on the target, types 2 and 3 by a crit or armour break, both on the attacker.
    /// </summary>
    void PlayAttackEffect(ModelGameObject target, int type)
    {
        if(!isHaveEffect(target, type))
        {
            m_lTempEffectTargetList.Add(target);
            m_lTempEffectTypeList.Add(type);
        }
    }
    protected bool isHaveEffect(ModelGameObject target, int type)
    {
        for (int i = 0; i < m_lTempEffectTypeList.Count; i++)
        {
            if (m_lTempEffectTypeList[i] == type && m_lTempEffectTargetList[i] == target)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Hit chance is in units of 1/10000: 9500 plus 100 per level, plus Hit, minus scaled Duck.
    /// Example: level difference 2, Hit 500, Duck 1000 with m_fDuckPer 0.2 and AddedDuck 100 gives
    /// 9700 + 500 - 1300 = 8900, so rolls 0..8900 hit.
    /// </summary>
    public bool TestHit(ModelGameObject underGamObj, long levelCha)
    {
        long hitPro = 0;
        long testHit = 0;
        if (underGamObj != null && m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
        {
            hitPro = 9500 + 100 * levelCha;
            // Attack type 3 adds 3500 and has a floor of 2000; other types have a floor of 1000,
            // so the chance never drops below 20% or 10%.
            if (m_iAttackType == 3)
            {
                testHit = (3500 + hitPro) + (m_mAttackGamObj.CAttack.Data.Hit + m_mAttackGamObj.CAttack.Data.AddedHit) - ((int)(underGamObj.CUnderAttack.Data.Duck * (1 + underGamObj.CUnderAttack.m_fDuckPer)) + underGamObj.CUnderAttack.Data.AddedDuck);
                if (testHit < 2000)
                {
                    testHit = 2000;
                }
            }
            else
            {
                testHit = hitPro + (m_mAttackGamObj.CAttack.Data.Hit + m_mAttackGamObj.CAttack.Data.AddedHit) - ((int)(underGamObj.CUnderAttack.Data.Duck * (1 + underGamObj.CUnderAttack.m_fDuckPer)) + underGamObj.CUnderAttack.Data.AddedDuck);
                if (testHit < 1000)
                {
                    testHit = 1000;
                }
            }
        }
        int ran = UnityEngine.Random.Range(0, 10000);
        if (ran > testHit)
        {
            PlayAttackEffect(underGamObj, 1);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Crit chance is in units of 1/10000, capped at 7000; the roll is 0..1000000 divided by 100,
    /// giving 0..10000. Example: level difference 0, Crt 400 with m_fCrtPer 0.5, Tenacity 100 gives
    /// 100 + 600 - 100 = 600, about 6%. Type 3 starts from 1000. The damage is returned unchanged
    /// and a crit is reported only by the flag.
    /// </summary>
    bool JumpCrt(ModelGameObject underGamObj, float damageValue, long levelCha, out float outDamageValue)
    {
        long testCrt = 0;
        if (underGamObj != null && m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
        {
            if (m_iAttackType == 3)
            {
                testCrt = 1000 + 100 * levelCha + (int)(m_mAttackGamObj.CAttack.Data.Crt * (1 + m_mAttackGamObj.CAttack.m_fCrtPer) + m_mAttackGamObj.CAttack.Data.AddedCrt) - underGamObj.CUnderAttack.Data.Tenacity;
            }
            else
            {
                testCrt = 100 + 100 * levelCha + (int)(m_mAttackGamObj.CAttack.Data.Crt * (1 + m_mAttackGamObj.CAttack.m_fCrtPer) + m_mAttackGamObj.CAttack.Data.AddedCrt) - underGamObj.CUnderAttack.Data.Tenacity;
            }
        }
        if (testCrt > 7000)
        {
            testCrt = 7000;
        }
        outDamageValue = damageValue;
        int ran = UnityEngine.Random.Range(0, 1000001) / 100;
        if (ran > testCrt)
        {
            return false;
        }
        else
        {
            PlayAttackEffect(m_mAttackGamObj, 2);
            return true;
        }
    }
    /// <summary>
    /// Armour-break chance uses the same 0..10000 roll: BrokenArmour minus Ward plus 200 per level.
    /// A success sets addValue to 0.5, otherwise it is 1; both go to UnderAttack.
    /// </summary>
    void JumpBrokenArmour(ModelGameObject underGamObj, long levelCha, out float addValue)
    {
        long testBrokenArmour = 0;
        if (underGamObj != null && m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
        {
            testBrokenArmour = m_mAttackGamObj.CAttack.Data.BrokenArmour - underGamObj.CUnderAttack.Data.Ward + 200 * levelCha;
        }
        int ran = UnityEngine.Random.Range(0, 1000001) / 100;
        if (ran > testBrokenArmour)
        {
            addValue = 1;
        }
        else
        {
            addValue = 0.5f;
            PlayAttackEffect(m_mAttackGamObj, 3);
        }

    }
    /// <summary>
    /// 元素伤害结算
    /// </summary>
    /// <param name="totleDamage">加上元素伤害后的总伤害</param>
    /// <param name="effPro">元素触发概率</param>
    /// <param name="effValue">单个元素伤害值</param>
    /// <param name="effPro2">元素buffer触发概率</param>
    /// <param name="attackNum">攻击方法术增加总值</param>
    /// <param name="defenceNum">防御方法术减少总值</param>
    /// <param name="type">元素类型</param>
    /// <returns></returns>
    private int JumpElementPer(ref int totleDamage, ref int effectID, float effPro1, float effPro2, int attackNum, int defenceNum, BUFFER_ELEMENT_TYPE type, float elePro)
    {   //元素流派处理
        int test = 0;
        // A chance of 1 or more always procs; a smaller one is scaled by the attacker's element
        // rate, so 0.3 at rate 0.5 becomes 0.15 and procs for 1500 of the 10000 roll values.
        effPro1 = effPro1 >= 1 ? effPro1 : effPro1 * elePro;
        float ran = UnityEngine.Random.Range(1, 10001) / 10000.0f;

        if (ran <= effPro1)
        {
            // With no element attack the proc gives no damage and no buffer.
            if (attackNum <= 0) { return test; }
            // Extra damage is attack minus defence but never below 1; attack 50 against defence 80
            // still adds 1.
            test = attackNum - defenceNum > 0 ? attackNum - defenceNum : 1;
            totleDamage += test;
            if (m_sSceneControl == null)
            {
                m_sSceneControl = SceneControl.mSelf;
            }
            ModelElement modelElement = m_sSceneControl.GetMElement(type);
            if (modelElement != null)
            {
                // The effect id is handed back whenever the element model exists, even if the
                // buffer roll then fails.
                effectID = modelElement.EffectID;
                float ran2 = UnityEngine.Random.Range(1, 10001) / 10000.0f;
                if (ran2 <= effPro2)
                {
                    ModelBufferParams buffer = new ModelBufferParams();
                    // The buffer is flagged with the bullet's IsSendMsg, which CreateBullet sets
                    // only for checking bullets in PvP and HalfPK.
                    buffer.IsCheck = IsSendMsg;
                    buffer.EffectId = modelElement.BufferID;
                    buffer.Time = (int)modelElement.Time;
                    // Ice builds its Param1 from Minspeed plus a Param_1 share that depends on the
                    // extra damage and Param_2, scaled by 1000; other elements scale the extra
                    // damage by Param_1.
                    if (type != BUFFER_ELEMENT_TYPE.E_ICE)
                    {
                        buffer.Param1 = (int)(test * modelElement.Param_1);
                    }
                    else
                    {
                        buffer.Param1 = (int)((modelElement.Minspeed + modelElement.Param_1 * test / (test + modelElement.Param_2)) * 1000);

                    }
                    buffer.Param2 = (int)(modelElement.Param_2 * 1000);
                    buffer.Param3 = modelElement.Param_3;
                    m_elementBuffersList.Add(buffer);
                }
            }
        }
        return test;
    }
    /// <summary>
    /// 元素伤害结算
    /// </summary>
    /// <param name="underGamObj"></param>
    void JumpElement(ModelGameObject underGamObj, ref int outElementDamage, ref E_DamageColorTP colorTP)
    {
        if (underGamObj != null && underGamObj.CUnderAttack != null && m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
        {
            int efID = 0;
            //火
            int fire = JumpElementPer(ref outElementDamage, ref efID,
                   (m_mAttackGamObj.CAttack.Data.Flame_Eff_1_Pro + m_mAttackGamObj.CAttack.Data.AddedFlame_Eff_1_Pro) / 10000.0f,
                   (m_mAttackGamObj.CAttack.Data.Flame_Eff_2_Pro + m_mAttackGamObj.CAttack.Data.AddedFlame_Eff_2_Pro) / 10000.0f,
                    m_mAttackGamObj.CAttack.Data.Flame_Attack + m_mAttackGamObj.CAttack.Data.AddedFlame_Attack,
                    underGamObj.CUnderAttack.Data.Flame_Defence + underGamObj.CUnderAttack.Data.AddedFlame_Defence, BUFFER_ELEMENT_TYPE.E_FIRE,
                    m_mAttackGamObj.CAttack.Data.Element);
            if (fire > 0)
            {
                colorTP = E_DamageColorTP.E_FlameColor; m_iUAEffectId = efID;
            }
            //冰
            int ice = JumpElementPer(ref outElementDamage, ref efID,
                   (m_mAttackGamObj.CAttack.Data.Ice_Eff_1_Pro + m_mAttackGamObj.CAttack.Data.AddedIce_Eff_1_Pro) / 10000.0f,
                   (m_mAttackGamObj.CAttack.Data.Ice_Eff_2_Pro + m_mAttackGamObj.CAttack.Data.AddedIce_Eff_2_Pro) / 10000.0f,
                    m_mAttackGamObj.CAttack.Data.Ice_Attack + m_mAttackGamObj.CAttack.Data.AddedIce_Attack,
                    underGamObj.CUnderAttack.Data.Ice_Defence + underGamObj.CUnderAttack.Data.AddedIce_Defence, BUFFER_ELEMENT_TYPE.E_ICE,
                    m_mAttackGamObj.CAttack.Data.Element);
            if (ice > 0)
            {
                if (colorTP == E_DamageColorTP.E_DefaultColor || ice > fire)
                {
                    colorTP = E_DamageColorTP.E_IceColor; m_iUAEffectId = efID;
                }
            }
            //暗
            int dark = JumpElementPer(ref outElementDamage, ref efID,
                   (m_mAttackGamObj.CAttack.Data.Dark_Eff_1_Pro + m_mAttackGamObj.CAttack.Data.AddedDark_Eff_1_Pro) / 10000.0f,
                   (m_mAttackGamObj.CAttack.Data.Dark_Eff_2_Pro + m_mAttackGamObj.CAttack.Data.AddedDark_Eff_2_Pro) / 10000.0f,
                    m_mAttackGamObj.CAttack.Data.Dark_Attack + m_mAttackGamObj.CAttack.Data.AddedDark_Attack,
                    underGamObj.CUnderAttack.Data.Dark_Defence + underGamObj.CUnderAttack.Data.AddedDark_Defence, BUFFER_ELEMENT_TYPE.E_DARK,
                    m_mAttackGamObj.CAttack.Data.Element);
            if (dark > 0)
            {
                if (colorTP == E_DamageColorTP.E_DefaultColor || (dark > fire && dark > ice))
                {
                    colorTP = E_DamageColorTP.E_DarkColor; m_iUAEffectId = efID;
                }
            }
            //雷
            int thunder = JumpElementPer(ref outElementDamage, ref efID,
                 (m_mAttackGamObj.CAttack.Data.Thunder_Eff_1_Pro + m_mAttackGamObj.CAttack.Data.AddedThunder_Eff_1_Pro) / 10000.0f,
                 (m_mAttackGamObj.CAttack.Data.Thunder_Eff_2_Pro + m_mAttackGamObj.CAttack.Data.AddedThunder_Eff_2_Pro) / 10000.0f,
                  m_mAttackGamObj.CAttack.Data.Thunder_Attack + m_mAttackGamObj.CAttack.Data.AddedThunder_Attack,
                  underGamObj.CUnderAttack.Data.Thunder_Defence + underGamObj.CUnderAttack.Data.AddedThunder_Defence, BUFFER_ELEMENT_TYPE.E_THUNDER,
                  m_mAttackGamObj.CAttack.Data.Element);
            if (thunder > 0)
            {
                if (colorTP == E_DamageColorTP.E_DefaultColor || (thunder > fire && thunder > ice && thunder > dark))
                {
                    colorTP = E_DamageColorTP.E_ThunderColor; m_iUAEffectId = efID;
                }
            }

        }
    }
    /// <summary>
    /// After a successful hit roll the crit, armour-break and element rolls always run, then the
    /// target's thunder buffer damage is read and everything goes to the target's UnderAttack.
    /// Returns only whether the hit roll succeeded.
    /// </summary>
    bool Attack(ModelGameObject underGamObj, float damageValue, float minDamage)
    {
        bool isHit = false;
        if (underGamObj != null && m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
        {
            long levelCha = GetLevelDifference(m_mAttackGamObj.CAttack.Data.Level, underGamObj.CUnderAttack.Data.Level);
            isHit = TestHit(underGamObj, levelCha);
            if (isHit)  //计算是否 打中  并测试是否暴击
            {
                float addValue = 1.0f;
                float outDamageValue;
                int outThunderBuffDamage = 0;
                int outElementDamage = 0;
                E_DamageColorTP colorTP = E_DamageColorTP.E_DefaultColor;
                bool isJC = JumpCrt(underGamObj, damageValue, levelCha, out outDamageValue);
                JumpBrokenArmour(underGamObj, levelCha, out addValue);
                JumpElement(underGamObj, ref outElementDamage, ref colorTP);
                if (underGamObj.CBuffer != null) {

                    outThunderBuffDamage = underGamObj.CBuffer.GetThunderBufferDamage();
                }

                // The attacker's own CUnderAttack data is passed as the attacker's stats, and the
                // damage sent is the base value plus m_fAddDamage.
                underGamObj.CUnderAttack.UnderAttack(m_mAttackGamObj.CUnderAttack.Data, m_lAttackSession, m_iAttackType, isJC,
                    outDamageValue + m_fAddDamage, addValue, minDamage, m_iDir, m_iUAEffectId, m_fUAMoveDis, m_iDeadId, m_bUnderAction, m_lBuffers, outThunderBuffDamage, outElementDamage, m_elementBuffersList, colorTP);
                m_elementBuffersList.Clear();
            }
        }
        return isHit;
    }

    /// <summary>
    /// Places effects at the object's position raised by its action height; a null object gives the
    /// origin.
    /// </summary>
    Vector3 GetAttackEffectPos(ModelGameObject gamObj)
    {
        //特效相对身体中间
        if (gamObj != null)
        {
            Vector3 pos = gamObj.GObject.transform.position;
            pos.y += gamObj.CAction.GetHeight();//相对于身体的高度
            return pos;
        }
        return Vector2.zero;
    }

    /// <summary>
    /// A session of 0 or less leaves the cached attacker as it is. The cache is kept while the
    /// session matches and the attacker's CAttack targets the same side. Otherwise a SELF bullet's
    /// attacker is looked up among friends, a FRIEND bullet's among enemies, and traps are searched
    /// last.
    /// </summary>
    public void SetAttackGamObj(long session)
    {
        if (session > 0)
        {
            if (m_mAttackGamObj != null && m_mAttackGamObj.SessionId == session &&
                m_mAttackGamObj.CAttack != null && m_mAttackGamObj.CAttack.Target == m_iTargetType)
            {
                //优化
            }
            else
            {
                m_mAttackGamObj = null;
                if (m_iTargetType == (int)TARGET_TYPE.SELF && m_sSceneControl.FriendGamObjs.ContainsKey(session))
                {
                    // attack 对象是 self  则在 FriendGamObjs 列表中寻找对象
                    m_mAttackGamObj = m_sSceneControl.FriendGamObjs[session];
                }
                else
                    if (m_iTargetType == (int)TARGET_TYPE.FRIEND && m_sSceneControl.EnemyGamObjs.ContainsKey(session))
                    {
                        m_mAttackGamObj = m_sSceneControl.EnemyGamObjs[session];
                    }
                // Traps are searched only when no attacker has been found in the lists above.
                if (m_mAttackGamObj == null && m_sSceneControl.TrapGameObjs.ContainsKey(session))
                {
                    m_mAttackGamObj = m_sSceneControl.TrapGameObjs[session];
                }
            }
        }
    }

    /// <summary>
    /// Minimum damage is 1 unless an attacker exists and the attack type is 1, 2 or 3.
    /// </summary>
    long GetMinDamage()
    {
        long minDamage = 1L;
        if (m_mAttackGamObj != null && m_mAttackGamObj.CAttack != null)
        {
            if (m_iAttackType == 1)
            {
                minDamage = m_mAttackGamObj.CAttack.Data.Str;
            }
            else if (m_iAttackType == 2)
            {
                minDamage = m_mAttackGamObj.CAttack.Data.Int;
            }
            else if (m_iAttackType == 3)
            {
                minDamage = m_mAttackGamObj.CAttack.Data.Stunt;
            }
        }
        return minDamage;
    }
    /// <summary>
    /// Recopies the level ranges and maps the fixed m_fDepth to render depth; nothing is set while
    /// no renderer exists.
    /// </summary>
    public void UpdateDepth()
    {
        if (m_sRender == null)
        {
            m_sRender = GetComponent<SpriteRenderer>();
        }
        if (m_sRender != null)
        {
            m_Range = LevelMgr.gMoveRange;
            m_NearRange = LevelMgr.gNearRange;
            m_sRender.depth = m_NearRange.CalNearDepth(m_fDepth);
        }
    }
    /// <summary>
    /// Must run before the bullet works: with a null model it returns before Working is set. Target
    /// selection comes before direction, and SetTargetMoveDir runs after SetCommonMoveDir so chase
    /// and homing can replace the angle direction.
    /// </summary>
    public void CreateBullet(long attackSession, ModelBullet model, int attackTarget, int attackType, int level,
        int dir, float x, float y, float depth, bool isCheck, float damage, float addDamage, float speed, float angle, float uaMoveDis,
        ModelGameObject targetObj, ModelBufferParams buffer1, ModelBufferParams buffer2, ModelBufferParams buffer3, AttackControl cattack)
    {
        if (SceneControl.mSelf.SceneType == MapType.PvP || SceneControl.mSelf.SceneType == MapType.HalfPK)
        {  //竞技场场景数据处理
            // Only checking bullets report to the server in arena maps; the flag is never cleared
            // here.
            if (isCheck)
            {
                IsSendMsg = true;
            }
        }
        if (model == null)
        {
            return;
        }
        TargetCheckMoveDir = true;
        m_iMoveType = model.Move_Type;
        Working = true;
        m_lAttackSession = attackSession;
        m_iTargetType = attackTarget;
        Vector3 pos = transform.position;
        // The logical y starts at the depth value while the transform gets the screen y.
        m_vRigidBody.x = x;
        m_vRigidBody.y = depth;
        pos.x = x;
        pos.y = y;
        transform.position = pos;

        m_bUnderAction = (model.Is_Act == 0) ? true : false;
        m_fDamage = damage;
        m_fAddDamage = addDamage;
        m_fSpeed = speed;
        m_iUAEffectId = model.UA_Effect_Id;
        m_fUAMoveDis = uaMoveDis;
        m_iDeadId = model.Dead_Id;
        m_iDir = dir;
        m_iLevel = level;
        m_iAttackType = attackType;
        m_fDepth = depth;
        m_CAttack = cattack;
        m_bCheckClear = true;

        m_TargetObj = targetObj;
        m_iAddSpeed = model.Add_Speed;
        m_RandomTargetObj = GetTargetObjByType(model.Move_Type, attackTarget, m_TargetObj);
        SetCommonMoveDir(model.Move_Type, angle, dir);
        SetTargetMoveDir(model.Move_Type, m_RandomTargetObj);
        //通用参数
        m_fWaitMoveTime = model.Stop_Time;
        if (model.Check_Clear <= 0)
        {
            m_bCheckClear = false;
        }
        // The buffer array is created once and refilled on each reuse of the bullet.
        if (m_lBuffers == null)
        {
            m_lBuffers = new ModelBufferParams[3];
        }
        m_lBuffers[0] = buffer1;
        m_lBuffers[1] = buffer2;
        m_lBuffers[2] = buffer3;

        m_bIsCheck = isCheck;
        m_fPeriod = model.Period;
        if (!m_bIsCheck)
        {  //是不是碰撞检测		
            // Example: Period 2 gives a non-checking bullet 7 seconds.
            m_fPeriod = model.Period + EXTEND_TIME;
        }
        m_fCheckTime = model.Check_Time;
        m_iCheckCount = model.Check_Count;
        m_fInterval = model.Interval;
        m_iAreaId = model.Area_Id;
        m_iEndEffectId = model.End_Effect_Id;
        m_iNext = model.Next;
        m_iEffectShow = model.Effect_Show;
        // Equivalent to checking or Effect_Show 1; without Begin no animation plays and
        // m_fStartTime is not renewed.
        if (!m_bIsCheck && m_iEffectShow == 1 || m_bIsCheck)
        {
            Begin(model.Effect_Id);
        }
        JudgeIsMove(speed, m_iAddSpeed);
        m_iBullets_clear = model.Bullets_clear;
    }

    /// <summary>
    /// The bullet moves when either speed or acceleration is non-zero.
    /// </summary>
    void JudgeIsMove(float speed, int addSpeed)
    {
        m_bMove = false;
        if (speed != 0 || addSpeed != 0)
            m_bMove = true;
    }
    /// <summary>
    /// For chase and homing only, at most every 0.16 s, points the unit direction from the logical
    /// position to the target: an offset of (30, 40) gives (0.6, 0.8). An invalid target or zero
    /// distance keeps the old direction, but facing and the timer still update.
    /// </summary>
    void SetTargetMoveDir(int moveType, ModelGameObject targetObj)
    {
        if (moveType == (int)BulletMoveType.CHASE || moveType == (int)BulletMoveType.HOMING)
        {
            if (targetObj != null && TargetCheckMoveDir && Time.time - m_fSetTargetDirBeginTime > 0.16f)
            {
                Vector3 targetPos = targetObj.GObject.transform.position;
                if (JudegTargetValid(targetObj))
                {
                    float len = AreaMath.getDis(targetPos, m_vRigidBody);
                    float dyShuChu = targetPos.y - m_vRigidBody.y;
                    float dxShuChu = targetPos.x - m_vRigidBody.x;
                    if (len != 0)
                    {
                        m_fDirX = dxShuChu / len;
                        m_fDirY = dyShuChu / len;
                    }
                }
                int outDir = 1;
                if (m_fDirX < 0)
                {
                    outDir = -1;
                }
                SetDir(outDir);
                m_fSetTargetDirBeginTime = Time.time;
            }
        }

    }
    /// <summary>
    /// Invalid when null, lacking CMove or IsYinShen; dead or knocked-down targets also turn off
    /// steering for the rest of the bullet's life. A target without CAction counts as valid.
    /// </summary>
    bool JudegTargetValid(ModelGameObject targetObj)
    {
        if (targetObj != null && targetObj.CMove != null && !targetObj.CMove.IsYinShen)
        {
            //非附身状态，追加状态判断
            if (targetObj.CAction != null)
            {
                if (targetObj.CAction.CurrStatus == FSMStatusType.U_Dead || targetObj.CAction.CurrStatus == FSMStatusType.U_FipTheBucketDown)
                {
                    TargetCheckMoveDir = false;
                    return false;
                }
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Angle is in degrees and dir flips only x: 30° with dir -1 gives (-0.866, 0.5). A bullet with
    /// no positive speed and no acceleration keeps its previous direction.
    /// </summary>
    void SetCommonMoveDir(int moveType, float angle, int dir)
    {
        if (m_fSpeed > 0 || m_iAddSpeed != 0)
        {
            m_fDirX = dir * Mathf.Cos((float)Math.PI / 180 * angle);
            m_fDirY = Mathf.Sin((float)Math.PI / 180 * angle);
        }
    }

    /// <summary>
    /// Chase bullets pick a random unit from the side they hit; an empty list gives index 0, for
    /// which GetGameObjs returns null. Homing returns the given target; other types return null.
    /// </summary>
    private ModelGameObject GetTargetObjByType(int type, int attackTarget, ModelGameObject targetObj)
    {
        if (type == (int)BulletMoveType.CHASE)
        {
            ModelGameObject randomTargetObj = null;
            m_sSceneControl = SceneControl.mSelf;
            if (m_sSceneControl != null)
            {
                //敌方攻击我方：目标ID等于-1 表示随机选择一个目标(我方单位) ,我方攻击敌方需要判断
                if (attackTarget == (int)TARGET_TYPE.SELF)
                {
                    int randomIndex = UnityEngine.Random.Range(0, m_sSceneControl.EnemyGamObjs.Count);
                    randomTargetObj = GetGameObjs(randomIndex, m_sSceneControl.EnemyGamObjs);
                }
                else if (attackTarget == (int)TARGET_TYPE.FRIEND)
                {
                    int randomIndex = UnityEngine.Random.Range(0, m_sSceneControl.FriendGamObjs.Count);
                    randomTargetObj = GetGameObjs(randomIndex, m_sSceneControl.FriendGamObjs);
                }
                return randomTargetObj;
            }
        }
        else if (type == (int)BulletMoveType.HOMING)
        {
            return targetObj;
        }
        return null;
    }

    /// <summary>
    /// Walks the values in the dictionary's enumeration order until the index is reached; an index
    /// out of range or a null list gives null.
    /// </summary>
    public ModelGameObject GetGameObjs(int index, Dictionary<long, ModelGameObject> list)
    {
        if (list != null && index >= 0 && index < list.Count)
        {
            int i = 0;
            foreach (ModelGameObject gObj in list.Values)
            {
                if (i == index)
                {
                    return gObj;
                }
                i++;
            }
        }
        return null;
    }

    /// <summary>
    /// Starts the effect animation and marks the bullet's start time. ADD and ALPHA set the render
    /// mode; other modes leave the renderer as it was. A missing effect model or animation leaves
    /// the bullet with no clip played.
    /// </summary>
    private void Begin(int effectId)
    {
        if (m_sAnimation == null)
        {
            m_sAnimation = GetComponent<SpriteAnimation>();
        }
        ModelEffect model = GetMEffect(effectId);
        Visible = true;
        if (model != null && m_sAnimation != null)
        {
            if (m_sRender == null)
            {
                m_sRender = GetComponent<SpriteRenderer>();
            }
            if (m_sRender != null)
            {
                switch (model.RenderMode)
                {
                    case (int)EM2DRenderMode.ADD:
                        m_sRender.renderMode = RRenderModelAsset.RenderMode.m_Additive;
                        break;
                    case (int)EM2DRenderMode.ALPHA:
                        m_sRender.renderMode = RRenderModelAsset.RenderMode.m_AlphaBlend;
                        break;
                }
            }
            m_sAnimation.StopAll();
            m_sAnimation.Play(model.Name);
            // Advances the animation once right after Play.
            m_sAnimation.Update();
            visible = true;
        }
        else
        {
            visible = false;
        }
        SetDir(m_iDir);
        UpdateDepth();
        m_fStartTime = Time.time;
    }

    /// <summary>
    /// Positive dir keeps the sprite's scale; zero or negative mirrors it.
    /// </summary>
    public void SetDir(int dir)
    {
        if (dir > 0)
        {
            m_sRender.localScale = m_v2Right;
        }
        else
        {
            m_sRender.localScale = m_v2Left;
        }
    }
    /// <summary>
    /// Ends the bullet like Stop but sends no message and spawns no follow-up.
    /// </summary>
    public void Clear()
    {
        m_bMove = false;
        if (m_sAnimation != null && m_sAnimation.isPlaying)
        {
            m_sAnimation.StopAll();
        }
        PlayEndEffect();
        Working = false;
        Visible = false;
    }

    /// <summary>
    /// Sends the clear message first when this bullet reports to the server, then plays the end
    /// effect and spawns the follow-up emitter at the current screen position with the logical y as
    /// depth. CurBulletSessionID is passed by reference so the emitter can change it.
    /// </summary>
    public void Stop()
    {
        if (IsSendMsg)
        {
            CClientSendMessage.SendBulletClear(SessionId, SceneControl.mSelf.CurBulletSessionID, m_iNext);
        }
        m_bMove = false;
        if (m_sAnimation != null && m_sAnimation.isPlaying)
        {
            m_sAnimation.StopAll();
        }
        PlayEndEffect();
        if (m_iNext > 0)
        {
            if (m_CEmitter == null)
            {
                m_CEmitter = new EmitterControl();
                m_CEmitter.Init();
            }
            m_CEmitter.CreatEmitter(m_lAttackSession, m_iTargetType, m_iAttackType, m_iDir, m_iNext,
                transform.position.x, transform.position.y, m_vRigidBody.y, m_iLevel,
                m_fDamage, m_fAddDamage, m_fUAMoveDis, m_bIsCheck, m_CAttack, m_TargetObj, ref SceneControl.mSelf.CurBulletSessionID);
        }
        Working = false;
        Visible = false;
    }

    /// <summary>
    /// Ends the bullet from a received message: takes the next id and start session from the
    /// caller, sends nothing and stops the animation even when it is not playing.
    /// </summary>
    public void StopMsg(long startBulletSessionID, int iNext)
    {
        m_iNext = iNext;
        m_bMove = false;
        if (m_sAnimation != null)
        {
            m_sAnimation.StopAll();
        }
        PlayEndEffect();
        if (m_iNext > 0)
        {
            if (m_CEmitter == null)
            {
                m_CEmitter = new EmitterControl();
                m_CEmitter.Init();
            }
            m_CEmitter.CreatEmitter(m_lAttackSession, m_iTargetType, m_iAttackType, m_iDir, m_iNext,
                transform.position.x, transform.position.y, m_vRigidBody.y, m_iLevel,
                m_fDamage, m_fAddDamage, m_fUAMoveDis, m_bIsCheck, m_CAttack, m_TargetObj, ref startBulletSessionID);
        }
        Working = false;
        Visible = false;
    }

    /// <summary>
    /// Animation-event handler; clearing the id afterwards keeps a later Stop or Clear from playing
    /// the end effect again.
    /// </summary>
    void PlayEndEffect(SpriteAnimationEvent evt)
    {
        PlayEndEffect();
        m_iEndEffectId = 0;
    }
    /// <summary>
    /// Caches the last effect model and asks the scene only when the id changes.
    /// </summary>
    ModelEffect GetMEffect(int effectId)
    {
        if (m_MEffect != null && m_MEffect.Id == effectId)
        {
            return m_MEffect;
        }
        m_sSceneControl = SceneControl.mSelf;
        m_MEffect = m_sSceneControl.GetEffectModelById(effectId);
        return m_MEffect;
    }

    void PlayEndEffect()
    {
        
        // An id of 0 or less plays nothing; the effect's depth is the bullet's y cut to an int.
        if (m_iEndEffectId > 0)
        {
            m_sSceneControl = SceneControl.mSelf;
            EffectControl effect = m_sSceneControl.GetEffect();
            effect.SetDePth((int)transform.position.y);
            effect.PlayEffect(m_iEndEffectId, m_iDir, transform.position.x, transform.position.y);
        }
        
    }
    /// <summary>
    /// A null or empty name always counts as present; otherwise only names added through
    /// AddEffectClip, and only while the animation exists.
    /// </summary>
    public bool IsExistEffect(string actionName)
    {
        if (actionName == null || actionName == string.Empty)
        {
            return true;
        }
        if (m_sAnimation != null && m_sClipNames != null)
        {
            return m_sClipNames.Contains(actionName);
        }
        return false;
    }
    /// <summary>
    /// Loads the clip from its bundle path; a name is recorded only when the load returns a
    /// SpriteAnimationClip, and adding the same name twice records it twice.
    /// </summary>
    public void AddEffectClip(string actionName)
    {
        if (m_sAnimation == null)
        {
            m_sAnimation = GetComponent<SpriteAnimation>();
        }
        string path = BundleManager.GetDownLoadAssetPath(actionName);
        SpriteAnimationClip clip = Singleton<Client>.Instance.BundleManager.LoadBundleResource(path, string.Empty, true, typeof(UnityEngine.Object)) as SpriteAnimationClip;
        if (clip != null)
        {
            m_sAnimation.AddClip(clip, actionName);
            if (m_sClipNames == null)
            {
                m_sClipNames = new List<string>();
            }
            m_sClipNames.Add(actionName);
        }
    }

    /// <summary>
    /// Releases the animation and clip names, then destroys the game object unless OnDestroy has
    /// already run; the element buffer list is dropped for good.
    /// </summary>
    public void DestoryAll()
    {
        m_lCheckeds.Clear();
        if (m_sAnimation != null)
        {
            m_sAnimation.Clear();
            m_sAnimation = null;
        }
        if (m_sClipNames != null)
        {
            for (int i = 0; i < m_sClipNames.Count; i++)
            {
                m_sClipNames[i] = null;
            }
            m_sClipNames.Clear();
            m_sClipNames = null;
        }
        if (!m_bDestoryed)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        if (m_elementBuffersList != null) { m_elementBuffersList.Clear(); m_elementBuffersList = null; }
    }

    /// <summary>
    /// Marks the object destroyed so DestoryAll does not call Destroy on it again.
    /// </summary>
    void OnDestroy()
    {
        m_bDestoryed = true;
        m_AudioSource = null;
    }

    /// <summary>
    /// Animation-event handler: plays the sound named by the event's string parameter, then applies
    /// the system volume.
    /// </summary>
    void AudioHandler(SpriteAnimationEvent evt)
    {
        if (m_AudioSource != null)
        {
            BackMusic.PlayMusic(m_AudioSource, evt.stringParameter);
            m_AudioSource.volume = Singleton<Client>.Instance.systemConfig.Volume;
        }
    }
}
