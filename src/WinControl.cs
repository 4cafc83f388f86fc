using UnityEngine;

/// <summary>
/// Plays a fighter's victory pose and then hands on to the handler.
/// </summary>
public class WinControl : MonoBehaviour
{
    public string WinAction = "win";

    private ActionControl m_CAction;

    void Awake()
    {
        m_CAction = GetComponent<ActionControl>();
    }

    public void Win(ActionControl.DHandler handler)
    {
        if (m_CAction == null)
        {
            m_CAction = GetComponent<ActionControl>();
        }
        if (m_CAction == null)
        {
            if (handler != null)
            {
                handler();
            }
            return;
        }
        m_CAction.Win(WinAction, m_CAction.CurrDir(), handler);
    }
}
