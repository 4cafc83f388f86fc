using UnityEngine;

/// <summary>
/// A button of a radio group: the UIRadioButtons under the same parent. Checking one (a click,
/// OnChooseButton or check = true) unchecks the others and sends OnChoosedButton(user_data) to
/// Receiver; OnReset unchecks it without a message. The sprite shows ActiveSprite or UnactiveSprite.
/// With Auto, a checked button sends its choice again each time it is enabled.
/// </summary>
public class UIRadioButton : MonoBehaviour
{
    public UISprite target;
    public string ActiveSprite;
    public string UnactiveSprite;
    public GameObject Receiver;
    public object user_data;
    public bool Auto = true;

    private bool m_Check;

    public bool check
    {
        get { return m_Check; }
        set
        {
            SetCheck(value);
            if (value)
            {
                ResetOthers();
                Notify();
            }
        }
    }

    void OnEnable()
    {
        ShowState();
        if (Auto && m_Check)
        {
            Notify();
        }
    }

    void OnClick()
    {
        check = true;
    }

    void OnChooseButton()
    {
        check = true;
    }

    void OnReset()
    {
        SetCheck(false);
    }

    private void SetCheck(bool value)
    {
        m_Check = value;
        ShowState();
    }

    private void ShowState()
    {
        if (target == null)
        {
            UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
            if (sprites.Length > 0)
            {
                target = sprites[0];
            }
        }
        string spriteName = m_Check ? ActiveSprite : UnactiveSprite;
        if (target != null && !string.IsNullOrEmpty(spriteName))
        {
            target.spriteName = spriteName;
        }
    }

    private void ResetOthers()
    {
        Transform parent = transform.parent;
        if (parent == null)
        {
            return;
        }
        for (int i = 0; i < parent.childCount; i++)
        {
            UIRadioButton other = parent.GetChild(i).GetComponent<UIRadioButton>();
            if (other != null && other != this)
            {
                other.SetCheck(false);
            }
        }
    }

    private void Notify()
    {
        if (Receiver != null)
        {
            Receiver.SendMessage("OnChoosedButton", user_data, SendMessageOptions.DontRequireReceiver);
        }
    }
}
