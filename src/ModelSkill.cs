/*
 * Holds one skill's configuration: names, icon, level, unlock and cost values, attack area,
 * cooldown, effect ids, pause settings and an event switch. Most values are public fields that are
 * also wrapped by get/set properties. ParseGameUseableSkill copies only the id and level from a
 * RoleSkillData, so the rest must be filled elsewhere. Valid, EventOpen and bUsed are plain flags
 * with no logic here.
 */
using System.Collections.Generic;

public class ModelSkill : ModelBufferBase
{
    #region -- Private Members

    public string m_sSkill_Name;
    public int m_iIs_Move;
    public int m_iLevel;
    public string m_sAction_Name;
    public int m_iUnLock;
    public int m_iLevel_V;
    public int m_iSkill_V;
    public int m_iSkill_Type;
    /// <summary>
    /// Despite its prefix, this field holds a string; it backs Skill_Icon.
    /// </summary>
    public string m_iSkill_Icon;
    private int m_iProbability;
    public float m_fX_Dis;
    public float m_fAttack_Width;
    public float m_fAttack_Height;
    public float m_fCd;
    /// <summary>
    /// ReduceCd and BeginTime are public fields with no property and are not used by anything in
    /// this class.
    /// </summary>
    public float ReduceCd;
    public float BeginTime;
    public int m_iEmitter_Id;
    public int m_iEndEffect_Id;
    public int m_iCost;
    public int m_iMoney;
    public int m_iWait_Time;
    public int m_iContribution;
    public int m_iHonor;
    public int m_iIsPause;
    public float m_fPauseTime;
    public int m_iEvent;
    /// <summary>
    /// Starts true, so EventOpen reports an open event until something sets it false.
    /// </summary>
    public bool m_bEventOpen = true;

    #endregion

    #region --Public Members
    /// <summary>
    /// Defaults to true; nothing in this class changes it.
    /// </summary>
    public bool Valid = true;
    public bool EventOpen
    {
        get { return m_bEventOpen; }
        set { m_bEventOpen = value; }
    }

    public string Skill_Name
    {
        get { return m_sSkill_Name; }
        set { m_sSkill_Name = value; }
    }
    public string Skill_Icon
    {
        get { return m_iSkill_Icon; }
        set { m_iSkill_Icon = value; }
    }

    public int Is_Move
    {
        get { return m_iIs_Move; }
        set { m_iIs_Move = value; }
    }

    public int Level
    {
        get { return m_iLevel; }
        set { m_iLevel = value; }
    }

    public string Action_Name
    {
        get { return m_sAction_Name; }
        set { m_sAction_Name = value; }
    }

    public int UnLock
    {
        get { return m_iUnLock; }
        set { m_iUnLock = value; }
    }

    public int Level_V
    {
        get { return m_iLevel_V; }
        set { m_iLevel_V = value; }
    }

    public int Skill_V
    {
        get { return m_iSkill_V; }
        set { m_iSkill_V = value; }
    }

    public int Skill_Type
    {
        get { return m_iSkill_Type; }
        set { m_iSkill_Type = value; }
    }

    public int Probability
    {
        get { return m_iProbability; }
        set { m_iProbability = value; }
    }

    public float X_Dis
    {
        get { return m_fX_Dis; }
        set { m_fX_Dis = value; }
    }

    public float Attack_Width
    {
        get { return m_fAttack_Width; }
        set { m_fAttack_Width = value; }
    }

    public float Attack_Height
    {
        get { return m_fAttack_Height; }
        set { m_fAttack_Height = value; }
    }

    public int Emitter_Id
    {
        get { return m_iEmitter_Id; }
        set { m_iEmitter_Id = value; }
    }

    public int EndEffect_Id
    {
        get { return m_iEndEffect_Id; }
        set { m_iEndEffect_Id = value; }
    }

    public float Cd
    {
        get { return m_fCd; }
        set { m_fCd = value; }
    }

    public int Cost
    {
        get { return m_iCost; }
        set { m_iCost = value; }
    }

    public int Money
    {
        get { return m_iMoney; }
        set { m_iMoney = value; }
    }

    public int Wait_Time
    {
        get { return m_iWait_Time; }
        set { m_iWait_Time = value; }
    }

    public int Contribution
    {
        get { return m_iContribution; }
        set { m_iContribution = value; }
    }

    public int Honor
    {
        get { return m_iHonor; }
        set { m_iHonor = value; }
    }

    public int Is_Pause
    {
        get { return m_iIsPause; }
        set { m_iIsPause = value; }
    }

    public float Pause_Time
    {
        get { return m_fPauseTime; }
        set { m_fPauseTime = value; }
    }

    public int Event
    {
        get { return m_iEvent; }
        set { m_iEvent = value; }
    }

    /// <summary>
    /// A list of ModelSkill with no initializer, so it is null until something assigns it.
    /// </summary>
    public List<ModelSkill> MPassives;

    public bool bUsed;

    #endregion
    #region -- Public Methods

    /// <summary>
    /// Copies the id from gSkill.GetID() into the inherited Id and casts skill_level to int. A null
    /// argument leaves both unchanged.
    /// </summary>
    public void ParseGameUseableSkill(RoleSkillData gSkill)
    {
        if (gSkill != null)
        {
            Id = gSkill.GetID();
            Level = (int)gSkill.skill_level;
        }
    }
    #endregion
}
