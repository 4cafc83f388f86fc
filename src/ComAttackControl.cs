using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The normal-attack combo of a fighter. Its model's Attack_Ids name rows of the attack table
/// (read like skill rows: action, emitter, end effect, lunge, pause and buffs); each AttackBegin
/// plays the next step of the combo, and the combo starts again from its first step once the
/// fighter is out of the attack state or ClearVectors breaks it.
/// </summary>
public class ComAttackControl : ControlActionBase
{
    private AttackControl m_CAttack;
    private List<ModelSkill> m_lCombo;
    private string m_sComboIds;
    private int m_iComboIndex = -1;

    void Awake()
    {
        Start();
        m_CAttack = GetComponent<AttackControl>();
    }

    public AttackControl CAttack
    {
        get
        {
            if (m_CAttack == null)
            {
                m_CAttack = GetComponent<AttackControl>();
            }
            return m_CAttack;
        }
    }

    /// <summary>
    /// Plays the next combo step; ignored while the fighter casts a skill, is hit or is dead.
    /// </summary>
    public void AttackBegin()
    {
        if (!Working || ActionControl == null || CAttack == null || Data == null)
        {
            return;
        }
        int status = ActionControl.CurrStatus;
        if (status == EPlayerAction.E_SKILL || status == EPlayerAction.E_UNDER_ATTACK || status == EPlayerAction.E_ATTACK_FLY
            || status == EPlayerAction.E_DEATH)
        {
            return;
        }
        LoadCombo();
        if (m_lCombo.Count == 0)
        {
            return;
        }
        if (status != EPlayerAction.E_ATTACK || m_iComboIndex < 0)
        {
            m_iComboIndex = 0;
        }
        else
        {
            m_iComboIndex = (m_iComboIndex + 1) % m_lCombo.Count;
        }
        ModelSkill step = m_lCombo[m_iComboIndex];
        int attackType = Data.Profession == 2 ? EAttackType.E_MAGIC : EAttackType.E_PHYSICS;
        ModelAttackCommand.DHandler startHandler = null;
        if (IsSendMsg)
        {
            startHandler = AttackStartHandler;
        }
        CAttack.Attack(attackType, true, EPlayerAction.E_ATTACK, step.Action_Name, ActionControl.CurrDir(), step.X_Dis, step.EndEffect_Id,
            step.Emitter_Id, Data.Level, step.Is_Move == 2, Buffer(step.Buffer_1, step.Param_1_1, step.Param_1_2, step.Param_1_3),
            Buffer(step.Buffer_2, step.Param_2_1, step.Param_2_2, step.Param_2_3), Buffer(step.Buffer_3, step.Param_3_1, step.Param_3_2, step.Param_3_3),
            step.Is_Pause == 1, step.Pause_Time, startHandler, null);
    }

    /// <summary>
    /// Breaks the combo: the next attack is its first step again.
    /// </summary>
    public void ClearVectors()
    {
        m_iComboIndex = -1;
    }

    /// <summary>
    /// Reports where the step will stop, dis ahead in the attack direction.
    /// </summary>
    private void AttackStartHandler(float dis, string state, Vector3 dir)
    {
        Vector3 stop = transform.position;
        stop.x += (dir.x < 0 ? -1 : 1) * dis;
        CClientSendMessage.SendAttackStopPoint(SessionId, state, transform.position, stop);
    }

    private void LoadCombo()
    {
        if (m_lCombo != null && m_sComboIds == Data.Attack_Ids)
        {
            return;
        }
        m_sComboIds = Data.Attack_Ids;
        m_lCombo = new List<ModelSkill>();
        m_iComboIndex = -1;
        if (CDataMgr.Attacks == null)
        {
            return;
        }
        foreach (int id in StrInts(m_sComboIds))
        {
            WDBSheetLine line = CDataMgr.Attacks.GetData(id);
            if (line != null)
            {
                ModelSkill step = new ModelSkill();
                step.LoadConfig(CDataMgr.Attacks, line);
                m_lCombo.Add(step);
                CAttack.InitBullet(step.Emitter_Id);
            }
        }
    }

    private ModelBufferParams Buffer(int effectId, int param1, int param2, int param3)
    {
        if (effectId <= 0)
        {
            return null;
        }
        ModelBufferParams buffer = new ModelBufferParams();
        buffer.EffectId = effectId;
        buffer.Param1 = param1;
        buffer.Param2 = param2;
        buffer.Param3 = param3;
        buffer.Level = Data.Level;
        return buffer;
    }
}
