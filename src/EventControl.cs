/*
 * Events come from the event table by id, and each frame every event's thresholds are checked
 * against the three counters. Other code raises those counters. A hit or knockdown counter resets
 * only when a fire succeeds. A life event fires once per drop and is rearmed when life is back to
 * full. Nothing fires until a SkillControl is on the same object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fires the skills bound to a fighter's events. UnderAttackControl keeps the counters (hits taken,
/// times knocked down, life left as a share of full life); when a counter reaches an event's
/// condition from the event table, the event's skill is cast and the counter starts again.
/// </summary>
public class EventControl : MonoBehaviour
{
    public float m_lLife = 1f;
    public int m_iUnderAttackCount;
    public int m_iFellDown;

    private List<ModelEvent> m_lEvents = new List<ModelEvent>();
    /// <summary>
    /// Ids of life events already fired during the current drop, so each fires once until life is
    /// full again.
    /// </summary>
    private List<int> m_lLifeFired = new List<int>();
    private SkillControl m_CSkill;

    public void AddEvent(int id)
    {
        // Non-positive and duplicate ids are ignored, and so is any id when the event table is
        // absent.
        if (id <= 0 || GetEvent(id) != null || CDataMgr.MEvents == null)
        {
            return;
        }
        WDBSheetLine line = CDataMgr.MEvents.GetData(id);
        if (line != null)
        {
            ModelEvent model = new ModelEvent();
            model.LoadConfig(CDataMgr.MEvents, line);
            model.Id = id;
            m_lEvents.Add(model);
        }
    }

    public void RemoveEvent(int id)
    {
        ModelEvent model = GetEvent(id);
        if (model != null)
        {
            m_lEvents.Remove(model);
            m_lLifeFired.Remove(id);
        }
    }

    void Update()
    {
        if (m_lEvents.Count == 0)
        {
            return;
        }
        // Fetched lazily; while it is missing, the counters keep growing and nothing fires.
        if (m_CSkill == null)
        {
            m_CSkill = GetComponent<SkillControl>();
            if (m_CSkill == null)
            {
                return;
            }
        }
        for (int i = 0; i < m_lEvents.Count; i++)
        {
            ModelEvent model = m_lEvents[i];
            // With several events on one counter, the first that fires resets it for the rest. A
            // skill that fails to start leaves the counter to retry next frame.
            if (model.Under_Attack > 0 && m_iUnderAttackCount >= model.Under_Attack && Fire(model.Id))
            {
                m_iUnderAttackCount = 0;
            }
            if (model.Fell_Down > 0 && m_iFellDown >= model.Fell_Down && Fire(model.Id))
            {
                m_iFellDown = 0;
            }
            // Life is a percentage: 30 fires once when life drops to 30% or less.
            if (model.Life > 0 && m_lLife * 100f <= model.Life && !m_lLifeFired.Contains(model.Id) && Fire(model.Id))
            {
                m_lLifeFired.Add(model.Id);
            }
        }
        if (m_lLife >= 1f)
        {
            m_lLifeFired.Clear();
        }
    }

    private bool Fire(int eventId)
    {
        ModelSkill skill = m_CSkill.GetMSkillByEvent(eventId);
        if (skill == null)
        {
            return false;
        }
        // Aims at the AI's attack target, else one step ahead: a direction x of -1 aims one unit
        // left.
        Vector3 target = transform.position;
        MonsterAIControl ai = GetComponent<MonsterAIControl>();
        ModelGameObject attackObject = ai != null ? ai.GetAttackObject() : null;
        if (attackObject != null && attackObject.GObject != null)
        {
            target = attackObject.GObject.transform.position;
        }
        else if (m_CSkill.ActionControl != null)
        {
            target.x += m_CSkill.ActionControl.CurrDir().x;
        }
        // A changed BeginTime is taken as the sign that the skill started.
        float lastBegin = skill.BeginTime;
        m_CSkill.SkillBegin(skill, target);
        return skill.BeginTime != lastBegin;
    }

    private ModelEvent GetEvent(int id)
    {
        foreach (ModelEvent model in m_lEvents)
        {
            if (model.Id == id)
            {
                return model;
            }
        }
        return null;
    }
}
