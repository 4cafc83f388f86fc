using UnityEngine;

/// <summary>
/// The line between a star of a totem's star map and its parent star, drawn at the given depth.
/// </summary>
public class StarLine
{
    private GameObject m_Line;
    private int m_Type;

    public StarLine()
    {
    }

    public void Init(GameObject line, int depth, int type)
    {
        m_Line = line;
        m_Type = type;
        foreach (UIWidget widget in line.GetComponentsInChildren<UIWidget>(true))
        {
            widget.depth = depth;
        }
    }

    public void SetActive(bool active)
    {
        if (m_Line != null)
        {
            m_Line.SetActive(active);
        }
    }
}
