/*
 * Wraps one fighter's GameObject and the components that act for it. GObject must be set first.
 * Init then finds the components with GetComponent, loads the animation tree and gives the model
 * to each component. After that, the SessionId, Working, SetTarget and SetSendMsg setters push
 * each value down through Controls(), and MonsterAIControl gets it separately wherever it is
 * handled. The camera, fairy, name, NPC name and wing are never looked up here and only arrive
 * through their property setters. DestroyAll releases the components, destroys the attached
 * objects and clears the references.
 */
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// A fighter (player, monster or city player) in a scene: its GameObject, the components that act
/// for it, the name and fairy that follow it, and its place in the scene (session id, wave,
/// validity). Setting a value here hands it on to every component.
/// </summary>
public class ModelGameObject
{
    /// <summary>
    /// Must be assigned through GObject before Init; while it is null, Init returns without finding
    /// or setting anything.
    /// </summary>
    private GameObject m_GObject;
    private ActionControl m_CAction;
    private MoveControl m_CMove;
    private InitControl m_CInit;
    private AttackControl m_CAttack;
    private ComAttackControl m_CComAttack;
    private SkillControl m_CSkill;
    private UnderAttackControl m_CUnderAttack;
    private BufferControl m_CBuffer;
    private TrapControl m_CTrap;
    private MonsterAIControl m_CMonsterAi;
    private WinControl m_CWin;
    /// <summary>
    /// Unlike the fields above, Init never fills these from GObject; only their property setters
    /// give them a value.
    /// </summary>
    private CameraControl m_CCamera;
    private FairyControl m_CFairy;
    private DisplayName m_CName;
    private NpcName m_CNpcName;
    private WingController m_CWing;

    private string m_sName;
    private long m_lSessionId;
    private int m_iModelId;
    private int m_iSceneOrderId;
    private int m_iOtherMoney;
    private bool m_bValid;
    private bool m_bWorking;
    private bool m_bCanAttack = true;
    private bool m_bDisappear;

    public int m_iCurrScene;

    public ModelGameObject()
    {
    }

    public void Init(ModelPlayer model, string sbody, string swepon, bool isBlackSprite)
    {
        // A null node list makes ActionControl.LoadTree load the whole tree.
        Init(model, sbody, swepon, isBlackSprite, null);
    }

    /// <summary>
    /// Finds the fighter's components on GObject, loads its animation tree with the given body and
    /// weapon art (only the named tree nodes, when nodeNames is not empty) and gives every
    /// component the model.
    /// </summary>
    public void Init(ModelPlayer model, string sbody, string swepon, bool isBlackSprite, string[] nodeNames)
    {
        // The component fields are not reset on this early return, so those found by an earlier
        // Init stay cached.
        if (m_GObject == null || model == null)
        {
            return;
        }
        // GetComponent yields null for a component the object lacks, which is why every later use
        // is null-checked.
        m_CAction = m_GObject.GetComponent<ActionControl>();
        m_CMove = m_GObject.GetComponent<MoveControl>();
        m_CInit = m_GObject.GetComponent<InitControl>();
        m_CAttack = m_GObject.GetComponent<AttackControl>();
        m_CComAttack = m_GObject.GetComponent<ComAttackControl>();
        m_CSkill = m_GObject.GetComponent<SkillControl>();
        m_CUnderAttack = m_GObject.GetComponent<UnderAttackControl>();
        m_CBuffer = m_GObject.GetComponent<BufferControl>();
        m_CTrap = m_GObject.GetComponent<TrapControl>();
        m_CMonsterAi = m_GObject.GetComponent<MonsterAIControl>();
        m_CWin = m_GObject.GetComponent<WinControl>();
        m_sName = model.Name;
        m_iModelId = model.Id;

        if (m_CAction != null)
        {
            m_CAction.LoadTree(model.Animation_Tree, model.Actor, model.Body, model.Weapon, sbody, swepon, model.down, isBlackSprite, nodeNames);
            m_CAction.SetRoar(model.roar1, model.roar2, model.roar3, model.roar4);
            // Scale is changed only for a positive Zoom once the tree and sprite renderer exist; a
            // Zoom of 0 keeps the prefab's scale.
            if (model.Zoom > 0 && m_CAction.tree != null && m_CAction.SpriteRender != null)
            {
                m_CAction.Scale = model.Zoom;
            }
        }
        foreach (ControlActionBase control in Controls())
        {
            control.Data = model;
        }
        if (m_CUnderAttack != null)
        {
            m_CUnderAttack.Data = model;
        }
        if (m_CMove != null)
        {
            // The move data must be added before InitSpeed, and m_fSpeed is read only after it, so
            // ActionControl gets the speed InitSpeed worked out.
            m_CMove.AddModel(model.Move);
            m_CMove.InitSpeed();
            if (m_CAction != null)
            {
                m_CAction.Speed = m_CMove.m_fSpeed;
            }
        }
        if (m_CAttack != null)
        {
            m_CAttack.SetProfession(model.Profession);
        }
        if (m_CSkill != null)
        {
            m_CSkill.Profession = model.Profession;
            m_CSkill.SetSkillIds(model.Skill_Ids);
        }
        if (m_CMonsterAi != null)
        {
            // MonsterAIControl is not among Controls(), so it gets the model here.
            m_CMonsterAi.Data = model;
        }
    }

