// Replacement for the NGUI UI kit: the helpers (NGUITools, NGUIMath) and its list type (BetterList).
// They act on the engine stand-in's scene graph.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent)
    {
        return Attach(parent, new GameObject());
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        return Attach(parent, Object.Instantiate(prefab));
    }

    private static GameObject Attach(GameObject parent, GameObject go)
    {
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>
    /// The camera of a UICamera that sits on the given layer.
    /// </summary>
    public static Camera FindCameraForLayer(int layer)
    {
        // Picks a camera by the layer of the UICamera's own object and gives null when none
        // matches; NGUI's version instead looks for a camera whose culling mask includes the
        // layer.
        foreach (UICamera uc in UICamera.list)
        {
            if (uc.gameObject.layer == layer && uc.camera != null)
            {
                return uc.camera;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads a colour written as six hex digits (rrggbb) starting at offset.
    /// </summary>
    public static Color ParseColor(string text, int offset)
    {
        int r = System.Convert.ToInt32(text.Substring(offset, 2), 16);
        int g = System.Convert.ToInt32(text.Substring(offset + 2, 2), 16);
        int b = System.Convert.ToInt32(text.Substring(offset + 4, 2), 16);
        return new Color(r / 255f, g / 255f, b / 255f, 1f);
    }

    /// <summary>
    /// Plays the clip once on the listener's audio source.
    /// </summary>
    public static void PlaySound(AudioClip clip, float volume)
    {
        if (clip == null || volume <= 0.01f)
        {
            return;
        }
        // With no AudioListener in the scene the sound is dropped here; NGUI adds a listener to a
        // camera instead.
        AudioListener listener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
        if (listener == null)
        {
            return;
        }
        AudioSource source = listener.GetComponent<AudioSource>();
        if (source == null)
        {
            source = listener.gameObject.AddComponent<AudioSource>();
        }
        // The volume stays set on the shared source, whereas NGUI passes it to PlayOneShot for
        // this clip only.
        source.volume = volume;
        source.PlayOneShot(clip);
    }

    public static void RemoveChild(Transform t)
    {
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(t.GetChild(i).gameObject);
        }
    }

    public static void RemoveChildImmediate(Transform t)
    {
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            Object.DestroyImmediate(t.GetChild(i).gameObject);
        }
    }
}

public static class NGUIMath
{
    /// <summary>
    /// Box around the active widgets under child, in root's local space.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
    {
        bool any = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        foreach (UIWidget w in child.GetComponentsInChildren<UIWidget>(false))
        {
            Vector2 low = w.localMin;
            Vector2 size = w.relativeSize;
            for (int corner = 0; corner < 4; corner++)
            {
                Vector3 local = new Vector3(low.x + (corner % 2) * size.x, low.y + (corner / 2) * size.y, 0f);
                Vector3 p = root.InverseTransformPoint(w.transform.TransformPoint(local));
                if (!any)
                {
                    min = p;
                    max = p;
                    any = true;
                }
                else
                {
                    min = new Vector3(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y), System.Math.Min(min.z, p.z));
                    max = new Vector3(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y), System.Math.Max(max.z, p.z));
                }
            }
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }
}

/// <summary>
/// Only Add and Clear exist, so stored items can't be read back; NGUI's BetterList also exposes its
/// buffer, size and an indexer.
/// </summary>
public class BetterList<T>
{
    private List<T> m_Items = new List<T>();

    public void Add(T item)
    {
        m_Items.Add(item);
    }

    public void Clear()
    {
        m_Items.Clear();
    }
}
