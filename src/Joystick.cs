using UnityEngine;

/// <summary>
/// The on-screen stick: pressed and dragged, it gives the push direction (Position, each axis -1
/// to 1) and whether it is pushed past the dead zone (Force 1, else 0); released, it springs back.
/// </summary>
public class Joystick : MonoBehaviour
{
    public Transform Thumb;
    public float Radius = 60f;
    public float DeadZone = 0.15f;

    private bool m_bPressed;
    private Vector2 m_vOffset = Vector2.zero;

    public int Force
    {
        get { return m_bPressed && m_vOffset.magnitude > DeadZone * Radius ? 1 : 0; }
    }

    public Vector2 Position
    {
        get { return new Vector2(m_vOffset.x / Radius, m_vOffset.y / Radius); }
    }

    void OnPress(bool pressed)
    {
        m_bPressed = pressed;
        if (!pressed)
        {
            SetOffset(Vector2.zero);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (m_bPressed)
        {
            SetOffset(new Vector2(m_vOffset.x + delta.x, m_vOffset.y + delta.y));
        }
    }

    public void DestoryAll()
    {
        m_bPressed = false;
        SetOffset(Vector2.zero);
    }

    private void SetOffset(Vector2 offset)
    {
        float length = offset.magnitude;
        if (length > Radius)
        {
            offset = offset * (Radius / length);
        }
        m_vOffset = offset;
        if (Thumb != null)
        {
            Thumb.localPosition = new Vector3(offset.x, offset.y, Thumb.localPosition.z);
        }
    }
}
