/*
 * Drives the player character each frame from on-screen controls. A joystick moves the character,
 * a held attack stick repeats the basic attack, and four skill sticks start skills and share a
 * public cooldown. Init, run from Awake, finds the move, attack and skill components on this
 * object and finds the joystick and attack stick by scene name. SetProfession later binds the four
 * skill sticks and sets m_bSetSkill; Update does nothing until then. SetAutoFight and
 * SwitchPlayerOperator both reach DisplayOperate through ResetPlayerOperator. OnRenderObject tells
 * the scene controller once that loading has finished.
 */
using System;
using EasyMotion2D;
using UnityEngine;

/// <summary>
/// 主角控制
/// </summary>
public class PlayerControl : MonoBehaviour
{

    #region Private Data

    /// <summary>
    /// The joystick is sampled at most once per 0.035 s of accumulated frame time, not on every
    /// frame.
    /// </summary>
    private const float CHECK_TIME = 0.035f;        //时间间隔
    /// <summary>
    /// Minimum gap in seconds between repeated basic attacks while the attack stick is held.
    /// </summary>
    private const float KEY_DOWN_AUTO_TIME = 0.2f;


    #endregion

    #region Private
    private Camera m_Camera;
    private EasyMotion2D.Camera2D m_Camera2D;
    private ModelPlayer m_mModelPlayer;
    private MoveControl m_MoveControl;
    private ComAttackControl m_AttackControl;
    private SkillControl m_cSkill;
    private Joystick m_Joystick;

    /// <summary>
    /// The basic attack stick is found in Init, while the four skill sticks are bound only in
    /// SetProfession.
    /// </summary>
    private Attackstick m_Attackstick;
    private Attackstick m_Skill0stick;
    private Attackstick m_Skill1stick;
    private Attackstick m_Skill2stick;
    private Attackstick m_Skill3stick;

    private Vector3 m_vCurrentDir = Vector3.zero;
    /// <summary>
    /// m_vDir is the normalized joystick direction of the current sample, and m_vPreDir is the last
    /// direction kept while moving was allowed, so that near-identical directions are not sent
    /// again.
    /// </summary>
    private Vector2 m_vDir = Vector2.zero, m_vPreDir = Vector2.zero;
    /// <summary>
    /// m_bIsStand is true when the last sample had no movement input, so that StopMove is sent only
    /// on the change from moving to standing.
    /// </summary>
    private bool m_bIsStand = true;
    private bool m_bPreMove = false;

    /// <summary>
    /// Seconds of shared cooldown put on the other three skill sticks when one skill starts with a
    /// positive cooldown.
    /// </summary>
    public float PublicCoolDown = 0.5f;
    /// <summary>
    /// Gates Update; SetProfession sets it, and DisplayOperate sets it again each time it is
    /// assigned.
    /// </summary>
    public bool m_bSetSkill = false;
    /// <summary>
    /// Index of the last skill started; BrushAllCdStick leaves that stick's cooldown alone.
    /// </summary>
    public int m_iCurrSkill = 0;

    #endregion

    #region Public
    public int m_iPlayerConfigId = 1;

    public bool Working = true;
    public int Profession = -1;
    public bool m_BeginRender = true;
    #endregion

    private float m_CheckTime = 0;

    private float m_AutoAttackTime = KEY_DOWN_AUTO_TIME; // 初始值给个大值，让程序可以自动攻击

    #region IsWaiting
    private bool m_bWaiting = false;
    public bool Waiting
    {
        get { return m_bWaiting; }
        set { m_bWaiting = value; }
    }
    #endregion

    #region Unity
    void Awake()
    {
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Each lookup runs only while its field is null, so calling Init again keeps what was
        // already found; a missing scene object makes GameObject.Find return null, and the
        // GetComponent call on it then throws.
        if (m_MoveControl == null)
        {
            m_MoveControl = this.GetComponent<MoveControl>();
        }

        if (m_AttackControl == null)
        {
            m_AttackControl = this.GetComponent<ComAttackControl>();
        }

        if (m_cSkill == null)
        {
            m_cSkill = this.GetComponent<SkillControl>();
        }

        if (m_Joystick == null)
        {
            m_Joystick = GameObject.Find("joystick").GetComponent<Joystick>();
        }

        if (m_Attackstick == null)
        {
            m_Attackstick = GameObject.Find("Attackstick").GetComponent<Attackstick>();
        }

        // The basic attack stick gets type 4, which differs from the types 0 to 3 that
        // SetProfession gives the skill sticks.
        m_Attackstick.skillType = 4;
    }

