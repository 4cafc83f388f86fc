using UnityEngine;
using EasyMotion2D;

/// <summary>
/// A monster's or NPC's name on the UI: its label moves under a UI transform and follows the given
/// object at a fixed height above it.
/// </summary>
public class NpcName : MonoBehaviour
{
    public UILabel NameLabel;

    private Camera m_UICamera;
    private Camera2D m_Camera2D;
    private GameObject m_Target;
    private float m_fHeight;

    public void SetCamera(Camera uiCamera, Camera camera2D)
    {
        m_UICamera = uiCamera;
        m_Camera2D = camera2D != null ? camera2D.GetComponent<Camera2D>() : null;
    }

    public void SetName(GameObject target, Color color, float height, Transform parent, string name)
    {
        m_Target = target;
        m_fHeight = height;
        if (NameLabel == null)
        {
            return;
        }
        NameLabel.transform.parent = parent;
        NameLabel.transform.localScale = Vector3.one;
        NameLabel.text = name;
        NameLabel.color = color;
        LateUpdate();
    }

    void LateUpdate()
    {
        if (m_Target == null || NameLabel == null)
        {
            return;
        }
        NameLabel.gameObject.SetActive(m_Target.activeInHierarchy);
        Vector3 head = m_Target.transform.position;
        head.y += m_fHeight;
        NameLabel.transform.position = DisplayName.WorldToUI(head, m_UICamera, m_Camera2D);
    }

    void OnDestroy()
    {
        if (NameLabel != null && NameLabel.transform.parent != transform)
        {
            Destroy(NameLabel.gameObject);
        }
    }
}
