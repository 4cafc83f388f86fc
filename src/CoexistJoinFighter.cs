using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the panels of the king fight screen from showing together: while one opens, the other
/// panels listed here that are showing are hidden, and they come back when it closes.
/// </summary>
public class CoexistJoinFighter : MonoBehaviour
{
    public GameObject[] Panels;

    private Dictionary<GameObject, List<GameObject>> m_Hidden = new Dictionary<GameObject, List<GameObject>>();

    public void CheckCoexistsOn(GameObject opened)
    {
        if (Panels == null || opened == null || m_Hidden.ContainsKey(opened))
        {
            return;
        }
        List<GameObject> hidden = new List<GameObject>();
        foreach (GameObject panel in Panels)
        {
            if (panel != null && panel != opened && panel.activeSelf)
            {
                panel.SetActive(false);
                hidden.Add(panel);
            }
        }
        m_Hidden[opened] = hidden;
    }

    public void CheckCoexistsOff(GameObject closed)
    {
        List<GameObject> hidden;
        if (closed == null || !m_Hidden.TryGetValue(closed, out hidden))
        {
            return;
        }
        m_Hidden.Remove(closed);
        foreach (GameObject panel in hidden)
        {
            if (panel != null)
            {
                panel.SetActive(true);
            }
        }
    }
}
