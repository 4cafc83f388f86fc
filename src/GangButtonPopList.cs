using UnityEngine;

/// <summary>
/// A button that pops a list of buttons (list) open and shut. PuckerOff shuts it; Reset lays the
/// shown buttons out again (some may have been hidden) and shuts it.
/// </summary>
public class GangButtonPopList : MonoBehaviour
{
    public GameObject list;

    private bool m_Open;

    void OnClick()
    {
        m_Open = !m_Open;
        if (list != null)
        {
            list.SetActive(m_Open);
        }
    }

    public void PuckerOff()
    {
        m_Open = false;
        if (list != null)
        {
            list.SetActive(false);
        }
    }

    public void Reset()
    {
        if (list != null)
        {
            UIGrid grid = list.GetComponent<UIGrid>();
            if (grid != null)
            {
                grid.Reposition();
            }
        }
        PuckerOff();
    }
}
