// Replacement for the NGUI UI kit: the panel that gathers its widgets each frame (UIPanel), the root
// (UIRoot), the anchor (UIAnchor) and the event camera (UICamera). No draw calls reach a screen.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    /// <summary>
    /// Clipping rectangle: x, y centre and z, w size; a zero size means no clipping.
    /// </summary>
    public Vector4 clipRange;
    public bool ChangeMtl;

    [System.NonSerialized]
    private List<UIWidget> m_Widgets = new List<UIWidget>();

    public Transform cachedTransform
    {
        get { return transform; }
    }

    /// <summary>
    /// Offset that moves the box min..max (panel space) inside the clipping rectangle, or makes it
    /// cover the rectangle when the box is the larger.
    /// </summary>
    public Vector3 CalculateConstrainOffset(Vector3 min, Vector3 max)
    {
        float width = clipRange.z > 0f ? clipRange.z : Screen.width;
        float height = clipRange.w > 0f ? clipRange.w : Screen.height;
        float x = ConstrainAxis(min.x, max.x, clipRange.x - width * 0.5f, clipRange.x + width * 0.5f);
        float y = ConstrainAxis(min.y, max.y, clipRange.y - height * 0.5f, clipRange.y + height * 0.5f);
        return new Vector3(x, y, 0f);
    }

    private static float ConstrainAxis(float min, float max, float low, float high)
    {
        bool fits = max - min <= high - low;
        if (fits ? min < low : min > low)
        {
            return low - min;
        }
        if (fits ? max > high : max < high)
        {
            return high - max;
        }
        return 0f;
    }

    public void UpdateTransforms()
    {
        m_Widgets.Clear();
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>(false))
        {
            if (w.enabled && w.panel == this)
            {
                m_Widgets.Add(w);
            }
        }
    }

    public void UpdateWidgets()
    {
        foreach (UIWidget w in m_Widgets)
        {
            if (w != null && w.UpdateGeometry())
            {
                ChangeMtl = true;
            }
        }
    }

    /// <summary>
    /// Nothing is drawn: the draw calls count as rebuilt once the widgets' geometry is taken.
    /// </summary>
    public void UpdateDrawcalls()
    {
        ChangeMtl = false;
    }

    void LateUpdate()
    {
        UpdateTransforms();
        UpdateWidgets();
        UpdateDrawcalls();
    }
}

public class UIRoot : MonoBehaviour
{
    public static UIRoot mSelf;

    void Awake()
    {
        mSelf = this;
    }

    void OnDestroy()
    {
        if (mSelf == this)
        {
            mSelf = null;
        }
    }
}

public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
}

/// <summary>
/// The camera that hands touches to the widgets; the last touch is recorded here.
/// </summary>
public class UICamera : MonoBehaviour
{
    private static List<UICamera> s_List = new List<UICamera>();

    public static Camera lastCamera;
    public static RaycastHit lastHit;
    public static Vector2 lastTouchPosition;

    public static Camera mainCamera
    {
        get { return s_List.Count > 0 ? s_List[0].camera : null; }
    }

    internal static List<UICamera> list
    {
        get { return s_List; }
    }

    public Camera camera
    {
        get { return gameObject.camera; }
    }

    void Awake()
    {
        s_List.Add(this);
    }

    void OnDestroy()
    {
        s_List.Remove(this);
    }
}
