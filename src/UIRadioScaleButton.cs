/*
 * Makes sibling buttons act as one choice. The chosen button tweens up to checkedScale times its
 * first scale, and every other sibling tweens back to its own first scale. The chosen int is then
 * sent to each receiver under the message name set in the inspector.
 */
using UnityEngine;

/// <summary>
/// A radio button that grows when chosen. Choosing it (a click or OnChooseButton) shrinks the other
/// UIRadioScaleButtons under the same parent and sends user_data_send_name(user_data) to each of
/// user_data_recvs.
/// </summary>
public class UIRadioScaleButton : MonoBehaviour
{
    public int user_data;
    public GameObject[] user_data_recvs;
    public string user_data_send_name;
    public float checkedScale = 1.2f;
    public float duration = 0.2f;

    private Vector3 m_BaseScale;
    private bool m_HasBaseScale;

    void Awake()
    {
        KeepBaseScale();
    }

    void OnClick()
    {
        OnChooseButton();
    }

    void OnChooseButton()
    {
        KeepBaseScale();
        Transform parent = transform.parent;
        if (parent != null)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                UIRadioScaleButton other = parent.GetChild(i).GetComponent<UIRadioScaleButton>();
                if (other != null && other != this)
                {
                    other.OnReset();
                }
            }
        }
        // Nothing checks the current state, so choosing an already chosen button runs the tween
        // and sends the message again.
        TweenScale.Begin(gameObject, duration, m_BaseScale * checkedScale);
        if (user_data_recvs != null && !string.IsNullOrEmpty(user_data_send_name))
        {
            foreach (GameObject recv in user_data_recvs)
            {
                if (recv != null)
                {
                    recv.SendMessage(user_data_send_name, user_data, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    void OnReset()
    {
        KeepBaseScale();
        TweenScale.Begin(gameObject, duration, m_BaseScale);
    }

    /// <summary>
    /// Records the scale only once, so a scale read mid-tween never becomes the base. With base 1
    /// and checkedScale 1.2, every choice targets 1.2, never 1.44.
    /// </summary>
    private void KeepBaseScale()
    {
        if (!m_HasBaseScale)
        {
            m_BaseScale = transform.localScale;
            m_HasBaseScale = true;
        }
    }
}
