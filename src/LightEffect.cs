using System;
using UnityEngine;

/// <summary>
/// A flash of light over a UI element (the prefab "Prefab/UI/LightEffect" placed on it) that lasts
/// a given time, then goes away and hands on to a callback.
/// </summary>
public class LightEffect : MonoBehaviour
{
    private float m_fEndTime;
    private Action m_Finished;

    public static void PlayEffect(GameObject target, float time, Action finished)
    {
        if (target == null)
        {
            if (finished != null)
            {
                finished();
            }
            return;
        }
        GameObject prefab = Resources.Load("Prefab/UI/LightEffect") as GameObject;
        GameObject go = prefab != null ? NGUITools.AddChild(target.transform.parent != null ? target.transform.parent.gameObject : target, prefab)
            : new GameObject("LightEffect");
        go.transform.position = target.transform.position;
        LightEffect effect = go.GetComponent<LightEffect>();
        if (effect == null)
        {
            effect = go.AddComponent<LightEffect>();
        }
        effect.m_fEndTime = Time.time + time;
        effect.m_Finished = finished;
    }

    void Update()
    {
        if (Time.time < m_fEndTime)
        {
            return;
        }
        Action finished = m_Finished;
        m_Finished = null;
        Destroy(gameObject);
        if (finished != null)
        {
            finished();
        }
    }
}
