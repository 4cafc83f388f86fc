using System;
using UnityEngine;

/// <summary>
/// The rules pop-up of the cross-server battle. Its buttons report to the handler given to DisPlay:
/// 0 for close, 1 for OK.
/// </summary>
public class PVPZSZZTipController : MonoBehaviour
{
    private Action<int> m_OnClose;

    public void DisPlay(Action<int> onClose)
    {
        m_OnClose = onClose;
        gameObject.SetActive(true);
    }

    public void DestroyAll()
    {
        Destroy(gameObject);
    }

    void OnClose()
    {
        Report(0);
    }

    void OnOK()
    {
        Report(1);
    }

    private void Report(int type)
    {
        if (m_OnClose != null)
        {
            m_OnClose(type);
        }
    }
}
