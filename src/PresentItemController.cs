using UnityEngine;

/// <summary>
/// One present of the gift shop (presentID). A click selects it as the present to send, in the
/// count set in countInput (1 when empty or not a number).
/// </summary>
public class PresentItemController : MonoBehaviour
{
    public int presentID;
    public UIInput countInput;
    public GameObject chooseBackground;

    public int GetPresentID()
    {
        return presentID;
    }

    public int GetPresentCount()
    {
        int count;
        if (countInput == null || !int.TryParse(countInput.text, out count) || count < 1)
        {
            return 1;
        }
        return count;
    }

    void OnEnable()
    {
        if (chooseBackground != null)
        {
            chooseBackground.SetActive(false);
        }
    }

    void OnClick()
    {
        PresentItemController active = Client.PresentMgr.GetActivePresentItem();
        if (active != null && active.chooseBackground != null)
        {
            active.chooseBackground.SetActive(false);
        }
        if (chooseBackground != null)
        {
            chooseBackground.SetActive(true);
        }
        Client.PresentMgr.SetActivePresentItem(this);
    }
}
