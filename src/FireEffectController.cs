/*
 * Plays one sprite animation clip loaded from an asset bundle, then runs the caller's end handler
 * and destroys its own game object. PlayAnimation stores scale, colour and handler and starts the
 * bundle download. InitCallback loads the clip, applies the stored look, replaces existing clips
 * and starts playback. LateUpdate counts elapsed time against the clip length.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

public class FireEffectController : MonoBehaviour
{
    public delegate void OnPlayEndHandler();

    private SpriteAnimation anim;
    private EasyMotion2D.SpriteRenderer render;

    private float mTime;
    private float mCurrentTime;
    private bool working;
    private float m_scale = 1.0f;
    private Color m_color = Color.white;

    public event OnPlayEndHandler PlayEndHandler;

    void Awake()
    {
        anim = this.gameObject.GetComponent<SpriteAnimation>();
        render = this.gameObject.GetComponent<EasyMotion2D.SpriteRenderer>();
    }

    void OnDestroy()
    {
        if (anim != null)
        {
            anim.StopAll();
            anim.Clear();
        }
    }

    public void PlayAnimation(string clipName, float scales, Color colors, OnPlayEndHandler handler)
    {
        if (string.IsNullOrEmpty(clipName))
        {
            return;
        }
        // Assignment replaces any handler registered earlier rather than adding to it.
        PlayEndHandler = handler;
        m_scale = scales;
        m_color = colors;
        List<string> path = new List<string>();
        string strPath = BundleManager.GetDownLoadAssetPath(clipName);
        path.Add(strPath);
        Client.Instance.BundleManager.DownLoadBundlesAndDependency(path, InitCallback, path);
    }

    void InitCallback(object userData)
    {
        // Unity's overloaded equality reports a destroyed component as null, so a download
        // finishing after destruction does nothing.
        if (this == null || this.gameObject == null)
        {
            return;
        }
        List<string> path = userData as List<string>;
        SpriteAnimationClip ctrl =
            Client.Instance.BundleManager.LoadBundleResource(path[0], string.Empty, true, typeof(UnityEngine.Object)) as
                SpriteAnimationClip;

        if (ctrl != null && anim != null)
        {
            if (render != null)
            {
                render.scaleFactor = m_scale;
                render.color = m_color;
            }
            anim.StopAll();
            anim.Clear();
            anim.AddClip(ctrl);
            mTime = ctrl.length;

            anim.Play(ctrl.name);
            working = true; 
        }
    }

    void LateUpdate()
    {
        if (!working)
        {
            return;
        }
        mCurrentTime += Time.deltaTime;
        // A clip length of 0 never ends, so the object is not destroyed. For a 1.5 s clip, the
        // first frame after elapsed time passes 1.5 triggers the handler.
        if (mTime > 0 && mCurrentTime > mTime)
        {
            if (PlayEndHandler != null)
            {
                PlayEndHandler();
            }
            GameObject.Destroy(this.gameObject);
            working = false;
        }
    }
}
