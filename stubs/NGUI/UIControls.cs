// Replacement for the NGUI UI kit: the controls (UIGrid, UIImageButton, UIInput, UISlider, UIDragObject,
// UITextList, UIEventListener). They react to the messages NGUI's camera sends (OnPress, OnHover, OnDrag, OnClick)
// and keep their state.
using UnityEngine;

/// <summary>
/// Lays its active children out in cells, maxPerLine to a row (0: one row), left to right, top to bottom.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;
    public bool repositionNow;

    public void Reposition()
    {
        Transform t = transform;
        int index = 0;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            int column = maxPerLine > 0 ? index % maxPerLine : index;
            int row = maxPerLine > 0 ? index / maxPerLine : 0;
            child.localPosition = new Vector3(cellWidth * column, -cellHeight * row, child.localPosition.z);
            index++;
        }
    }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }
}

/// <summary>
/// Shows normalSprite, hoverSprite or pressedSprite on its sprite; when not enabled, disableSprite
/// and its collider is off.
/// </summary>
public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disableSprite;

    private bool m_Enable = true;

    public bool enable
    {
        get { return m_Enable; }
        set
        {
            m_Enable = value;
            Collider col = gameObject.collider;
            if (col != null)
            {
                col.enabled = value;
            }
            SetSprite(value ? normalSprite : disableSprite);
        }
    }

    void Awake()
    {
        if (target == null)
        {
            target = gameObject.GetComponentInChildren<UISprite>();
        }
    }

    void OnHover(bool isOver)
    {
        if (m_Enable)
        {
            SetSprite(isOver ? hoverSprite : normalSprite);
        }
    }

    void OnPress(bool pressed)
    {
        if (m_Enable)
        {
            SetSprite(pressed ? pressedSprite : normalSprite);
        }
    }

    private void SetSprite(string name)
    {
        if (target != null && !string.IsNullOrEmpty(name))
        {
            target.spriteName = name;
            target.MakePixelPerfect();
        }
    }
}

public class UIInput : MonoBehaviour
{
    public UILabel label;

    private string m_Text = string.Empty;

    public string text
    {
        get { return m_Text; }
        set
        {
            m_Text = value != null ? value : string.Empty;
            if (label != null)
            {
                label.text = m_Text;
            }
        }
    }
}

/// <summary>
/// Scales its foreground to sliderValue of fullSize and sends functionName(sliderValue) to eventReceiver
/// (or its own object) when the value changes.
/// </summary>
public class UISlider : MonoBehaviour
{
    public enum Direction
    {
        Horizontal,
        Vertical,
    }

    public Transform foreground;
    public Direction direction = Direction.Horizontal;
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
    public int numberOfSteps;

    private float m_RawValue = 1f;
    private Vector2 m_FullSize = Vector2.zero;

    public Vector2 fullSize
    {
        get
        {
            if (m_FullSize.x == 0f && m_FullSize.y == 0f && foreground != null)
            {
                m_FullSize = foreground.localScale;
            }
            return m_FullSize;
        }
    }

    public float rawValue
    {
        get { return m_RawValue; }
        set { Set(value); }
    }

    public float sliderValue
    {
        get
        {
            if (numberOfSteps > 1)
            {
                return Mathf.RoundToInt(m_RawValue * (numberOfSteps - 1)) / (float)(numberOfSteps - 1);
            }
            return m_RawValue;
        }
        set { Set(value); }
    }

    private void Set(float value)
    {
        float v = Mathf.Clamp01(value);
        Vector2 size = fullSize;
        if (foreground != null)
        {
            foreground.localScale = direction == Direction.Horizontal ? new Vector3(size.x * v, size.y, 1f) : new Vector3(size.x, size.y * v, 1f);
        }
        if (v == m_RawValue)
        {
            return;
        }
        m_RawValue = v;
        GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
        if (!string.IsNullOrEmpty(functionName))
        {
            receiver.SendMessage(functionName, sliderValue, SendMessageOptions.DontRequireReceiver);
        }
    }
}

/// <summary>
/// Moves target by the drag; with restrictWithinPanel the target's widgets are kept inside the panel's clip.
/// </summary>
public class UIDragObject : MonoBehaviour
{
    public Transform target;
    public bool restrictWithinPanel;

    void OnDrag(Vector2 delta)
    {
        if (target == null)
        {
            return;
        }
        target.localPosition = target.localPosition + new Vector3(delta.x, delta.y, 0f);
        if (!restrictWithinPanel)
        {
            return;
        }
        Transform t = target.parent;
        UIPanel panel = null;
        while (t != null && panel == null)
        {
            panel = t.GetComponent<UIPanel>();
            t = t.parent;
        }
        if (panel != null)
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(panel.cachedTransform, target);
            target.localPosition = target.localPosition + panel.CalculateConstrainOffset(b.min, b.max);
        }
    }
}

public class UITextList : MonoBehaviour
{
    public UILabel textLabel;

    public void Clear()
    {
        if (textLabel != null)
        {
            textLabel.text = string.Empty;
        }
    }
}

/// <summary>
/// Hands the click on its object to the delegate that a script sets.
/// </summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
