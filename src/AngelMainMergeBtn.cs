/*
 * A click destroys the main-screen effects, shows the merge UI and hides the main UI; Start is
 * empty.
 */
using UnityEngine;

public class AngelMainMergeBtn : MonoBehaviour {

    public AngelMainUI MainUI;
    public GameObject MergeUI;

    private void OnClick()
    {
        MainUI.DestroyEffects();
        MergeUI.SetActive(true);
        MainUI.gameObject.SetActive(false);
    }

    void Start()
    {
    }
}
