using UnityEngine;

/// <summary>
/// Scales this object (an NGUI widget, sized by its scale) so it covers the whole screen seen by cam,
/// keeping its own proportions; root is the UI root whose scale turns world units into UI units.
/// </summary>
public class AutoSize : MonoBehaviour
{
    public Camera cam;
    public Transform root;

    private Vector3 m_BaseScale;

    void Awake()
    {
        m_BaseScale = transform.localScale;
    }

    void Update()
    {
        if (cam == null || root == null || root.localScale.y == 0f || Screen.height == 0)
        {
            return;
        }
        if (m_BaseScale.x == 0f || m_BaseScale.y == 0f)
        {
            return;
        }
        float height = cam.orthographicSize * 2f / root.localScale.y;
        float width = height * Screen.width / Screen.height;
        float factor = Mathf.Max(width / m_BaseScale.x, height / m_BaseScale.y);
        transform.localScale = new Vector3(m_BaseScale.x * factor, m_BaseScale.y * factor, m_BaseScale.z);
    }
}