    void Start()
    {
        // Both camera fields come from the same object named "Camera2D"; only DestoryAll clears
        // them.
        m_Camera = GameObject.Find("Camera2D").GetComponent<Camera>();
        m_Camera2D = GameObject.Find("Camera2D").GetComponent<EasyMotion2D.Camera2D>();
    }

    void OnRenderObject()
    {
        // 场景加载结束
        if (m_BeginRender)
        {
            // The flag is cleared even when no SceneControl exists or the scene type matches none
            // of the three, so the end-of-load call is tried only on the first render.
            SceneControl mgr = SceneControl.mSelf;

            if (mgr != null )
            {
                if (mgr.SceneType == SceneType.SceneType_PVP)
                {
                    mgr.InitPVPEnd();
                }
                else if (mgr.SceneType == SceneType.SceneType_PVE_More)
                {
                    mgr.InitPVEMoreEnd();
                }
                else if (mgr.SceneType == SceneType.SceneType_PVE_One)
                {
                    mgr.InitPVEOneEnd();
                }
            }

            m_BeginRender = false;
        }
    }

    /// <summary>
    /// Last value passed to SwitchPlayerOperator; ResetPlayerOperator applies it again whenever
    /// auto fight is toggled.
    /// </summary>
    bool IsPlayerControlEnable = true;

