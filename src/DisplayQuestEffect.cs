using UnityEngine;
using EasyMotion2D;

/// <summary>
/// The overlay that carries the quest effects: over the local player in the city (following the
/// player's head on the UI), or on the daily quest button.
/// </summary>
public class DisplayQuestEffect : MonoBehaviour
{
    public float HeightOffset = 120f;

    private ModelGameObject m_Player;
    private Camera m_UICamera;
    private Camera2D m_Camera2D;

    public void SetPosition(ModelGameObject player, Transform parent)
    {
        m_Player = player;
        transform.parent = parent;
        transform.localScale = Vector3.one;
        m_UICamera = NGUITools.FindCameraForLayer(gameObject.layer);
        GameObject camera = GameObject.Find("Camera2D");
        m_Camera2D = camera != null ? camera.GetComponent<Camera2D>() : null;
        LateUpdate();
    }

    public void DisplayForDaily(Transform quest)
    {
        m_Player = null;
        transform.parent = quest;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }

    void LateUpdate()
    {
        if (m_Player == null || m_Player.GObject == null)
        {
            return;
        }
        Vector3 head = m_Player.GObject.transform.position;
        head.y += HeightOffset;
        transform.position = DisplayName.WorldToUI(head, m_UICamera, m_Camera2D);
    }
}
