/*
 * Fills two DamageUI breakdowns, m_OneselfDamage and m_DuiFangDamage. For each side it first sets
 * the four captions from the client text table, then passes the three damage values to that side's
 * bars.
 */
using UnityEngine;

public class DamagePanleUI : MonoBehaviour {

    public DamageUI m_OneselfDamage;

    public DamageUI m_DuiFangDamage;		

	public void SetOneselfValue(int physicValue, int mageicValue, int stuntValue)
    {
        // A side that is not assigned is skipped, so only the assigned breakdown is updated.
        if (m_OneselfDamage != null)
        {
            m_OneselfDamage.m_TotalLabel.text = CDataMgr.GetText(EClientText.E_CT_113);
            m_OneselfDamage.m_PhysicalLabel.text = CDataMgr.GetText(EClientText.E_CT_114);
            m_OneselfDamage.m_MagicLabel.text = CDataMgr.GetText(EClientText.E_CT_115);
            m_OneselfDamage.m_StuntLabel.text = CDataMgr.GetText(EClientText.E_CT_116);
            m_OneselfDamage.SetValue(physicValue, mageicValue, stuntValue);
        }
    }

    public void SetDuiFangValue(int physicValue, int mageicValue, int stuntValue)
    {
        // Same steps as SetOneselfValue, with a different set of caption texts.
        if (m_DuiFangDamage != null)
        {
            m_DuiFangDamage.m_TotalLabel.text = CDataMgr.GetText(EClientText.E_CT_117);
            m_DuiFangDamage.m_PhysicalLabel.text = CDataMgr.GetText(EClientText.E_CT_118);
            m_DuiFangDamage.m_MagicLabel.text = CDataMgr.GetText(EClientText.E_CT_119);
            m_DuiFangDamage.m_StuntLabel.text = CDataMgr.GetText(EClientText.E_CT_120);
            m_DuiFangDamage.SetValue(physicValue, mageicValue, stuntValue);
        }
    }

    public bool Visible
    {
        // The getter reads the object's own active flag, which the setter changes through
        // SetActive.
        get { return this.gameObject.active; }
        set { this.gameObject.SetActive(value); }
    }
}
