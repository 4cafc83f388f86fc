/*
 * Splits physical, magic and stunt damage into four bars, each measured against their sum.
 */
using UnityEngine;

public class DamageUI : MonoBehaviour {
	
	public DamageBarUI m_TotalBar;

	public UILabel m_TotalLabel;

	public DamageBarUI m_PhysicalBar;

	public UILabel m_PhysicalLabel;

	public DamageBarUI m_MagicBar;

	public UILabel m_MagicLabel;

	public DamageBarUI m_StuntBar;

	public UILabel m_StuntLabel;

    public void SetValue(int physicValue, int mageicValue, int stuntValue)
    {
        // Example: 50, 30 and 20 give a total of 100, so the bars read 100%, 50%, 30% and 20%. An
        // all-zero input leaves every bar empty.
        int total = physicValue + mageicValue + stuntValue;
        if (m_TotalBar != null)
        {            
            m_TotalBar.SetValue(total, total);
        }
        if (m_PhysicalBar != null)
        {
            m_PhysicalBar.SetValue(total, physicValue);
        }
        if (m_MagicBar != null)
        {
            m_MagicBar.SetValue(total, mageicValue);
        }
        if (m_StuntBar != null)
        {
            m_StuntBar.SetValue(total, stuntValue);
        }
    }

    public bool Visible
    {
        get { return this.gameObject.active; }
        set { this.gameObject.SetActive(value); }
    }
}
