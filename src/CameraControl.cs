using UnityEngine;
using EasyMotion2D;

/// <summary>
/// Added to the fighter the 2D camera follows: while working, the camera slides toward the
/// fighter's x, faster the farther it lags, and never shows past the map's move range.
/// </summary>
public class CameraControl : MonoBehaviour
{
    private const float FOLLOW_SPEED = 300f;

    private bool m_bWorking;
    private float m_fAddSpeed;
    private Camera2D m_Camera2D;
    private MoveRange m_Range;

    public bool Working
    {
        get { return m_bWorking; }
        set { m_bWorking = value; }
    }

    /// <summary>
    /// Extra speed added to the follow speed.
    /// </summary>
    public float AddSpeed
    {
        get { return m_fAddSpeed; }
        set { m_fAddSpeed = value; }
    }

    void Awake()
    {
        InitMapDate();
    }

    void Start()
    {
        InitCamera();
    }

    /// <summary>
    /// Takes the current map's camera and move range.
    /// </summary>
    public void InitMapDate()
    {
        GameObject camera = GameObject.Find("Camera2D");
        if (camera != null)
        {
            m_Camera2D = camera.GetComponent<Camera2D>();
        }
        m_Range = LevelMgr.gMoveRange;
    }

    /// <summary>
    /// Puts the camera on the fighter at once.
    /// </summary>
    public void InitCamera()
    {
        if (m_Camera2D == null)
        {
            return;
        }
        Vector3 position = m_Camera2D.transform.position;
        position.x = ClampX(transform.position.x);
        m_Camera2D.transform.position = position;
    }

    void Update()
    {
        if (!m_bWorking || m_Camera2D == null)
        {
            return;
        }
        Vector3 position = m_Camera2D.transform.position;
        float targetX = ClampX(transform.position.x);
        float lag = targetX - position.x;
        float step = (FOLLOW_SPEED + Mathf.Abs(lag) * 2f + m_fAddSpeed) * Time.deltaTime;
        if (Mathf.Abs(lag) <= step)
        {
            position.x = targetX;
        }
        else
        {
            position.x += lag > 0 ? step : -step;
        }
        m_Camera2D.transform.position = position;
    }

    private float ClampX(float x)
    {
        if (m_Range == null || m_Camera2D == null)
        {
            return x;
        }
        float half = m_Camera2D.screenWidth / 2f;
        float min = m_Range.left + half;
        float max = m_Range.right - half;
        if (max < min)
        {
            return (m_Range.left + m_Range.right) / 2f;
        }
        return Mathf.Clamp(x, min, max);
    }
}
