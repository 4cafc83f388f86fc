using UnityEngine;

/// <summary>
/// Adds pages to a UIPageController: each new page sits one page width right of the one before.
/// </summary>
public class UIAddPage
{
    public static GameObject AddOnePage(UIPageController controller, GameObject pagePrefab, int pageWidth)
    {
        int count = controller.pages != null ? controller.pages.Length : 0;
        GameObject page = NGUITools.AddChild(controller.gameObject, pagePrefab);
        page.transform.localPosition = new Vector3(pageWidth * count, 0f, 0f);
        GameObject[] pages = new GameObject[count + 1];
        for (int i = 0; i < count; i++)
        {
            pages[i] = controller.pages[i];
        }
        pages[count] = page;
        controller.pages = pages;
        return page;
    }
}
