using UnityEngine;

/// <summary>
/// On a page of a UIPageController: dragging moves the strip (target) sideways between its edges,
/// and letting go turns to the nearest page.
/// </summary>
public class UIDragXPage : MonoBehaviour
{
    public Transform target;
    public int pageCount = 1;
    public int pageWidth = 420;

    private float m_MinX;
    private float m_MaxX;

    public void SetPageInformation(Transform pageTarget, int width, int count)
    {
        target = pageTarget;
        pageWidth = width;
        pageCount = count;
        SetEdge();
    }

    /// <summary>
    /// The strip may move from the first page (x 0) to the last (x -(pageCount-1) * pageWidth).
    /// </summary>
    public void SetEdge()
    {
        m_MaxX = 0f;
        m_MinX = -(pageCount > 1 ? pageCount - 1 : 0) * pageWidth;
    }

    void OnDrag(Vector2 delta)
    {
        if (target == null)
        {
            return;
        }
        SpringPosition spring = target.GetComponent<SpringPosition>();
        if (spring != null)
        {
            spring.enabled = false;
        }
        Vector3 pos = target.localPosition;
        pos.x = Mathf.Clamp(pos.x + delta.x, m_MinX, m_MaxX);
        target.localPosition = pos;
    }

    void OnPress(bool pressed)
    {
        if (pressed || target == null || pageWidth <= 0)
        {
            return;
        }
        int page = Mathf.RoundToInt(-target.localPosition.x / pageWidth);
        if (page > pageCount - 1)
        {
            page = pageCount - 1;
        }
        if (page < 0)
        {
            page = 0;
        }
        target.SendMessage("OnTurnToPage", page, SendMessageOptions.DontRequireReceiver);
    }
}
