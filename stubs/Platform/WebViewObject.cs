// Stand-in for the phone's web view plug-in (WebViewObject). This host has no web view: the object keeps
// the callback, address, visibility and scripts given to it and shows nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    private Action<string> m_Callback;
    private string m_Url;
    private bool m_Visible;
    private List<string> m_Scripts = new List<string>();

    /// <summary>
    /// The web view on the object (added when missing), sent to the address and shown.
    /// </summary>
    public static WebViewObject CreateWebViewAndJumpToURL(GameObject go, string url)
    {
        WebViewObject view = go.GetComponent<WebViewObject>();
        if (view == null)
        {
            view = go.AddComponent<WebViewObject>();
            view.Init(delegate(string msg)
            {
                Debug.Log("WebViewObject: " + msg);
            });
        }
        view.LoadURL(url);
        view.SetVisibility(true);
        return view;
    }

    /// <summary>
    /// Keeps the function the page would call back.
    /// </summary>
    public void Init(Action<string> callback)
    {
        m_Callback = callback;
    }

    public void LoadURL(string url)
    {
        m_Url = url;
        Debug.Log("WebViewObject: no web view on this device for " + url);
    }

    public void EvaluateJS(string script)
    {
        m_Scripts.Add(script);
    }

    public void SetVisibility(bool visible)
    {
        m_Visible = visible;
    }
}
