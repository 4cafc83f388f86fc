/*
 * Holds one skill's data for a button and shows its icon and level; SetData must be given non-null
 * data.
 */
using UnityEngine;

public class FairyPassiveSkillBtn : MonoBehaviour {

   private RoleSkillData m_SkillData;

    public UISprite Skill_Icon;

    public UILabel LevelLable;

	public RoleSkillData GetSkillData()
    {
        return m_SkillData;
    }

    public void SetData(RoleSkillData Data)
    {
        Skill_Icon.spriteName = Data.GetIcon();
        LevelLable.text = Data.skill_level.ToString();
        m_SkillData = Data;
    }
}
