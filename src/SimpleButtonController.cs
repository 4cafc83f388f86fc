using UnityEngine;

/// <summary>
/// A bar of function buttons that a guide step opens one by one: GuideOpen shows the button of that
/// name and lays the shown buttons out again (UIGrid on the bar).
/// </summary>
public class SimpleButtonController : MonoBehaviour
{
    public virtual void GuideOpen(string strBtn)
    {
        Transform[] children = GetComponentsInChildren<Transform>(true);
        foreach (Transform child in children)
        {
            if (child != transform && child.name == strBtn)
            {
                child.gameObject.SetActive(true);
            }
        }
        UIGrid grid = GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
