/*
 * Plays a downloadable EasyMotion2D sprite animation on its object. PlayAnimation stores the scale
 * and starts an asynchronous bundle download. InitCallback then loads the clip and replaces
 * whatever the SpriteAnimation was playing. OnDestroy stops and clears the animation.
 */
using System.Collections.Generic;
using EasyMotion2D;
using Object = UnityEngine.Object;

public class WaterMonsterAvatar : UnityEngine.MonoBehaviour
{
    private SpriteAnimation anim;
    private SpriteRenderer render;

    /// <summary>
    /// Held between PlayAnimation and the download callback, then applied to the renderer's
    /// scaleFactor.
    /// </summary>
    private float m_scale = 1.0f;
    
    void Awake()
    {
        anim = this.gameObject.GetComponent<SpriteAnimation>();
        render = this.gameObject.GetComponent<SpriteRenderer>();
    }

    void OnDestroy()
    {
        if (anim != null)
        {
            anim.StopAll();
            anim.Clear();
        }
    }

    /// <summary>
    /// An empty or null clip name returns before any download. The path list is passed both as the
    /// download list and as user data, so the callback knows which bundle to load.
    /// </summary>
    public void PlayAnimation(string clipName, float scales)
    {
        if (string.IsNullOrEmpty(clipName))
        {
            return;
        }
        m_scale = scales;
        List<string> files = new List<string>();
        string path = BundleManager.GetDownLoadAssetPath(clipName);
        files.Add(path);
        Client.Instance.BundleManager.DownLoadBundlesAndDependency(files, InitCallback, files);
    }

    /// <summary>
    /// The download may finish after the object is destroyed; Unity's overloaded null comparison
    /// makes this check return early in that case.
    /// </summary>
    void InitCallback(object userData)
    {
        if (this == null || gameObject == null)
        {
            return;
        }
        List<string> files = userData as List<string>;
        // Loads the clip from the first and only path; nothing plays if the result is not a
        // SpriteAnimationClip or the animation component is missing.
        SpriteAnimationClip clip = Client.Instance.BundleManager.LoadBundleResource(files[0], string.Empty, true, typeof(Object)) as SpriteAnimationClip;
        if (clip != null && anim != null)
        {
            if (render != null)
            {
                render.scaleFactor = m_scale;
            }
            // Existing clips are stopped and cleared first, so the new clip is the only one and
            // plays by its own name.
            anim.StopAll();
            anim.Clear();
            anim.AddClip(clip);
            anim.Play(clip.name);
        }
    }

    /// <summary>
    /// Each call raises the render depth by one; it does nothing without a SpriteRenderer.
    /// </summary>
    public void UpdateDepth()
    {
        if (render != null)
        {
            render.depth += 1;
        }
    }
}
