using UnityEngine;

/// <summary>
/// A tab of a radio group (the help screen's tabs): clicked, it shows as checked, unchecks its
/// sibling tabs and sends its user data to the receiver under the given message name.
/// </summary>
public class RadioPveRankBtn : MonoBehaviour
{
    public UILabel TextLable;
    public UISprite NormalSprite;
    public UISprite CheckSprite;
    public GameObject ReceiveTarget;
    public string BtnSendMessage;
    public HelpType UserData;

    void OnClick()
    {
        OnChooseButton();
    }

    void OnChooseButton()
    {
        if (transform.parent != null)
        {
            foreach (RadioPveRankBtn tab in transform.parent.GetComponentsInChildren<RadioPveRankBtn>(true))
            {
                if (tab != this)
                {
                    tab.OnReset();
                }
            }
        }
        SetChecked(true);
        if (ReceiveTarget != null && !string.IsNullOrEmpty(BtnSendMessage))
        {
            ReceiveTarget.SendMessage(BtnSendMessage, UserData, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnReset()
    {
        SetChecked(false);
    }

    private void SetChecked(bool check)
    {
        if (NormalSprite != null)
        {
            NormalSprite.gameObject.SetActive(!check);
        }
        if (CheckSprite != null)
        {
            CheckSprite.gameObject.SetActive(check);
        }
    }
}
