using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One side's column of fighter plates on the battle UI (teammates on the left, enemies on the
/// right), keyed by session id and stacked top down.
/// </summary>
public class UIPlayerPanel : MonoBehaviour
{
    /// <summary>
    /// Plate of a boss (type 0).
    /// </summary>
    public GameObject BossInfoPrefab;
    /// <summary>
    /// Plate of any other fighter.
    /// </summary>
    public GameObject InfoPrefab;
    public float CellHeight = 60f;

    private Dictionary<long, UIPlayerInfo> m_PlayerInfos = new Dictionary<long, UIPlayerInfo>();

    public Dictionary<long, UIPlayerInfo> PlayerInfos
    {
        get { return m_PlayerInfos; }
    }

    /// <summary>
    /// Makes (or remakes) the plate of session with a name, level and life share, and shows it.
    /// </summary>
    public UIPlayerInfo CreateUIInfo(int type, long session, string name, int level, float life)
    {
        GameObject prefab = type == 0 && BossInfoPrefab != null ? BossInfoPrefab : InfoPrefab;
        if (prefab == null)
        {
            return null;
        }
        UIPlayerInfo info;
        if (m_PlayerInfos.TryGetValue(session, out info) && info != null)
        {
            Destroy(info.gameObject);
        }
        GameObject go = NGUITools.AddChild(gameObject, prefab);
        info = go.GetComponent<UIPlayerInfo>();
        if (info == null)
        {
            Destroy(go);
            return null;
        }
        info.Type = type;
        info.SetName(level, name);
        info.SetLife(life, life);
        info.Visible = true;
        m_PlayerInfos[session] = info;
        Layout();
        return info;
    }

    public UIPlayerInfo GetPlayerInfo(long session)
    {
        UIPlayerInfo info;
        if (m_PlayerInfos.TryGetValue(session, out info))
        {
            return info;
        }
        return null;
    }

    /// <summary>
    /// Removes every plate.
    /// </summary>
    public void InitDefault()
    {
        foreach (UIPlayerInfo info in m_PlayerInfos.Values)
        {
            if (info != null)
            {
                Destroy(info.gameObject);
            }
        }
        m_PlayerInfos.Clear();
    }

    /// <summary>
    /// Hides every plate.
    /// </summary>
    public void AllNoDisPlayer()
    {
        foreach (UIPlayerInfo info in m_PlayerInfos.Values)
        {
            if (info != null)
            {
                info.Visible = false;
            }
        }
    }

    private void Layout()
    {
        int row = 0;
        foreach (UIPlayerInfo info in m_PlayerInfos.Values)
        {
            if (info != null)
            {
                info.transform.localPosition = new Vector3(0f, -row * CellHeight, 0f);
                row++;
            }
        }
    }
}
