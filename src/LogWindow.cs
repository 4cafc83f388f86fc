using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The on-screen debug log: debug() writes to the console and, while a log window exists, to its
/// label, keeping the last maxLines lines.
/// </summary>
public class LogWindow : MonoBehaviour
{
    public UILabel m_Label;
    public int maxLines = 20;

    private static LogWindow mSelf;
    private List<string> m_Lines = new List<string>();

    public static void debug(string message)
    {
        Debug.Log(message);
        if (mSelf != null)
        {
            mSelf.AddLine(message);
        }
    }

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

    private void AddLine(string message)
    {
        m_Lines.Add(message);
        while (m_Lines.Count > maxLines)
        {
            m_Lines.RemoveAt(0);
        }
        if (m_Label != null)
        {
            m_Label.text = string.Join("\n", m_Lines.ToArray());
        }
    }
}
