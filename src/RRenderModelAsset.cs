/*
 * Lazily loads the render mode asset from Resources on first access and caches it in a static
 * field. If loading yields null or another type, each later access tries again.
 */
using UnityEngine;
using net_protocol;

public class RRenderModelAsset
{

    static RenderModeAsset m_RenderMode;
   public RRenderModelAsset()
    {
    }

    public static void LoadAsset()
    {
        if (m_RenderMode == null)
        {
            m_RenderMode = Resources.Load("RenderModeSetting/RenderMode") as RenderModeAsset;
        }
    }
    public static RenderModeAsset RenderMode
     {
        get {
            LoadAsset();
            return m_RenderMode;
        }
    }
   
}
