/*
 * Runs auto-fight for the local player. It is off until ChangeFightState(true) is called, and it
 * also needs a scene control, Working set to true and the scene to have begun. Every THINK_TIME
 * seconds it picks the nearest attackable monster of the current wave. It then casts a skill that
 * reaches, or uses the melee combo when close, or walks toward the target. Unlike the enemy bot it
 * has no burst count and no rests.
 */
using UnityEngine;

/// <summary>
/// Auto-fight of the local player: while switched on (the auto-fight button) it takes the player's
/// controls away and fights for them: it goes for the nearest living monster of the current wave,
/// casts a skill whenever one reaches, else closes in and uses the normal-attack combo.
/// </summary>
public class PlayerAutoAIControl : MonoBehaviour
{
    private const float THINK_TIME = 0.2f;
    private const float MELEE_REACH = 120f;
    private const float MELEE_DEPTH = 30f;

    private SceneControl m_SceneControl;
    /// <summary>
    /// Working starts as true, so only the auto flag decides whether this script acts.
    /// </summary>
    private bool m_bWorking = true;
    private bool m_bAuto;
    private float m_fNextThink;

    private ActionControl m_CAction;
    private MoveControl m_CMove;
    private SkillControl m_CSkill;
    private ComAttackControl m_CComAttack;

    void Awake()
    {
        m_CAction = GetComponent<ActionControl>();
        m_CMove = GetComponent<MoveControl>();
        m_CSkill = GetComponent<SkillControl>();
        m_CComAttack = GetComponent<ComAttackControl>();
    }

    public bool Working
    {
        get { return m_bWorking; }
        set { m_bWorking = value; }
    }

    public void SetSceneControl(SceneControl sceneControl)
    {
        m_SceneControl = sceneControl;
    }

    public bool IsAuto()
    {
        return m_bAuto;
    }

    /// <summary>
    /// Switches auto-fight on or off; the player's own controls are off while it is on.
    /// </summary>
    public void ChangeFightState(bool auto)
    {
        // The scene control is told of the change so that it can switch the player's own controls.
        m_bAuto = auto;
        if (m_SceneControl != null)
        {
            m_SceneControl.SetAutoFight(auto);
        }
        // Turning auto-fight off stops any walk that it began, so the player does not keep
        // drifting.
        if (!auto && m_CMove != null && m_CMove.Moveing)
        {
            m_CMove.StopMove();
        }
    }

    void Update()
    {
        if (!m_bAuto || !m_bWorking || m_SceneControl == null || !m_SceneControl.m_bBegin || m_CAction == null || Time.time < m_fNextThink)
        {
            return;
        }
        // Decisions are spaced 0.2 seconds apart. Any action state other than stand, walk, run or
        // attack skips the decision.
        m_fNextThink = Time.time + THINK_TIME;
        int status = m_CAction.CurrStatus;
        if (status != EPlayerAction.E_STAND && status != EPlayerAction.E_WALK && status != EPlayerAction.E_RUN && status != EPlayerAction.E_ATTACK)
        {
            return;
        }
        ModelGameObject target = FindTarget();
        if (target == null)
        {
            // When no monster is left in the wave, walking stops so the player waits in place.
            if (m_CMove != null && m_CMove.Moveing)
            {
                m_CMove.StopMove();
            }
            return;
        }
        Vector3 position = target.GObject.transform.position;
        ModelSkill skill = m_CSkill != null ? m_CSkill.GetValidModel(position) : null;
        // A skill is never started in the middle of a normal attack.
        if (skill != null && status != EPlayerAction.E_ATTACK)
        {
            m_CSkill.SkillBegin(skill, position);
            return;
        }
        float dx = position.x - transform.position.x;
        if (Mathf.Abs(dx) <= MELEE_REACH && Mathf.Abs(position.y - transform.position.y) <= MELEE_DEPTH)
        {
            if (m_CComAttack != null)
            {
                if (status != EPlayerAction.E_ATTACK)
                {
                    m_CAction.SetDir(dx < 0 ? -1f : 1f, 1f);
                }
                m_CComAttack.AttackBegin();
            }
            return;
        }
        if (m_CMove != null && status != EPlayerAction.E_ATTACK)
        {
            // The direction points at a spot 80% of the reach short of the target. With the player
            // at x=100 and the target at x=500, dx is 400 and the x part is 400 - 96 = 304.
            Vector3 dir = new Vector3(dx - (dx < 0 ? -1f : 1f) * MELEE_REACH * 0.8f, position.y - transform.position.y, 0f);
            dir.Normalize();
            m_CMove.BeginMove(0, null, dir, null);
        }
    }

    /// <summary>
    /// The nearest living, attackable monster of the wave being fought.
    /// </summary>
    private ModelGameObject FindTarget()
    {
        if (m_SceneControl.EnemyGamObjs == null)
        {
            return null;
        }
        ModelGameObject found = null;
        float nearest = float.MaxValue;
        foreach (ModelGameObject obj in m_SceneControl.EnemyGamObjs.Values)
        {
            if (obj == null || !obj.Valid || obj.GObject == null || obj.IsDead || !obj.CanAttack)
            {
                continue;
            }
            // A monster with SceneOrderId 0 can be targeted in any wave. The others are only
            // targeted while their wave is CurrAttackOrder.
            if (obj.SceneOrderId != m_SceneControl.CurrAttackOrder && obj.SceneOrderId != 0)
            {
                continue;
            }
            // Only a strictly smaller distance replaces the current pick, so on a tie the first
            // target found is kept.
            float dis = AreaMath.getDis(obj.GObject.transform.position, transform.position);
            if (dis < nearest)
            {
                nearest = dis;
                found = obj;
            }
        }
        return found;
    }
}