    public GameObject GObject
    {
        get { return m_GObject; }
        set { m_GObject = value; }
    }

    public ActionControl CAction
    {
        get { return m_CAction; }
    }

    public MoveControl CMove
    {
        get { return m_CMove; }
    }

    public InitControl CInit
    {
        get { return m_CInit; }
    }

    public AttackControl CAttack
    {
        get { return m_CAttack; }
    }

    public ComAttackControl CComAttack
    {
        get { return m_CComAttack; }
    }

    public SkillControl CSkill
    {
        get { return m_CSkill; }
    }

    public UnderAttackControl CUnderAttack
    {
        get { return m_CUnderAttack; }
    }

    public BufferControl CBuffer
    {
        get { return m_CBuffer; }
    }

    public TrapControl CTrap
    {
        get { return m_CTrap; }
    }

    public MonsterAIControl CMonsterAi
    {
        get { return m_CMonsterAi; }
        // Can replace the MonsterAIControl that Init found; the SessionId and Working setters then
        // reach the new one.
        set { m_CMonsterAi = value; }
    }

    public WinControl C_Win
    {
        get { return m_CWin; }
        set { m_CWin = value; }
    }

    public CameraControl CCamera
    {
        get { return m_CCamera; }
        set { m_CCamera = value; }
    }

    public FairyControl CFairy
    {
        get { return m_CFairy; }
        set { m_CFairy = value; }
    }

    public DisplayName CName
    {
        get { return m_CName; }
        set { m_CName = value; }
    }

    public NpcName CNpcName
    {
        get { return m_CNpcName; }
        set { m_CNpcName = value; }
    }

    public WingController CWing
    {
        get { return m_CWing; }
        set { m_CWing = value; }
    }

    public SpriteRenderer SpriteRender
    {
        // Null when Init found no ActionControl.
        get { return m_CAction != null ? m_CAction.SpriteRender : null; }
    }

    public string Name
    {
        get { return m_sName; }
        set { m_sName = value; }
    }

    public int ModelId
    {
        get { return m_iModelId; }
        set { m_iModelId = value; }
    }

    /// <summary>
    /// The wave of the scene the fighter belongs to.
    /// </summary>
    public int SceneOrderId
    {
        get { return m_iSceneOrderId; }
        set { m_iSceneOrderId = value; }
    }

    /// <summary>
    /// Money the fighter picked up in the scene.
    /// </summary>
    public int OtherMoney
    {
        get { return m_iOtherMoney; }
        set { m_iOtherMoney = value; }
    }

    /// <summary>
    /// In use in the scene (a pooled monster that is not placed is not valid).
    /// </summary>
    public bool Valid
    {
        get { return m_bValid; }
        set { m_bValid = value; }
    }

    public bool CanAttack
    {
        get { return m_bCanAttack; }
        set { m_bCanAttack = value; }
    }

    /// <summary>
    /// Vanished for a moment (by a buff): hits pass through.
    /// </summary>
    public bool Disappear
    {
        get { return m_bDisappear; }
        set { m_bDisappear = value; }
    }

    public bool IsDead
    {
        get
        {
            // The death action counts first. Otherwise the fighter is dead only when
            // UnderAttackControl has data and Life is 0 or below, so a fighter without that data
            // is never dead by life.
            if (m_CAction != null && m_CAction.CurrStatus == EPlayerAction.E_DEATH)
            {
                return true;
            }
            return m_CUnderAttack != null && m_CUnderAttack.Data != null && m_CUnderAttack.Life <= 0;
        }
    }

    public long SessionId
    {
        get { return m_lSessionId; }
        set
        {
            m_lSessionId = value;
            // MonsterAIControl is outside Controls(), so it is updated separately below.
            foreach (ControlActionBase control in Controls())
            {
                control.SessionId = value;
            }
            if (m_CMonsterAi != null)
            {
                m_CMonsterAi.SessionId = value;
            }
        }
    }

    /// <summary>
    /// Whether the fighter acts: moving, attacking, taking hits and its AI.
    /// </summary>
    public bool Working
    {
        get { return m_bWorking; }
        set
        {
            m_bWorking = value;
            foreach (ControlActionBase control in Controls())
            {
                control.Working = value;
            }
            if (m_CMonsterAi != null)
            {
                m_CMonsterAi.Working = value;
            }
            // PlayerAIControl is not cached. It is looked up on every set and skipped when GObject
            // is null.
            PlayerAIControl playerAI = m_GObject != null ? m_GObject.GetComponent<PlayerAIControl>() : null;
            if (playerAI != null)
            {
                playerAI.Working = value;
            }
        }
    }

