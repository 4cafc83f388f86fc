/*
 * Switches from the main angel screen to the bless screen: it destroys the effects, shows the
 * bless object, hides the main screen and turns to a page. A click opens page 0. On Start,
 * one-shot flags in AngelMgr open page 2 or page 1 and are cleared; if both flags are set, page 1
 * wins.
 */
using UnityEngine;

public class AngelMainBlessBtn : MonoBehaviour
{
    public AngelMainUI MainUI;
    public GameObject BlessUI;

    private void OnClick()
    {
        MainUI.DestroyEffects();
        BlessUI.SetActive(true);
        MainUI.gameObject.SetActive(false);
        BlessUI.GetComponent<AngelBlessUI>().TurnPage(0);
    }

    void Start()
    {
        if (Client.AngelMgr.IsOpenGodBag)
        {
            Client.AngelMgr.IsOpenGodBag = false;
            MainUI.DestroyEffects();
            BlessUI.SetActive(true);
            MainUI.gameObject.SetActive(false);
            BlessUI.GetComponent<AngelBlessUI>().TurnPage(2); 
        }
        if (Client.AngelMgr.OpenByCultivateFairy)
        {
            Client.AngelMgr.OpenByCultivateFairy = false;
            MainUI.DestroyEffects();
            BlessUI.SetActive(true);
            MainUI.gameObject.SetActive(false);
            BlessUI.GetComponent<AngelBlessUI>().TurnPage(1); 
        }
    }
}
