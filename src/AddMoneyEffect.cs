/*
 * Shows a rising "+count" label with a coin over a fighter for Duration seconds. Play fills and
 * tints the label and icon, stamps the start time and activates the object, and LateUpdate then
 * moves it every frame until it hides itself.
 */
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// "+money" rising above the fighter that picked up a money drop, for Duration seconds.
/// </summary>
public class AddMoneyEffect : MonoBehaviour
{
    public UILabel MoneyLabel;
    public UISprite MoneyIcon;
    public float Duration = 1f;
    public float Rise = 60f;
    public float HeightOffset = 100f;

    private ModelGameObject m_Target;
    /// <summary>
    /// Start time of the current show; a negative value means idle, and LateUpdate then does
    /// nothing.
    /// </summary>
    private float m_fStart = -1f;

    /// <summary>
    /// Shows +count in textColor, the coin tinted iconColor.
    /// </summary>
    public void Play(int count, ModelGameObject target, Color textColor, Color iconColor)
    {
        m_Target = target;
        m_fStart = Time.time;
        if (MoneyLabel != null)
        {
            MoneyLabel.text = "+" + count;
            MoneyLabel.color = textColor;
        }
        if (MoneyIcon != null)
        {
            MoneyIcon.color = iconColor;
        }
        gameObject.SetActive(true);
        // Places the label right away, so its first drawn frame is already above the target.
        LateUpdate();
    }

    void LateUpdate()
    {
        if (m_fStart < 0f)
        {
            return;
        }
        float t = (Time.time - m_fStart) / Duration;
        if (t >= 1f || m_Target == null || m_Target.GObject == null)
        {
            m_fStart = -1f;
            gameObject.SetActive(false);
            return;
        }
        Vector3 world = m_Target.GObject.transform.position;
        // With HeightOffset 100 and Rise 60, halfway through (t 0.5) it sits 130 above the
        // target's origin.
        world.y += HeightOffset + Rise * t;
        SceneControl scene = SceneControl.mSelf;
        Camera2D camera2D = scene != null && scene.mCamera2D != null ? scene.mCamera2D.GetComponent<Camera2D>() : null;
        transform.position = DisplayName.WorldToUI(world, scene != null ? scene.mUICamera : null, camera2D);
    }
}
