using UnityEngine;

/// <summary>
/// Ties a click handler to a button object: NGUI's OnClick message on that object calls the handler.
/// Setting a new handler replaces the old one.
/// </summary>
public class Button
{
    public delegate void OnClick();

    public static void SetDelegateToButton(GameObject button, OnClick onClick)
    {
        if (button == null)
        {
            return;
        }
        ClickReceiver receiver = button.GetComponent<ClickReceiver>();
        if (receiver == null)
        {
            receiver = button.AddComponent<ClickReceiver>();
        }
        receiver.m_OnClick = onClick;
    }

    public class ClickReceiver : MonoBehaviour
    {
        public Button.OnClick m_OnClick;

        void OnClick()
        {
            if (m_OnClick != null)
            {
                m_OnClick();
            }
        }
    }
}
