using UnityEngine;

/// <summary>
/// A fairy skill slot: the skill's icon (greyed while locked) or an empty icon. Choosing it
/// (OnChooseButton or a click) makes it the selected skill of the fairy skill screen above it.
/// </summary>
public class SkillIconController : MonoBehaviour
{
    public UITexture icon;

    private RoleSkillData m_SkillData;

    public RoleSkillData SkillData
    {
        get { return m_SkillData; }
    }

    public void SetIcon(RoleSkillData data)
    {
        m_SkillData = data;
        ShowIcon(data.GetIcon(), data.isLock ? Color.gray : Color.white);
    }

    public void SetActiveSkillIcon(RoleSkillData data)
    {
        m_SkillData = data;
        ShowIcon(data.GetIcon(), Color.white);
    }

    public void SetClearIcon(string iconName)
    {
        m_SkillData = null;
        ShowIcon(iconName, Color.white);
    }

    void OnClick()
    {
        OnChooseButton();
    }

    void OnChooseButton()
    {
        for (Transform t = transform.parent; t != null; t = t.parent)
        {
            FairyPassiveSkillUI ui = t.GetComponent<FairyPassiveSkillUI>();
            if (ui != null)
            {
                ui.SetSelectSill(this);
                return;
            }
        }
    }

    private void ShowIcon(string iconName, Color color)
    {
        icon.material = Singleton<TextureMgr>.Instance.GetMaterialSkill(iconName, icon);
        icon.color = color;
    }
}
