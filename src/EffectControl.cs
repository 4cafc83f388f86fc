/*
 * Plays sprite-animation effects at given positions, loading clips from asset bundles on first use
 * and remembering their names so later plays skip loading. Each PlayEffect overload sets position,
 * blend mode, direction and duration, then Update counts time and either stops a one-shot effect
 * or restarts a looping one. Stop hides and resets the object and only then calls a stored end
 * handler. Sound comes from animation events routed to AudioHandler, limited per play, and the
 * volume follows the client's music-effect event subscribed in Awake and removed in OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using EasyMotion2D;

public class EffectControl : ControlActionBase
{
    public delegate void DHandler();

    private ModelEffect m_mCurrModel;
    private string m_strCurrAnimation;
    private SpriteAnimationState m_SpriteAnimationState;
    private float m_fCurrentTime;
    private float m_fTime;
    private AudioSource m_AudioSource;
    private int m_iAutoCount;
    private DHandler m_dEndHandler;
    private bool m_bLoop;
	

    /// <summary>
    /// Horizontal scale used to mirror the sprite: left faces with x = -1, right with x = 1.
    /// </summary>
    private Vector2 m_v2Left = new Vector2(-1, 1);
    private Vector2 m_v2Right = new Vector2(1, 1);

    /// <summary>
    /// Names already added as clips to the animation; checked before loading so each name is loaded
    /// once.
    /// </summary>
    private List<string> m_sClipNames = new List<string>();
    private void Awake()
    {
        Start();
        m_fCurrentTime = 0f;
        // 绑定系统音乐
        if (m_AudioSource == null)
        {
            m_AudioSource = GetComponent<AudioSource>();
        }
        // A stored value of exactly "Off" mutes effect sound from the start.
        string strVal = PlayerPrefs.GetString("Music_Effect");
        if (!string.IsNullOrEmpty(strVal) && strVal.Equals("Off"))
        {
            m_AudioSource.mute = true;
        }
        // Removed again in OnDestroy; a new delegate for the same method and target counts as
        // equal, so the removal matches.
        Client.Instance.MusicEffect += new Client.OnMusicEffect(ChangeAudioSourceState);
        // 首先加载一堆常用的特效
        LoadAsset("Effects/Common/fx_common_hit_01");
        LoadAsset("Effects/Common/fx_common_hit_02");
        LoadAsset("Effects/Common/fx_common_hit_03");
    }

    private void ChangeAudioSourceState(float val)
    {
        if (m_AudioSource != null)
        {
            m_AudioSource.volume = val;
        }
    }
    private void OnDestroy()
    {
        Client.Instance.MusicEffect -= new Client.OnMusicEffect(ChangeAudioSourceState);
    }

    private void Update()
    {
        if (Working)
        {
            // The smoothed frame delta is used for the duration count.
            m_fCurrentTime += Time.smoothDeltaTime;

            if (!m_bLoop)
            {
                // One-shot effects end once the elapsed time reaches the duration from PlayEffect.
                if (m_fCurrentTime >= m_fTime)
                {
                    m_sAnimation.Stop();
                    Stop();
                }
            } 
            else
            {
                // 如果是循环
                if (m_fCurrentTime >= m_fTime)
                {
                    // Clips that already loop by wrap mode keep running; other clips are replayed
                    // from the start each period, and the timer resets either way.
                    if (m_SpriteAnimationState != null && m_SpriteAnimationState.wrapMode != UnityEngine.WrapMode.Loop)
                    {
                        m_sAnimation.Play(m_strCurrAnimation);
                        m_sAnimation.Update();
                    }
                    m_fCurrentTime = 0f;
                }
            }
            
        }
    }

    public void SetDir(int dir)
    {
        // Only a positive dir faces right; zero and negatives are mirrored to the left.
        if (dir > 0)
        {
             m_sRender.localScale = m_v2Right;
        }
        else
        {
             m_sRender.localScale = m_v2Left;
        }
    }

    public void PlayEffect(string name, float time, int renderMode, int dir, float x, float y)
    {
        if (!string.IsNullOrEmpty(name))
        {
            Working = true;
            // Visible and visible are different members; the lowercase one is set back to true
            // only once the animation has been started below.
            Visible = true;
            // 不能直接获取大小
            visible = false;
            bool bLoadRe = true;
            // Loads the clip on first use; if loading fails nothing is positioned or played.
            if (!m_sClipNames.Contains(name))
            {
                bLoadRe = LoadAsset(name);
            }
            if (bLoadRe)
            {
                Vector3 pos = this.transform.position;
                // Only x and y are replaced; z keeps the current value.
                pos.x = x;
                pos.y = y;
                this.transform.position = pos;
                if (m_sAnimation == null)
                {
                    m_sAnimation = GetComponent<SpriteAnimation>();
                }
                if (m_sRender == null)
                {
                    m_sRender = GetComponent<EasyMotion2D.SpriteRenderer>();
                }

                if (m_sAnimation != null)
                {
                    // Mode 0 is additive, 1 alpha blend; any other value leaves the renderer's
                    // current mode.
                    switch (renderMode)
                    {
                        case 0:
                            m_sRender.renderMode = RRenderModelAsset.RenderMode.m_Additive;
                            break;
                        case 1:
                            m_sRender.renderMode = RRenderModelAsset.RenderMode.m_AlphaBlend;
                            break;
                    }
                    m_sAnimation.StopAll();
                    m_sAnimation.Play(name);
                    // Updating right after Play applies the first frame before the effect is
                    // shown.
                    m_sAnimation.Update();
                    // Restarts the per-play sound counter used by AudioHandler.
                    m_iAutoCount = 0;
                    visible = true;
                    m_fCurrentTime = 0f;
                    SetDir(dir);
                    m_fTime = time;
                    if (m_strCurrAnimation != name)
                    {
                        m_strCurrAnimation = name;
                        m_SpriteAnimationState = m_sAnimation[m_strCurrAnimation];
                    }
                    // A duration of zero or less falls back to the clip length; e.g. time 0 and a
                    // 1.2 s clip stops after 1.2 s.
                    if (m_fTime <= 0)
                    {
                        m_fTime = m_SpriteAnimationState.length;
                    }
                }
            }
        }
    }

    public void PlayEffect(int effectId, int dir, float x, float y)
    {
        if (effectId > 0)
        {
            m_bWorking = true;
            if (m_sSceneControl == null)
            {
                m_sSceneControl = GameObject.Find("MainControl").GetComponent<SceneControl>();
            }
            // The effect model is cached by id, so repeated plays of the same effect skip the
            // scene lookup.
            if (m_mCurrModel == null || m_mCurrModel.Id != effectId)
            {
                m_mCurrModel = m_sSceneControl.GetEffectModelById(effectId);
            }
            if (m_mCurrModel != null)
            {
                PlayEffect(m_mCurrModel.Name, m_mCurrModel.Time, m_mCurrModel.RenderMode, dir, x, y);
            }
        }
    }

    public void PlayEffect(int effectId, int dir, float x, float y, DHandler endHandler)
    {
        if (effectId > 0)
        {
            m_bWorking = true;
            if (m_sSceneControl == null)
            {
                m_sSceneControl = GameObject.Find("MainControl").GetComponent<SceneControl>();
            }
            if (m_mCurrModel == null || m_mCurrModel.Id != effectId)
            {
                m_mCurrModel = m_sSceneControl.GetEffectModelById(effectId);
            }
            if (m_mCurrModel != null)
            {
                // Stored before playing so Stop calls it once when the effect ends.
                m_dEndHandler = endHandler;
                PlayEffect(m_mCurrModel.Name, m_mCurrModel.Time, m_mCurrModel.RenderMode, dir, x, y);
            }
        }
    }

    public void PlayEffect(int effectId, int dir, float x, float y, float scaleZoom, bool bLoop = false)
    {
        if (effectId > 0)
        {
            // This overload has no explicit duration: m_fTime is refreshed from the clip length
            // only when the clip name changes.
            m_sSceneControl = SceneControl.mSelf;
            if (m_mCurrModel == null || m_mCurrModel.Id != effectId)
            {
                m_mCurrModel = m_sSceneControl.GetEffectModelById(effectId);
            }
            if (m_mCurrModel != null && !string.IsNullOrEmpty(m_mCurrModel.Name))
            {
                Working = true;
                Visible = true;
                // 不能直接获取大小
                visible = false;
                bool bLoadRe = true;
                m_bLoop = bLoop;
                if (!m_sClipNames.Contains(m_mCurrModel.Name))
                {
                    bLoadRe = LoadAsset(m_mCurrModel.Name);
                }
                if (bLoadRe)
                {
                    Vector3 pos = this.transform.position;
                    pos.x = x;
                    pos.y = y;
                    this.transform.position = pos;
                    if (m_sAnimation == null)
                    {
                        m_sAnimation = GetComponent<SpriteAnimation>();
                    }
                    if (m_sAnimation != null)
                    {
                        switch (m_mCurrModel.RenderMode)
                        {
                            case 0:
                                m_sRender.renderMode = RRenderModelAsset.RenderMode.m_Additive;
                                break;
                            case 1:
                                m_sRender.renderMode = RRenderModelAsset.RenderMode.m_AlphaBlend;
                                break;
                        }
                        m_sAnimation.StopAll();
                        m_sAnimation.Play(m_mCurrModel.Name);
                        m_sAnimation.Update();
                        m_iAutoCount = 0;
                        visible = true;
                        m_fCurrentTime = 0f;
                        // Stop resets the scale factor to 1, so the zoom applies only to this
                        // play.
                        m_sRender.scaleFactor = scaleZoom;
                        SetDir(dir);
                        if (m_strCurrAnimation != m_mCurrModel.Name)
                        {
                            m_strCurrAnimation = m_mCurrModel.Name;
                            m_SpriteAnimationState = m_sAnimation[m_strCurrAnimation];
                            if (m_SpriteAnimationState != null)
                            {
                                m_fTime = m_SpriteAnimationState.length;
                            }
                        }
                    }
                }
            }
        }
    }

    public bool LoadAsset(string asset)
    {
        if (!string.IsNullOrEmpty(asset))
        {
            if (m_sAnimation == null)
            {
                m_sAnimation = GetComponent<SpriteAnimation>();
            }
            // The asset name is converted to a bundle path; the clip is registered under the
            // original name, which is what PlayEffect plays.
            string strPath = BundleManager.GetDownLoadAssetPath(asset);
            SpriteAnimationClip clip = Client.Instance.BundleManager.LoadBundleResource(strPath, string.Empty, true, typeof(UnityEngine.Object)) as SpriteAnimationClip;
            if (clip != null)
            {
                m_sAnimation.AddClip(clip, asset);
                m_sClipNames.Add(asset);
                return true;
            }
        }
        // Returns false for an empty name or when the bundle did not yield a SpriteAnimationClip.
        return false;
    }

    public bool LoadAsset(int id)
    {
        if (id > 0)
        {
            if (m_sSceneControl == null)
            {
                m_sSceneControl = GameObject.Find("MainControl").GetComponent<SceneControl>();
            }
            ModelEffect mEffect = m_sSceneControl.GetEffectModelById(id);
            if (mEffect != null)
            {
                LoadAsset(mEffect.Name);
            }
        }
        return false;
    }

    public void Stop()
    {
        if (m_sAnimation != null)
        {
            m_sAnimation.Stop();
        }
        // The handler is taken and cleared before hiding, so a handler that starts a new effect
        // with its own handler is not wiped by this Stop.
        DHandler dEndHandler = m_dEndHandler;
        m_dEndHandler = null;
        Visible = false;
        Working = false;
        m_bLoop = false;
        SpriteRender.scaleFactor = 1f;
        // Depth goes back to 0 so the next caller starts from a known layer.
        SetDePth(0);
        if (dEndHandler != null)
        {
            dEndHandler();
        }
    }

    public void SetDePth(int depth)
    {
        if (m_sRender == null)
        {
            m_sRender = GetComponent<EasyMotion2D.SpriteRenderer>();
        }
        m_sRender.depth = depth;
    }

    private void AudioHandler(SpriteAnimationEvent evt)
    {
        if (m_AudioSource == null)
        {
            m_AudioSource = GetComponent<AudioSource>();
        }
        if (m_AudioSource != null)
        {
            // The event's intParameter caps plays per effect play; 0 or less means no cap. E.g.
            // with 2, the third event in one play is silent.
            int iMax = evt.intParameter;
            if (iMax > 0 && m_iAutoCount >= iMax)
            {
                return;
            }
            BackMusic.PlayMusic(m_AudioSource, evt.stringParameter);
            m_iAutoCount += 1;
            // Volume is taken from the system config after each play started here.
            m_AudioSource.volume = Client.Instance.systemConfig.Volume;
        }
    }

    /// <summary>
    /// Drops all clips and the animation, then destroys the GameObject immediately; the component
    /// cannot be reused afterwards.
    /// </summary>
    public void DestoryAll()
    {
        for (int i = 0; i < m_sClipNames.Count; i++)
        {
            m_sClipNames[i] = null;
        }

        m_sClipNames.Clear();
        if (m_sAnimation != null)
        {
            m_sAnimation.Clear();
            m_sAnimation = null;
        }
        GameObject.DestroyImmediate(this.gameObject);
    }
}
