/*
 * Create loads a prefab from Resources, places a copy under the parent at the offset and sets its
 * label's text and colour. Update then raises it by m_RiseSpeed per second and fades its alpha
 * until m_LifeTime, when it destroys the object.
 */
using UnityEngine;

/// <summary>
/// A floating text that rises from where it is added and fades out, then destroys itself.
/// </summary>
public class TextTip : MonoBehaviour
{
    public UILabel m_Label;
    public float m_RiseSpeed = 40f;
    public float m_LifeTime = 1.5f;

    private float m_Time;
    private Color m_Color;

    public static void Add(string prefabPath, GameObject parentGO, string text, Color color, Vector3 offset)
    {
        Create(prefabPath, parentGO, text, color, offset);
    }

    /// <summary>
    /// fontSize is the label's glyph size (its local scale).
    /// </summary>
    public static void Add(string prefabPath, GameObject parentGO, string text, Color color, Vector3 offset, int fontSize)
    {
        TextTip tip = Create(prefabPath, parentGO, text, color, offset);
        if (tip != null && tip.m_Label != null)
        {
            tip.m_Label.transform.localScale = new Vector3(fontSize, fontSize, 1f);
        }
    }

    private static TextTip Create(string prefabPath, GameObject parentGO, string text, Color color, Vector3 offset)
    {
        GameObject prefab = (GameObject)Resources.Load(prefabPath, typeof(GameObject));
        // Without the prefab no tip is made; the text only goes to the log, and the sized Add
        // skips its scaling.
        if (prefab == null)
        {
            Debug.Log(text);
            return null;
        }
        GameObject go = NGUITools.AddChild(parentGO, prefab);
        go.transform.localPosition = offset;
        TextTip tip = go.GetComponent<TextTip>();
        if (tip == null)
        {
            tip = go.AddComponent<TextTip>();
        }
        // A prefab whose label is not wired falls back to its first label, inactive ones included.
        if (tip.m_Label == null)
        {
            UILabel[] labels = go.GetComponentsInChildren<UILabel>(true);
            if (labels.Length > 0)
            {
                tip.m_Label = labels[0];
            }
        }
        if (tip.m_Label != null)
        {
            tip.m_Label.text = text;
            tip.m_Label.color = color;
        }
        // Update rebuilds alpha from this stored colour every frame, so the fade stays linear
        // instead of compounding on the label's already faded colour.
        tip.m_Color = color;
        tip.m_Time = 0f;
        return tip;
    }

    void Update()
    {
        m_Time += Time.deltaTime;
        Vector3 pos = transform.localPosition;
        pos.y += m_RiseSpeed * Time.deltaTime;
        transform.localPosition = pos;
        if (m_Label != null)
        {
            Color c = m_Color;
            // With m_LifeTime 1.5, at 0.75 seconds alpha is half the given alpha, and at the
            // default speed the tip has risen 30 units.
            c.a = m_Color.a * Mathf.Clamp01(1f - m_Time / m_LifeTime);
            m_Label.color = c;
        }
        if (m_Time >= m_LifeTime)
        {
            Destroy(gameObject);
        }
    }
}
