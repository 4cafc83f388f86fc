/*
 * Drives a trap object. Awake runs Start and then fetches the SkillControl on the same GameObject.
 * AttackSkill fires that component's skill 0 when MainAi is set, and InitPos places the trap at an
 * explicit position or at the centre of a grid cell.
 */
using UnityEngine;

public class TrapControl : ControlActionBase
{
    //-=============================================================

    // 在某个时刻，播放陷阱的技能1
    // 比如说，碰撞到时，释放技能1
    public bool m_bPlaySkill = false;

    // 吸附技能
    private SkillControl m_CSkill;

    // 是否需要AI判断. 有的在此判断，有的不需要AI判断
    private bool m_bMainAi = true;

    //-=============================================================

    public bool MainAi
    {
        get { return m_bMainAi; }
        set { m_bMainAi = value; }
    }

    public bool IsPlaySkill
    {
        get{ return m_bPlaySkill; }
        set{ m_bPlaySkill = value;}
    }

    private void Awake()
    {
        Start();

        // 吸附技能组件
        m_CSkill = GetComponent<SkillControl>();
    }

    /// <summary>
    /// Returns true in both cases, so the result does not show whether the skill began; m_CSkill is
    /// only set once Awake has run.
    /// </summary>
    public bool AttackSkill()
    {
        if (m_bMainAi)
        {
            m_CSkill.SkillBegin(0);
        }
        return true;
    }

    // 初始化陷阱的出生点
    public void InitPos(int dir, float left, float bottom, float cellWidth, float cellHeight, int row, int column, float zoom)
    {
        Vector3 position = gameObject.transform.position;
        // Rows and columns count from 1. Example: left 0, cellWidth 2, column 3 gives 0 + 2 * 2 +
        // 1 = 5, the centre of the third cell; y is worked out the same way from bottom.
        position.x = left + (column - 1) * cellWidth + cellWidth / 2;
        position.y = bottom + (row - 1) * cellHeight + cellHeight / 2;

        InitPos(dir, position, zoom);
    }

    public void InitPos(int dir, Vector3 postition, float zoom)
    {
        gameObject.transform.position = postition;

        // 初始化角色的位置.                
        if (m_aActionControl != null)
        {
            // A zoom of 0 or below keeps the current scale.
            if (zoom > 0.0f)
            {
                m_aActionControl.Scale = zoom;
            }
            Vector3 vDir = Vector3.zero;
            vDir.x = dir;
            vDir.y = 0;            
        }
    }
}
