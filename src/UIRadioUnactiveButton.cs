using UnityEngine;

/// <summary>
/// A radio button that can be unchecked again: a click on the checked button unchecks it, a click
/// on another checks that one and unchecks the rest under the same parent. checkObject shows the
/// state.
/// </summary>
public class UIRadioUnactiveButton : MonoBehaviour
{
    public GameObject checkObject;

    private bool m_Check;

    /// <summary>
    /// Sets the state without touching the other buttons.
    /// </summary>
    public void InitCheck(bool check)
    {
        m_Check = check;
        if (checkObject != null)
        {
            checkObject.SetActive(check);
        }
    }

    void OnClick()
    {
        if (m_Check)
        {
            InitCheck(false);
            return;
        }
        Transform parent = transform.parent;
        if (parent != null)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                UIRadioUnactiveButton other = parent.GetChild(i).GetComponent<UIRadioUnactiveButton>();
                if (other != null && other != this)
                {
                    other.InitCheck(false);
                }
            }
        }
        InitCheck(true);
    }
}
