using System;
using net_protocol;
using UnityEngine;

/// <summary>
/// The name plate of a player on the cross-server final map: server and name, coloured for the
/// player (green) and the opponent (red). A click hands (position, group, place, player) to the
/// handler.
/// </summary>
public class PvsRoleLblInfoCell : MonoBehaviour
{
    public UILabel Lbl_Server;
    public UILabel Lbl_Name;

    private Vector3 m_Pos;
    private int m_Group;
    private int m_Index;
    private PlayerAttr m_Attr;
    private Action<Vector3, int, int, PlayerAttr> m_OnClick;

    public void SetData(Vector3 pos, int group, int index, string serverName, string playerName, bool bSelect, bool bOppo, PlayerAttr attr, Action<Vector3, int, int, PlayerAttr> onClick)
    {
        m_Pos = pos;
        m_Group = group;
        m_Index = index;
        m_Attr = attr;
        m_OnClick = onClick;
        Color color = bSelect ? Color.green : (bOppo ? Color.red : Color.white);
        Lbl_Server.text = serverName;
        Lbl_Server.color = color;
        Lbl_Name.text = playerName;
        Lbl_Name.color = color;
    }

    void OnClick()
    {
        if (m_OnClick != null)
        {
            m_OnClick(m_Pos, m_Group, m_Index, m_Attr);
        }
    }
}
