using UnityEngine;

/// <summary>
/// The guide's text box: shows the text of a dialog pop-up; a click closes it and moves the guide
/// on.
/// </summary>
public class GuideDialog : MonoBehaviour
{
    public UILabel m_Text;

    public void Open(PopUp pop)
    {
        if (string.IsNullOrEmpty(pop.Text))
        {
            return;
        }
        m_Text.text = pop.Text;
        gameObject.SetActive(true);
    }

    void OnClick()
    {
        gameObject.SetActive(false);
        Client.GuideMgr.NextPopUp();
    }
}
