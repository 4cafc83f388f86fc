using UnityEngine;

/// <summary>
/// The bless screen of the angel hall, in pages (Pages; TurnPage shows one, whose group a worn power
/// goes to). ResetMouse ends a drag: the icon that follows the pointer (MouseObject) is hidden.
/// </summary>
public class AngelBlessUI : MonoBehaviour
{
    public GameObject[] Pages;
    public GameObject MouseObject;

    public void TurnPage(int page)
    {
        Client.AngelMgr.SetLastPage(page);
        if (Pages == null)
        {
            return;
        }
        for (int i = 0; i < Pages.Length; i++)
        {
            if (Pages[i] != null)
            {
                Pages[i].SetActive(i == page);
            }
        }
        ResetMouse();
    }

    public void ResetMouse()
    {
        if (MouseObject != null)
        {
            MouseObject.SetActive(false);
        }
    }
}