    void Update()
    {
        if (!Working)
        {
            return;
        }

        bool bIsMove = false;

        // The skill sticks stay null until SetProfession runs, so this guard keeps the code below
        // from touching them.
        if (!m_bSetSkill)
        {
            return;
        }

        m_vCurrentDir.x = m_vCurrentDir.y = 0;

        m_CheckTime += Time.deltaTime;
        // At 60 fps (deltaTime about 0.0167) two frames add up to 0.033, which is below 0.035, so
        // a sample runs every third frame at 0.05.
        if (m_CheckTime >= CHECK_TIME)
        {
            m_CheckTime = 0.0f;

            // During auto fight the joystick is ignored, bIsMove stays false, and a character that
            // was moving is stopped below.
            if (m_Joystick.Force > 0 && !IsAutoFighting)
            {
                bIsMove = true;

                m_vDir.x = m_Joystick.Position.x;
                m_vDir.y = m_Joystick.Position.y;
                m_vDir.Normalize();

                // A move is sent when movement starts, or when either axis changes by more than
                // m_fDelta (0.003); a change of 0.002 on both axes sends nothing.
                if (!m_bPreMove)
                {
                    PlayerMove(m_vDir, true);
                }
                else if (Mathf.Abs(m_vDir.x - m_vPreDir.x) > m_fDelta || Mathf.Abs(m_vDir.y - m_vPreDir.y) > m_fDelta)
                {
                    PlayerMove(m_vDir, true);
                }

                // Zeroing m_vPreDir while moving is blocked means the next sample differs by more
                // than m_fDelta, because a unit vector has an axis of at least 0.707, so the move
                // is sent again once moving is allowed.
                if (m_MoveControl.ActionControl.CanMove())
                {
                    m_vPreDir.x = m_vDir.x;
                    m_vPreDir.y = m_vDir.y;
                }
                else
                {
                    m_vPreDir = Vector3.zero;
                }
            }

            // StopMove is sent only when the previous sample moved, not on every idle sample.
            if (!bIsMove)
            {
                if (!m_bIsStand)
                {
                    m_MoveControl.StopMove();
                }
            }

            m_bIsStand = !bIsMove;
            m_bPreMove = bIsMove;
        }

        // The timer runs every frame and is reset only on an attack, so a held stick attacks about
        // every 0.2 s, and a first press after a pause attacks at once.
        m_AutoAttackTime += Time.deltaTime;
        if ((m_Attackstick.press && m_AutoAttackTime >= KEY_DOWN_AUTO_TIME) && !IsAutoFighting)
        {
            m_AttackControl.AttackBegin();
            m_AutoAttackTime = 0;
        }

        // Enable is recomputed from SkillValid every frame before the skill checks, so the Enable
        // = false set below when a skill starts is replaced on the next frame.
        m_Skill0stick.Enable = m_cSkill.SkillValid(0) ? true : false;
        m_Skill1stick.Enable = m_cSkill.SkillValid(1) ? true : false;
        m_Skill2stick.Enable = m_cSkill.SkillValid(2) ? true : false;
        m_Skill3stick.Enable = m_cSkill.SkillValid(3) ? true : false;

        // Snapshot of the queued stick; a stick equal to it starts its skill even during auto
        // fight, without a press.
        Attackstick can = autorAttackstick;

        // A press counts only outside auto fight. An inactive stick is skipped and leaves the
        // queue set. SkillBegin returns the cooldown; only a positive value puts the public
        // cooldown on the other three sticks and disables this one.
        if ((m_Skill0stick.down && !IsAutoFighting) || (can == m_Skill0stick && can != null))
        {
            if (m_Skill0stick.gameObject.active)
            {
                autorAttackstick = null;

                m_iCurrSkill = 0;
                m_Skill0stick.CoolDown = m_cSkill.SkillBegin(0);

                if (m_Skill0stick.CoolDown > 0.0f)
                {
                    m_Skill1stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill2stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill3stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill0stick.Enable = false;
                }
            }
        }

        // Same steps as slot 0, for slot 1.
        if ((m_Skill1stick.down && !IsAutoFighting) || (can == m_Skill1stick && can != null))
        {
            if (m_Skill1stick.gameObject.active)
            {
                autorAttackstick = null;

                m_iCurrSkill = 1;
                m_Skill1stick.CoolDown = m_cSkill.SkillBegin(1);

                if (m_Skill1stick.CoolDown > 0.0f)
                {
                    m_Skill0stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill2stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill3stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill1stick.Enable = false;
                }
            }
        }

        // Same steps as slot 0, for slot 2.
        if ((m_Skill2stick.down && !IsAutoFighting) || (can == m_Skill2stick && can != null))
        {
            if (m_Skill2stick.gameObject.active)
            {
                autorAttackstick = null;

                m_iCurrSkill = 2;
                m_Skill2stick.CoolDown = m_cSkill.SkillBegin(2);

                if (m_Skill2stick.CoolDown > 0.0f)
                {
                    m_Skill0stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill1stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill3stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill2stick.Enable = false;
                }
            }
        }

        // Same steps as slot 0, for slot 3.
        if ((m_Skill3stick.down && !IsAutoFighting) || (m_Skill3stick == can && can != null))
        {
            if (m_Skill3stick.gameObject.active)
            {
                autorAttackstick = null;

                m_iCurrSkill = 3;
                m_Skill3stick.CoolDown = m_cSkill.SkillBegin(3);

                if (m_Skill3stick.CoolDown > 0.0f)
                {
                    m_Skill0stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill1stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill2stick.SetPublicCoolDown(PublicCoolDown);
                    m_Skill3stick.Enable = false;
                }
            }
        }
    }

    /// <summary>
    /// 由于公共cd的存在，cd会同时刷新。为动画效果，循环刷新
    /// </summary>
    public void BrushAllCdStick()
    {
        // Clears the cooldown and re-enables every bound stick except the one at m_iCurrSkill,
        // which keeps its own cooldown; the null checks allow calls before SetProfession.
        if (m_Skill0stick != null && m_iCurrSkill != 0)
        {
            m_Skill0stick.CoolDown = 0;
            m_Skill0stick.Enable = true;
        }

        if (m_Skill1stick != null && m_iCurrSkill != 1)
        {
            m_Skill1stick.CoolDown = 0;
            m_Skill1stick.Enable = true;
        }

        if (m_Skill2stick != null && m_iCurrSkill != 2)
        {
            m_Skill2stick.CoolDown = 0;
            m_Skill2stick.Enable = true;
        }

        if (m_Skill3stick != null && m_iCurrSkill != 3)
        {
            m_Skill3stick.CoolDown = 0;
            m_Skill3stick.Enable = true;
        }
    }
    #endregion

