/*
 * Runs an arena bot that fights for an enemy player, and it only acts once SceneControl is set,
 * Working is true and the scene has begun. LoadAIConfig supplies the AI rows that set how many
 * attacks come before a rest and how long that rest lasts. Update makes a decision every
 * THINK_TIME seconds. Each decision keeps a target, then tries a skill, then the melee combo, and
 * otherwise walks closer. CountAttack ends each burst, sets the rest time and picks the next row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives an enemy player in an arena fight: it goes for the nearest living player of the other
/// side, casts a skill whenever one reaches, else closes in and uses its normal-attack combo. After
/// the attack count of an AI row (picked by probability from its AI ids) it stands back for the
/// row's rest time.
/// </summary>
public class PlayerAIControl : MonoBehaviour
{
    /// <summary>
    /// Decisions are spaced 0.2 seconds apart, so the bot acts at most five times a second.
    /// </summary>
    private const float THINK_TIME = 0.2f;
    private const float MELEE_REACH = 120f;
    private const float MELEE_DEPTH = 30f;

    private SceneControl m_SceneControl;
    private ModelPlayer m_Data;
    private bool m_bWorking;
    /// <summary>
    /// These are the parsed AI rows, and m_CurrAI is the one now driving the attack count and the
    /// rest range.
    /// </summary>
    private List<ModelMonsterAI> m_lAIs = new List<ModelMonsterAI>();
    private ModelMonsterAI m_CurrAI;
    private ModelGameObject m_AttackObj;
    /// <summary>
    /// These count the attacks in the current burst and hold the Time.time at which the rest after
    /// it ends.
    /// </summary>
    private int m_iAttackDone;
    private float m_fRestEnd;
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

    public SceneControl SceneControl
    {
        get { return m_SceneControl; }
        set { m_SceneControl = value; }
    }

    public ModelPlayer Data
    {
        get { return m_Data; }
        set { m_Data = value; }
    }

    public bool Working
    {
        get { return m_bWorking; }
        set { m_bWorking = value; }
    }

    public void LoadAIConfig(string ids)
    {
        m_lAIs.Clear();
        if (string.IsNullOrEmpty(ids) || CDataMgr.MonsterAIs == null)
        {
            return;
        }
        // Ids may be separated by ',', ';' or '|', so "101, 102;x" looks up 101 and 102. Parts
        // that do not parse, and ids with no row, are dropped.
        foreach (string part in ids.Split(new char[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int id;
            if (!int.TryParse(part.Trim(), out id))
            {
                continue;
            }
            WDBSheetLine line = CDataMgr.MonsterAIs.GetData(id);
            if (line != null)
            {
                ModelMonsterAI ai = new ModelMonsterAI();
                ai.LoadConfig(CDataMgr.MonsterAIs, line);
                m_lAIs.Add(ai);
            }
        }
        // Every loaded row is equally likely to be picked. With no rows, CountAttack falls back to
        // 3 attacks and a rest of 0.5 to 1 second.
        m_CurrAI = m_lAIs.Count > 0 ? m_lAIs[UnityEngine.Random.Range(0, m_lAIs.Count)] : null;
    }

    /// <summary>
    /// Picks the nearest living player of the other side.
    /// </summary>
    public void SetAttackObject()
    {
        m_AttackObj = null;
        if (m_SceneControl == null || m_SceneControl.FriendGamObjs == null)
        {
            return;
        }
        // Only a strictly smaller distance replaces the current pick, so on a tie the first target
        // found is kept.
        float nearest = float.MaxValue;
        foreach (ModelGameObject obj in m_SceneControl.FriendGamObjs.Values)
        {
            if (obj != null && obj.Valid && obj.GObject != null && !obj.IsDead && obj.CanAttack)
            {
                float dis = AreaMath.getDis(obj.GObject.transform.position, transform.position);
                if (dis < nearest)
                {
                    nearest = dis;
                    m_AttackObj = obj;
                }
            }
        }
    }

    void Update()
    {
        if (!m_bWorking || m_SceneControl == null || !m_SceneControl.m_bBegin || m_CAction == null || Time.time < m_fNextThink)
        {
            return;
        }
        m_fNextThink = Time.time + THINK_TIME;
        // Any other action state, such as being in mid-skill, skips this decision entirely.
        int status = m_CAction.CurrStatus;
        if (status != EPlayerAction.E_STAND && status != EPlayerAction.E_WALK && status != EPlayerAction.E_RUN && status != EPlayerAction.E_ATTACK)
        {
            return;
        }
        // A target is chosen again once it is gone, dead or no longer attackable. This happens
        // even during a rest, so the bot faces a valid target when the rest ends.
        if (m_AttackObj == null || !m_AttackObj.Valid || m_AttackObj.IsDead || !m_AttackObj.CanAttack)
        {
            SetAttackObject();
            if (m_AttackObj == null)
            {
                return;
            }
        }
        if (Time.time < m_fRestEnd)
        {
            return;
        }
        Vector3 target = m_AttackObj.GObject.transform.position;
        ModelSkill skill = m_CSkill != null ? m_CSkill.GetValidModel(target) : null;
        // A skill never starts in the middle of a normal attack. It counts toward the burst just
        // like a combo hit.
        if (skill != null && status != EPlayerAction.E_ATTACK)
        {
            m_CSkill.SkillBegin(skill, target);
            CountAttack();
            return;
        }
        float dx = target.x - transform.position.x;
        // Melee needs the target within 120 units across and 30 units in depth.
        if (Mathf.Abs(dx) <= MELEE_REACH && Mathf.Abs(target.y - transform.position.y) <= MELEE_DEPTH)
        {
            if (m_CComAttack != null)
            {
                if (status != EPlayerAction.E_ATTACK)
                {
                    // Facing is turned only when the bot is not swinging, so a combo in progress
                    // keeps its direction.
                    m_CAction.SetDir(dx < 0 ? -1f : 1f, 1f);
                }
                m_CComAttack.AttackBegin();
                CountAttack();
            }
            return;
        }
        if (m_CMove != null && status != EPlayerAction.E_ATTACK)
        {
            Point stop = new Point();
            // The stop point is 80% of the reach on the bot's side of the target. For a target at
            // x=500 with the bot at x=100, the stop is at 500 - 96 = 404.
            stop.x = target.x - (dx < 0 ? -1f : 1f) * MELEE_REACH * 0.8f;
            stop.y = target.y;
            Vector3 dir = new Vector3(stop.x - transform.position.x, stop.y - transform.position.y, 0f);
            dir.Normalize();
            m_CMove.BeginMove(0, stop, dir, null);
        }
    }

    private void CountAttack()
    {
        m_iAttackDone++;
        // A row with no positive AttackCount uses 3, so the rest starts on the third counted
        // attack.
        int count = m_CurrAI != null && m_CurrAI.AttackCount > 0 ? m_CurrAI.AttackCount : 3;
        if (m_iAttackDone < count)
        {
            return;
        }
        m_iAttackDone = 0;
        float min = m_CurrAI != null ? m_CurrAI.MinTime : 0.5f;
        float max = m_CurrAI != null ? m_CurrAI.MaxTime : 1f;
        // Taking Mathf.Max keeps the range from being reversed. For example, a row with MinTime 2
        // and MaxTime 1 rests for exactly 2 seconds.
        m_fRestEnd = Time.time + UnityEngine.Random.Range(min, Mathf.Max(min, max));
        m_CurrAI = m_lAIs.Count > 0 ? m_lAIs[UnityEngine.Random.Range(0, m_lAIs.Count)] : null;
    }
}
