using UnityEngine;

/// <summary>
/// Passes the drags and presses on this object on to target, so dragging a row also drags its page.
/// </summary>
public class TransDragEvents : MonoBehaviour
{
    public GameObject target;

    void OnDrag(Vector2 delta)
    {
        if (target != null)
        {
            target.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnPress(bool pressed)
    {
        if (target != null)
        {
            target.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
        }
    }
}
