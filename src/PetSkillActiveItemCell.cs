using UnityEngine;

/// <summary>
/// A cell of the skill-activation bag pages. A click makes it the selected cell (index, counted from
/// 1) and shows the item's tooltip, from which the item is spent.
/// </summary>
public class PetSkillActiveItemCell : ItemCell
{
    public int index;

    public CItem GetItem()
    {
        return m_Item;
    }

    void OnClick()
    {
        if (m_Item == null)
        {
            return;
        }
        Client.PetMgr.PetSkillActiveSelect = index;
        Transform at = m_Icon != null ? m_Icon.transform : transform;
        Client.DoItemTooltips(m_Item, at.position, at.localScale.x / 2);
    }
}
