using UnityEngine;

/// <summary>
/// A radio button with a label: checked, it shows checkSprite and colours the label checkedColor.
/// A click checks it, unchecks the other UIRadioLableButtons under the same parent and sends
/// OnChoosedButton(userData) to userDataRecv_Order, in that order. OnReset unchecks it.
/// </summary>
public class UIRadioLableButton : MonoBehaviour
{
    public AchiType userData;
    public GameObject[] userDataRecv_Order;
    public GameObject checkSprite;
    public UILabel label;
    public Color checkedColor = Color.yellow;
    public Color normalColor = Color.white;

    private bool m_Check;

    public void Set(bool check)
    {
        m_Check = check;
        if (checkSprite != null)
        {
            checkSprite.SetActive(check);
        }
        if (label != null)
        {
            label.color = check ? checkedColor : normalColor;
        }
    }

    void OnClick()
    {
        if (m_Check)
        {
            return;
        }
        Set(true);
        Transform parent = transform.parent;
        if (parent != null)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                UIRadioLableButton other = parent.GetChild(i).GetComponent<UIRadioLableButton>();
                if (other != null && other != this)
                {
                    other.Set(false);
                }
            }
        }
        if (userDataRecv_Order != null)
        {
            foreach (GameObject recv in userDataRecv_Order)
            {
                if (recv != null)
                {
                    recv.SendMessage("OnChoosedButton", userData, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    void OnReset()
    {
        Set(false);
    }
}
