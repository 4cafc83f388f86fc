using UnityEngine;
using EasyMotion2D;

/// <summary>
/// A fighter's name shown on the UI above its head: the label sits under a UI transform and
/// follows the fighter, converted from the 2D camera's view to the UI camera's.
/// </summary>
public class DisplayName : MonoBehaviour
{
    public UILabel NameLabel;
    public float HeightOffset = 20f;

    private Camera m_UICamera;
    private Camera2D m_Camera2D;
    private ModelGameObject m_Target;
    private bool m_bVisiable = true;

    public void SetCamera(Camera uiCamera, Camera camera2D)
    {
        m_UICamera = uiCamera;
        m_Camera2D = camera2D != null ? camera2D.GetComponent<Camera2D>() : null;
    }

    public void SetName(ModelGameObject target, Color color, Transform parent)
    {
        m_Target = target;
        transform.parent = parent;
        transform.localScale = Vector3.one;
        if (NameLabel != null && target != null)
        {
            NameLabel.text = target.Name;
            NameLabel.color = color;
        }
        LateUpdate();
    }

    /// <summary>
    /// The name object is shown or hidden.
    /// </summary>
    public bool Visible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    /// <summary>
    /// Only the label is shown or hidden (while its fighter has vanished).
    /// </summary>
    public bool visiable
    {
        get { return m_bVisiable; }
        set
        {
            m_bVisiable = value;
            if (NameLabel != null)
            {
                NameLabel.gameObject.SetActive(value);
            }
        }
    }

    void LateUpdate()
    {
        if (m_Target == null || m_Target.GObject == null)
        {
            return;
        }
        Vector3 head = m_Target.GObject.transform.position;
        if (m_Target.SpriteRender != null)
        {
            head.y += m_Target.SpriteRender.boundingAABB.position.height;
        }
        head.y += HeightOffset;
        transform.position = WorldToUI(head, m_UICamera, m_Camera2D);
    }

    /// <summary>
    /// Where a point of the 2D scene shows on the UI: through the screen, from the 2D camera's view
    /// to the UI camera's. Without cameras the point is kept.
    /// </summary>
    public static Vector3 WorldToUI(Vector3 world, Camera uiCamera, Camera2D camera2D)
    {
        if (uiCamera == null || camera2D == null || camera2D.screenWidth <= 0f)
        {
            return world;
        }
        float scale = Screen.width / camera2D.screenWidth;
        Vector3 screen = new Vector3((world.x - camera2D.transform.position.x) * scale + Screen.width / 2f,
            (world.y - camera2D.transform.position.y) * scale + Screen.height / 2f, 0f);
        Vector3 ui = uiCamera.ScreenToWorldPoint(screen);
        ui.z = 0f;
        return ui;
    }
}
