/*
 * Keeps six damage totals in SafeInteger fields, split by attack kind (physics, magic and stunt,
 * as in EAttackType) into a OneSelf group and a general group. Each total is exposed as a
 * read-write int property through SafeInteger's conversions to and from int. The component does no
 * summing itself; totals change only through the setters.
 */
using UnityEngine;

/// <summary>
/// 一段时间内的伤害统计
/// </summary>
public class TotalDamageControl : MonoBehaviour
{
    // 总伤害
    private SafeInteger m_OneSelfPhysicsDamage = 0;
    private SafeInteger m_OneSelfMagicDamage = 0;
    private SafeInteger m_OneSelfStuntDamage = 0;
    private SafeInteger m_PhysicsDamage = 0;
    private SafeInteger m_MagicDamage = 0;
    private SafeInteger m_StuntDamage = 0;

    public int OneSelfPhysicsDamage
    {
        get { return m_OneSelfPhysicsDamage; }
        set { m_OneSelfPhysicsDamage = value; }
    }
    public int OneSelfMagicDamage
    {
        get { return m_OneSelfMagicDamage; }
        set { m_OneSelfMagicDamage = value;  }
    }

    public int OneSelfStuntDamage
    {
        get { return m_OneSelfStuntDamage; }
        set { m_OneSelfStuntDamage = value; }
    }
    public int PhysicsDamage
    {
        get { return m_PhysicsDamage; }
        set { m_PhysicsDamage = value;  }
    }
    public int MagicDamage
    {
        get { return m_MagicDamage; }
        set { m_MagicDamage = value;  }
    }

    public int StuntDamage
    {
        get { return m_StuntDamage; }
        set { m_StuntDamage = value;}
    }
   
}