    /// <summary>
    /// 设置玩家的职业和技能
    /// </summary>
    /// <param name="profession"></param>
    public void SetProfession(int profession)
    {
        // Slots 0 and 2 are crossed: slot 0 binds "AttackSkill2" with type 2 and slot 2 binds
        // "AttackSkill0" with type 0, while slots 1 and 3 match their names. Icons use the slot
        // index.
        m_Skill0stick = GameObject.Find("AttackSkill2").GetComponent<Attackstick>();
        m_Skill0stick.skillType = 2;
        // A slot whose skill is missing, null or invalid is hidden, and IsDisplay is set false so
        // that DisplayOperate does not show it again.
        if (m_cSkill.SkillList != null && m_cSkill.SkillList.Length > 0 && m_cSkill.SkillList[0] != null && m_cSkill.SkillList[0].Valid)
        {
            m_Skill0stick.SetRoleSkillIcon(0, m_cSkill.SkillList[0].Skill_Icon);
        }
        else
        {
            m_Skill0stick.gameObject.SetActive(false);
            m_Skill0stick.IsDisplay = false;
        }

        m_Skill1stick = GameObject.Find("AttackSkill1").GetComponent<Attackstick>();
        m_Skill1stick.skillType = 1;
        if (m_cSkill.SkillList != null && m_cSkill.SkillList.Length > 1 && m_cSkill.SkillList[1] != null && m_cSkill.SkillList[1].Valid)
        {
            m_Skill1stick.SetRoleSkillIcon(1, m_cSkill.SkillList[1].Skill_Icon);
        }
        else
        {
            m_Skill1stick.gameObject.SetActive(false);
            m_Skill1stick.IsDisplay = false;
        }

        m_Skill2stick = GameObject.Find("AttackSkill0").GetComponent<Attackstick>();
        m_Skill2stick.skillType = 0;
        if (m_cSkill.SkillList != null && m_cSkill.SkillList.Length > 2 && m_cSkill.SkillList[2] != null && m_cSkill.SkillList[2].Valid)
        {
            m_Skill2stick.SetRoleSkillIcon(2, m_cSkill.SkillList[2].Skill_Icon);
        }
        else
        {
            m_Skill2stick.gameObject.SetActive(false);
            m_Skill2stick.IsDisplay = false;
        }

        m_Skill3stick = GameObject.Find("AttackSkill3").GetComponent<Attackstick>();
        m_Skill3stick.skillType = 3;
        if (m_cSkill.SkillList != null && m_cSkill.SkillList.Length > 3 && m_cSkill.SkillList[3] != null && m_cSkill.SkillList[3].Valid)
        {
            m_Skill3stick.SetRoleSkillIcon(3, m_cSkill.SkillList[3].Skill_Icon);
        }
        else
        {
            m_Skill3stick.gameObject.SetActive(false);
            m_Skill3stick.IsDisplay = false;
        }

        // Enables Update; m_cSkill must already have been found by Init.
        m_bSetSkill = true;
    }

    /// <summary>
    ///主角操作显示、隐藏
    /// </summary>
    public bool DisplayOperate
    {
        set
        {
            // Hiding turns off every bound skill stick, while showing turns on only those with
            // IsDisplay set; the joystick and attack stick always follow the value.
            if (!value)
            {
                if (m_Skill0stick != null)
                {
                    m_Skill0stick.gameObject.SetActive(value);
                }

                if (m_Skill1stick != null)
                {
                    m_Skill1stick.gameObject.SetActive(value);
                }

                if (m_Skill2stick != null)
                {
                    m_Skill2stick.gameObject.SetActive(value);
                }

                if (m_Skill3stick != null)
                {
                    m_Skill3stick.gameObject.SetActive(value);
                }
            }
            else
            {
                if (m_Skill0stick != null && m_Skill0stick.IsDisplay)
                {
                    m_Skill0stick.gameObject.SetActive(true);
                }

                if (m_Skill1stick != null && m_Skill1stick.IsDisplay)
                {
                    m_Skill1stick.gameObject.SetActive(true);
                }

                if (m_Skill2stick != null && m_Skill2stick.IsDisplay)
                {
                    m_Skill2stick.gameObject.SetActive(true);
                }

                if (m_Skill3stick != null && m_Skill3stick.IsDisplay)
                {
                    m_Skill3stick.gameObject.SetActive(true);
                }
            }

            m_Joystick.gameObject.SetActive(value);
            m_Attackstick.gameObject.SetActive(value);

            // True only when showing and all four sticks are bound, so hiding stops Update and
            // showing before SetProfession leaves it off; the getter returns this flag, not
            // visibility.
            m_bSetSkill = value && m_Skill0stick != null && m_Skill1stick != null && m_Skill2stick != null && m_Skill3stick != null;
        }
        get
        {
            return m_bSetSkill;
        }
    }