    public bool Visible
    {
        // Reads activeSelf, so a fighter whose parent is inactive still reports true.
        get { return m_GObject != null && m_GObject.activeSelf; }
        set
        {
            if (m_GObject != null)
            {
                m_GObject.SetActive(value);
            }
            // The name and fairy are separate objects, so SetActive on GObject does not reach
            // them. They are switched even when GObject is null.
            if (m_CName != null)
            {
                m_CName.Visible = value;
            }
            if (m_CFairy != null)
            {
                m_CFairy.Visible = value;
            }
        }
    }

    /// <summary>
    /// The side (UnitTarget) every component acts for.
    /// </summary>
    public void SetTarget(int target)
    {
        foreach (ControlActionBase control in Controls())
        {
            control.Target = target;
        }
    }

    /// <summary>
    /// Whether the components report what they do to the server.
    /// </summary>
    public void SetSendMsg(bool send)
    {
        foreach (ControlActionBase control in Controls())
        {
            control.IsSendMsg = send;
        }
    }

    /// <summary>
    /// Shows or hides the fighter's sprite and fairy while it keeps acting, and whether it can be
    /// attacked meanwhile.
    /// </summary>
    public void ShowGameObject(bool show, bool canAttack)
    {
        // Unlike Visible, GObject stays active and its components keep running; only the sprite
        // renderer is hidden. canAttack overwrites CanAttack whether shown or not.
        if (SpriteRender != null)
        {
            SpriteRender.visible = show;
        }
        if (m_CFairy != null)
        {
            m_CFairy.Visible = show;
        }
        m_bCanAttack = canAttack;
    }

    /// <summary>
    /// Takes the wing off (after it has flown away).
    /// </summary>
    public void DestroyPlayerWing()
    {
        if (m_CWing != null)
        {
            m_CWing.DestroyAll();
            // Cleared so that a later DestroyAll does not call DestroyAll on the same wing again.
            m_CWing = null;
        }
    }

    /// <summary>
    /// Releases the components and destroys the fighter with its name, fairy and wing.
    /// </summary>
    public void DestroyAll()
    {
        if (m_CMove != null)
        {
            m_CMove.DestoryAll();
        }
        if (m_CAttack != null)
        {
            m_CAttack.DestoryAll();
        }
        if (m_CSkill != null)
        {
            m_CSkill.DestoryAll();
        }
        if (m_CUnderAttack != null)
        {
            // Disabled first so Unity stops calling its updates while it is released.
            m_CUnderAttack.enabled = false;
            m_CUnderAttack.DestoryAll();
        }
        if (m_CBuffer != null)
        {
            m_CBuffer.DestoryAll();
        }
        if (m_CWing != null)
        {
            m_CWing.DestroyAll();
        }
        if (m_CName != null)
        {
            Object.Destroy(m_CName.gameObject);
        }
        // The NPC name can sit on the fighter's own object. In that case it is not destroyed here,
        // and the fighter object is left to the last step.
        if (m_CNpcName != null && m_CNpcName.gameObject != m_GObject)
        {
            Object.Destroy(m_CNpcName.gameObject);
        }
        if (m_CFairy != null)
        {
            Object.Destroy(m_CFairy.gameObject);
        }
        // GObject is destroyed directly only when there is no ActionControl; otherwise its
        // teardown is left to ActionControl.DestoryAll.
        if (m_CAction != null)
        {
            m_CAction.DestoryAll();
        }
        else if (m_GObject != null)
        {
            Object.Destroy(m_GObject);
        }
        // Only these references and flags are cleared. Fields such as CMove and CAttack keep their
        // old components until the next Init.
        m_CName = null;
        m_CNpcName = null;
        m_CFairy = null;
        m_CWing = null;
        m_CCamera = null;
        m_GObject = null;
        m_bValid = false;
        m_bWorking = false;
    }

    private List<ControlActionBase> Controls()
    {
        // Built anew on each call from the eight ControlActionBase fields in a fixed order, with
        // nulls dropped. ActionControl, MonsterAIControl and WinControl are not included.
        List<ControlActionBase> controls = new List<ControlActionBase>();
        ControlActionBase[] all = new ControlActionBase[] { m_CMove, m_CInit, m_CAttack, m_CComAttack, m_CSkill, m_CUnderAttack, m_CBuffer, m_CTrap };
        foreach (ControlActionBase control in all)
        {
            if (control != null)
            {
                controls.Add(control);
            }
        }
        return controls;
    }
}
