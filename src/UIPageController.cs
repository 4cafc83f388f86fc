using UnityEngine;

/// <summary>
/// A horizontal strip of pages: turning to a page moves the strip (this object) so that page sits at
/// the origin, shows the page, and sends OnTurnPage(page) to EventReceiver. UIDragXPage on the pages
/// turns it by dragging (OnTurnToPage).
/// </summary>
public class UIPageController : MonoBehaviour
{
    public GameObject[] pages;
    public GameObject pageCell0;
    public GameObject EventReceiver;
    public float springStrength = 13f;

    private int m_LastPage;

    public int GetLastPage()
    {
        return m_LastPage;
    }

    /// <summary>
    /// Slides to the page as a click on its page button would.
    /// </summary>
    public void SimulatorOnClickTurnPageWithoutButton(int page)
    {
        TurnTo(page, true);
    }

    public void SimulatorOnClickTurnPageImmediately(int page)
    {
        TurnTo(page, false);
    }

    void OnTurnToPage(int page)
    {
        TurnTo(page, true);
    }

    private void TurnTo(int page, bool slide)
    {
        if (pages == null || pages.Length == 0)
        {
            return;
        }
        if (page < 0)
        {
            page = 0;
        }
        if (page > pages.Length - 1)
        {
            page = pages.Length - 1;
        }
        GameObject target = pages[page];
        if (target == null)
        {
            return;
        }
        if (!target.activeSelf)
        {
            target.SetActive(true);
        }
        Vector3 pos = transform.localPosition;
        pos.x = -target.transform.localPosition.x;
        SpringPosition spring = GetComponent<SpringPosition>();
        if (slide)
        {
            SpringPosition.Begin(gameObject, pos, springStrength);
        }
        else
        {
            if (spring != null)
            {
                spring.enabled = false;
            }
            transform.localPosition = pos;
        }
        m_LastPage = page;
        if (EventReceiver != null)
        {
            EventReceiver.SendMessage("OnTurnPage", page, SendMessageOptions.DontRequireReceiver);
        }
    }
}