    #region Move operate

    private void PlayerMove(Vector3 vDir, bool bSendMsg)
    {
        // The Vector2 direction arrives as a Vector3 with z set to 0.
        m_MoveControl.BeginMove(0, null, vDir, null);
    }

    #endregion

    #region DestoryAll
    /// <summary>
    /// Component references are dropped without being destroyed, and each stick gets its own
    /// DestoryAll. Init can find the components, joystick and attack stick again; the skill sticks
    /// need SetProfession.
    /// </summary>
    public void DestoryAll()
    {
        if (m_Camera != null)
        {
            this.m_Camera = null;
        }

        if (m_Camera2D != null)
        {
            this.m_Camera2D = null;
        }

        if (m_mModelPlayer != null)
        {
            this.m_mModelPlayer = null;
        }

        if (m_MoveControl != null)
        {
            this.m_MoveControl = null;
        }

        if (m_AttackControl != null)
        {
            this.m_AttackControl = null;
        }

        if (m_cSkill != null)
        {
            this.m_cSkill = null;
        }

        if (m_Joystick != null)
        {
            m_Joystick.DestoryAll();
            this.m_Joystick = null;
        }

        if (m_Attackstick != null)
        {
            m_Attackstick.DestoryAll();
            this.m_Attackstick = null;
        }

        if (m_Skill0stick != null)
        {
            m_Skill0stick.DestoryAll();
            this.m_Skill0stick = null;
        }

        if (m_Skill1stick != null)
        {
            m_Skill1stick.DestoryAll();
            m_Skill1stick = null;
        }

        if (m_Skill2stick != null)
        {
            m_Skill2stick.DestoryAll();
            m_Skill2stick = null;
        }

        if (m_Skill3stick != null)
        {
            m_Skill3stick.DestoryAll();
            m_Skill3stick = null;

        }
    }
    #endregion
    /// <summary>
    /// Public queue slot holding a skill stick; Update starts that stick's skill on its next pass
    /// and clears the slot once the stick is active.
    /// </summary>
    public Attackstick autorAttackstick = null;

    #region AutoFighting

    /// <summary>
    /// Blocks joystick movement, the held basic attack and manual skill presses, but not a queued
    /// autorAttackstick.
    /// </summary>
    private Boolean IsAutoFighting = false;

    public void SetAutoFight(Boolean auto)
    {
        // Reapplying the display uses IsPlayerControlEnable, so toggling auto fight does not by
        // itself hide the controls.
        IsAutoFighting = auto;
        ResetPlayerOperator();
    }

    #endregion

    #region GM关 开启锁
    public void SwitchPlayerOperator(Boolean bOp)
    {
        // Passing false hides the controls and clears m_bSetSkill, which stops Update entirely.
        IsPlayerControlEnable = bOp;
        ResetPlayerOperator();
    }
    #endregion

    private void ResetPlayerOperator()
    {
        DisplayOperate = IsPlayerControlEnable;
    }

    static float m_fDelta = 0.003f;
    public Attackstick GetAttackstick(ModelSkill ms)
    {
        // Finds the skill's slot by reference in SkillList and returns that slot's stick; it
        // returns null when the skill is not found or sits past slot 3.
        int index = -1;
        for (int i = 0, max = m_cSkill.SkillList.Length; i < max; i++)
        {
            if (ms == m_cSkill.SkillList[i])
            {
                index = i;
                break;
            }
        }

        if (index == 0)
        {
            return m_Skill0stick;
        }
        else if (index == 1)
        {
            return m_Skill1stick;
        }
        else if (index == 2)
        {
            return m_Skill2stick;
        }
        else if (index == 3)
        {
            return m_Skill3stick;
        }

        return null;
    }

}
