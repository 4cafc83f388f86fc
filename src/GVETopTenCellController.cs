/*
 * Fills one row of the GVE ranking table with rank, name and kill count. The row is highlighted
 * when it belongs to the local player or to the player's union.
 */
using UnityEngine;

public class GVETopTenCellController : MonoBehaviour {

    public UILabel m_orderLabel;
    public UILabel m_nameLabel;
    public UILabel m_numberLabel;
    Color m_ColorYellow = new Color(255f, 96f, 0f);

    /// <summary>
    /// Person rows pass unionID 0 and union rows pass roleID 0, so each row normally matches on
    /// only one of the two IDs. The union check is skipped when the player has no union.
    /// </summary>
    public void SetData(long roleID, int unionID, int orders, string name, int number)
    {
        m_orderLabel.text = orders.ToString();
        m_nameLabel.text = name;
        m_numberLabel.text = number.ToString();
        if (roleID == Client.ClientRole.role_id || (Client.GVGMgr.m_MyUnion != null && unionID == Client.GVGMgr.m_MyUnion.id))
        {
            m_orderLabel.color = m_ColorYellow;
            m_nameLabel.color = m_ColorYellow;
            m_numberLabel.color = m_ColorYellow;
        }
        else 
        {
            m_orderLabel.color = Color.white;
            m_nameLabel.color = Color.white;
            m_numberLabel.color = Color.white;
        }
    }
}
