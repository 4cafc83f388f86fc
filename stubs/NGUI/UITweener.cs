// Replacement for the NGUI UI kit: tweens (UITweener, TweenPosition, TweenScale, TweenColor) and the
// spring (SpringPosition). They advance in Update with the engine's frame loop and, when done, call
// callWhenFinished on eventReceiver by name, passing themselves.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseInOut,
        Acceler,
    }

    /// <summary>
    /// Once runs forward; PingPong runs forward and back once; PingPongLoop runs forward and back forever.
    /// </summary>
    public enum Style
    {
        Once,
        /// <summary>
        /// PingPong stops after one round trip here, whereas NGUI's PingPong keeps going back and
        /// forth.
        /// </summary>
        PingPong,
        PingPongLoop,
    }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    private float m_Elapsed;

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.duration = duration;
        comp.m_Elapsed = 0f;
        comp.enabled = true;
        return comp;
    }

    /// <summary>
    /// Restarts the tween and puts the target at its start value.
    /// </summary>
    public void Init()
    {
        m_Elapsed = 0f;
        Sample(0f);
    }

    void Update()
    {
        m_Elapsed += Time.deltaTime;
        float passes = style == Style.Once ? 1f : 2f;
        float t = duration > 0f ? m_Elapsed / duration : passes;
        bool finished = style != Style.PingPongLoop && t >= passes;
        if (finished)
        {
            t = passes;
        }
        else if (style == Style.PingPongLoop)
        {
            t = t % 2f;
        }
        Sample(t > 1f ? 2f - t : t);
        if (finished)
        {
            enabled = false;
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            {
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    private void Sample(float factor)
    {
        float f = Mathf.Clamp01(factor);
        if (method == Method.EaseInOut)
        {
            // This is a smoothstep curve; NGUI's EaseInOut uses a sine-based curve, so the shapes
            // between the ends differ.
            f = f * f * (3f - 2f * f);
        }
        else if (method == Method.Acceler)
        {
            f = f * f;
        }
        OnUpdate(f);
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        return comp;
    }

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
        comp.from = go.transform.localScale;
        comp.to = scale;
        return comp;
    }

    protected override void OnUpdate(float factor)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }
}

/// <summary>
/// Tweens the colour of the widget on the same object.
/// </summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
        UIWidget widget = go.GetComponent<UIWidget>();
        comp.from = widget != null ? widget.color : color;
        comp.to = color;
        return comp;
    }

    protected override void OnUpdate(float factor)
    {
        // Only a UIWidget on the object is coloured; NGUI's TweenColor also drives a light or a
        // renderer's material when there is no widget.
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.color = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
                from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
        }
    }
}

/// <summary>
/// Pulls the object towards target each frame, faster with a higher strength, and stops when there.
/// </summary>
public class SpringPosition : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;
    public bool worldSpace;
    public bool ignoreTimeScale;

    private float m_LastRealTime;

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPosition>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.m_LastRealTime = Time.realtimeSinceStartup;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        float now = Time.realtimeSinceStartup;
        float delta = ignoreTimeScale ? now - m_LastRealTime : Time.deltaTime;
        m_LastRealTime = now;
        Vector3 current = worldSpace ? transform.position : transform.localPosition;
        float pull = 1f - (float)System.Math.Exp(-strength * delta);
        current = current + (target - current) * pull;
        // Arrival uses a fixed 0.01-unit distance and nothing is notified; NGUI's SpringPosition
        // can call callWhenFinished on an eventReceiver when it arrives.
        if ((target - current).magnitude < 0.01f)
        {
            current = target;
            enabled = false;
        }
        if (worldSpace)
        {
            transform.position = current;
        }
        else
        {
            transform.localPosition = current;
        }
    }
}
