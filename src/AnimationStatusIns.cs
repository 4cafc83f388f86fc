/*
 * Runs one state of an animation tree instance. Init binds the parent tree and reads the fade
 * colour; when effects are enabled it also resolves the clip path from actor data and loads up to
 * three effect clips. Start chooses the animation name, plays or cross-fades it, derives the
 * state's length, spawns its effects and fires the parent's one-shot start callback. Update
 * advances time each frame and handles pause, looping, deferred transitions, the end callback and
 * colour fading. ChangeState follows a connection by message through any non-state nodes until it
 * reaches the next state, then starts that state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

public class AnimationStatusIns : AnimationNodeIns
{
    /// <summary>
    /// Cross-fade duration used when entering this state. The previous state's ChangeState copies
    /// it from the connection before calling Start, and zero means an immediate StopAll and Play.
    /// </summary>
    private float m_fFadeTime;

    public FadeColorMode m_eFadeColorMode;
    /// <summary>
    /// Target tint for the fade modes; Update never writes a channel that is left at 1.
    /// </summary>
    public Color m_FadeColor = Color.white;
    private SpriteAnimationClip m_EffectClip;

    private string m_strEffectFile;

    private string m_strEffectName;

    private float m_fEffectTime;

    private AnimationTreeIns m_Parent;

    /// <summary>
    /// Name played in the current run: the Start input if it is non-empty, otherwise
    /// m_AnimationName. Pause, Resume and looping Play also use it.
    /// </summary>
    private string m_strCurrAnimation;

    /// <summary>
    /// Clip name resolved by ChangeClip, either from a clip already on the sprite animation or from
    /// one loaded out of a bundle.
    /// </summary>
    public string m_AnimationName
    {
        get;
        set;
    }

    /// <summary>
    /// Seconds since Start, advanced by smoothDeltaTime in Update. ChangeState compares it with the
    /// accept time, and Update compares it with the length.
    /// </summary>
    private float m_fCurrentTime;

    /// <summary>
    /// Null when the sprite animation has no state for the name, so the state then runs only on the
    /// custom time.
    /// </summary>
    private SpriteAnimationState m_SpriteAnimationState;

    /// <summary>
    /// Effect definitions built once by CreateEffectClip during Init; each one is spawned again on
    /// every Start.
    /// </summary>
    private List<EffectClip> m_EffectClips = new List<EffectClip>();


    /// <summary>
    /// Effects spawned by the latest Start. ChangeState returns some or all of them to the parent
    /// cache and then clears the list.
    /// </summary>
    public List<EffectNode> m_EffectNodes = new List<EffectNode>();
    
    /// <summary>
    /// 临近结束前的消息，如下落地瞬间的消息，只支持none出来的消息。
    /// </summary>
    public string m_LateMessage;

    public float Length
    {
        get
        {
            return m_fLength;
        }
    }

    /// <summary>
    /// Effective duration: the larger of the node's custom time and the clip length, or the custom
    /// time alone when no clip is found. For example, custom 0.5s with a 0.8s clip gives 0.8s.
    /// </summary>
    private float m_fLength;

    public AnimationStatusIns(AnimationNode node) : base(node)
    {

    }

    public override bool IsState()
    {
        return true;
    }

    public override void Start(string strInput)
    {
        m_fCurrentTime = 0;
        // A value of "none" means no deferred transition is queued; Update checks for it at the
        // end of the state.
        m_LateMessage = "none";
        // Unless the parent has SetColored, the renderer is reset to untinted white so a previous
        // state's fade does not carry over.
        if (m_Parent != null && m_Parent.SetColored == false)
        {
            m_Parent.m_SpriteRenderer.color.a = 1;
            m_Parent.m_SpriteRenderer.color.r = 1;
            m_Parent.m_SpriteRenderer.color.g = 1;
            m_Parent.m_SpriteRenderer.color.b = 1;
        }
        AnimationStatus DestNode = mNode as AnimationStatus;
        if (string.IsNullOrEmpty(strInput) == false)
        {
            m_strCurrAnimation = strInput;
        }
        else
        {
            m_strCurrAnimation = m_AnimationName;
        }
        // Falls back to the custom time when there is no name or no state of that name. This line
        // reads m_Parent, which is set by Init.
        if (m_strCurrAnimation == null || m_Parent.m_SpriteAnimation[m_strCurrAnimation] == null)
        {
            m_fLength = DestNode.m_fCustomTime;
            m_SpriteAnimationState = null;
        }
        else
        {
            m_Parent.m_SpriteAnimation.smoothAnimation = DestNode.m_bSmooth;
            // A positive fade time blends from the previous clip. Otherwise everything is stopped,
            // the clip is played and the animation is updated once right away.
            if (m_fFadeTime > 0)
            {
                m_Parent.m_SpriteAnimation.CrossFade(m_strCurrAnimation, m_fFadeTime);
            }
            else
            {
                m_Parent.m_SpriteAnimation.StopAll();
                m_Parent.m_SpriteAnimation.Play(m_strCurrAnimation);
                m_Parent.m_SpriteAnimation.Update();
            }
            m_SpriteAnimationState = m_Parent.m_SpriteAnimation[m_strCurrAnimation];
            m_fLength = DestNode.m_fCustomTime > m_SpriteAnimationState.length ? DestNode.m_fCustomTime : m_SpriteAnimationState.length;
        }

        //特效部分
        for (int i = 0; i < m_EffectClips.Count; ++i)
        {
            EffectClip tmpEffectClip = m_EffectClips[i];
            // Effect entries whose bundle load returned null are skipped.
            if (tmpEffectClip.m_Clip != null)
            {
                m_EffectNodes.Add(m_Parent.PlayEffect(tmpEffectClip.m_Clip, tmpEffectClip.m_RenderMode, tmpEffectClip.m_fTime, tmpEffectClip.m_DepthOffset, tmpEffectClip.m_strBone, tmpEffectClip.m_fOffsetX, tmpEffectClip.m_fOffsetY));
            }
        }

        // The start callback fires only once: it is cleared before it is invoked, so a new
        // callback set from inside it is kept.
        if (m_Parent.m_AnimationStart != null)
        {
            AnimationTrigger tmpStartCallBack = m_Parent.m_AnimationStart;
            m_Parent.m_AnimationStart = null;
            tmpStartCallBack();
        }
    }

    /// <summary>
    /// Always binds the parent. The clip and effects are set up only when bEffect is true and the
    /// actor data for this node's name exists. Returns false only when ChangeClip fails to load a
    /// clip.
    /// </summary>
    public override bool Init(AnimationTreeIns aniTree, int index, bool bEffect)
    {
        bool bRes = true;
        base.Init(aniTree, index, bEffect);
        m_Parent = aniTree;
        if (bEffect == true)
        {
            AnimationStatus DestNode = mNode as AnimationStatus;

            m_FadeColor.a = DestNode.m_FadeColorA;
            m_FadeColor.r = DestNode.m_FadeColorR;
            m_FadeColor.g = DestNode.m_FadeColorG;
            m_FadeColor.b = DestNode.m_FadeColorB;
           

            m_eFadeColorMode = DestNode.m_eFadeColorMode;
            // The actor data row at index, keyed by this node's name, holds the clip path; the
            // path is trimmed before ChangeClip uses it.
            object oData = CDataMgr.Actor.GetData(index, mNode.m_Name);
            if (oData != null)
            {
                m_CurrClipPath = (string)oData;
                m_CurrClipPath = m_CurrClipPath.Trim();
                bRes = ChangeClip();

                // Effect slots 1 to 3 get depth offsets -1 to -3.
                CreateEffectClip(index, "_Effect_01", -1);
                CreateEffectClip(index, "_Effect_02", -2);
                CreateEffectClip(index, "_Effect_03", -3);
            }
        }

        return bRes;
    }

    /// <summary>
    /// True when this node has a connection for the message; ChangeState looks the message up
    /// without this check.
    /// </summary>
    public bool Contain(string strMessage)
    {
        return mNode.m_Connects.ContainsKey(strMessage);
    }

   /// <summary>
   /// Does nothing until the current time reaches the connection's accept time. After that, a
   /// forced call, an immediate connection or an elapsed state switches at once. Otherwise the
   /// message is stored as m_LateMessage and Update replays it once the length is reached.
   /// </summary>
   public void ChangeState(string strMessage, bool bForce, AnimationTrigger animationStart)
    {
        AnimationConnect DestNode = mNode.m_Connects[strMessage];
        if (m_fCurrentTime >= DestNode.m_fAcceptTime)
        {
            if (bForce || DestNode.m_bChangeImmediate || m_fCurrentTime > m_fLength)
            {
                // Leaving before the end caches every spawned effect. Leaving at or after the end
                // caches only effects whose length is -1; the others are just dropped from this
                // list.
                if (m_fCurrentTime < m_fLength)
                {
                    for (int i = 0; i < m_EffectNodes.Count; ++i)
                    {
                        m_Parent.CacheEffect(m_EffectNodes[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < m_EffectNodes.Count; ++i)
                    {
                        EffectNode tmpEffectNode = m_EffectNodes[i];
                        if (Mathf.Approximately(tmpEffectNode.fLength,-1) )
                        {
                            m_Parent.CacheEffect(tmpEffectNode);
                        }
                    }
                }
                
                m_EffectNodes.Clear();
                string strOutput = mNode.m_strOutput;
                // Non-state nodes in between are started in turn with the previous output, and
                // each passes its own output on through its "none" connection. For example, state
                // → X → state starts X, then starts the second state with X's output.
                while (DestNode.m_ConnectNode != null && DestNode.m_ConnectNode.IsState() == false)
                {
                    DestNode.m_ConnectNode.Start(strOutput);
                    strOutput = DestNode.m_ConnectNode.m_strOutput;
                    DestNode = DestNode.m_ConnectNode.m_Connects["none"];
                }
                if (DestNode.m_ConnectNode != null)
                {
                    //把接入点特殊处理问题导致的问题干掉，接入点不做强制起始动作
                    m_NextAnimationStart = null;
                    m_Parent.m_CurrentState = m_Parent.GetAnimInsByAnimNode(DestNode.m_ConnectNode) as AnimationStatusIns;
                    // If the target has no status instance, one more "none" hop is tried.
                    if (m_Parent.m_CurrentState == null)
                    {
                        DestNode = DestNode.m_ConnectNode.m_Connects["none"];
                        m_Parent.m_CurrentState = m_Parent.GetAnimInsByAnimNode(DestNode.m_ConnectNode) as AnimationStatusIns;
                    }
                    if (m_Parent.m_CurrentState != null)
                    {
                        // The fade time is set before Start because Start uses it to choose
                        // between cross-fade and immediate play.
                        m_Parent.m_CurrentState.m_fFadeTime = DestNode.m_fFadeTime;
                        m_Parent.m_CurrentState.Start(strOutput);
                    }
                }
            }
            else
            {
                // Queues the transition only when it has a target, keeping the callback for when
                // Update replays it.
                if (DestNode.m_ConnectNode != null)
                {
                    m_LateMessage = strMessage;
                    m_NextAnimationStart = animationStart;
                }
            }
        }
    }

    private float m_fPauseTime;

    /// <summary>
    /// Pauses the clip for fTime seconds; Update counts this down, resumes the clip and holds state
    /// time still meanwhile.
    /// </summary>
    public void Pause(float fTime)
    {
        m_fPauseTime = fTime;
        m_Parent.m_SpriteAnimation.Pause(m_strCurrAnimation);
    }

    private string m_CurrClipPath;

    /// <summary>
    /// Turns m_CurrClipPath into a clip name. "0" leaves the current name unchanged. A path whose
    /// last segment names a clip already on the sprite animation uses that name. Any other path is
    /// loaded from a bundle, passed through the parent's Equip.Change and added as a clip. Returns
    /// false only when a download path exists but loading gives no clip.
    /// </summary>
    public override bool ChangeClip()
    {
        bool bRes = true;
        if (string.IsNullOrEmpty(m_CurrClipPath) == false)
        {
            if (m_CurrClipPath == "0")
            {
                return bRes;
            }

            bool bFind = false;
            // For example, "Role/Anim/run" gives "run"; a path with no slash is used whole because
            // LastIndexOf returns -1.
            string strName = m_CurrClipPath.Substring(m_CurrClipPath.LastIndexOf("/") + 1);
            SpriteAnimationClip[] clips = SpriteAnimationUtility.GetAnimationClips(m_Parent.m_SpriteAnimation);
            foreach (SpriteAnimationClip clip in clips)
            {
                if (clip.name.Equals(strName))
                {
                    bFind = true;
                    break;
                }
            }
            if (bFind == true)
            {
                //非 plist 直接存成动画，运行时直接获取
                m_AnimationName = strName;
            }
            else
            {

				SpriteAnimationClip tmpClip ;

                string tmppath = BundleManager.GetDownLoadAssetPath(m_CurrClipPath);
                // An empty download path leaves the name unchanged and still returns true.
                if (!string.IsNullOrEmpty(tmppath))
                {
                    tmpClip = Singleton<Client>.Instance.BundleManager.LoadBundleResource(tmppath, string.Empty, true, typeof(UnityEngine.Object)) as SpriteAnimationClip;

                    if (tmpClip != null)
                    {
                        //plist
                        tmpClip = m_Parent.Equip.Change(tmpClip);

                        m_AnimationName = tmpClip.name;
                        m_Parent.m_SpriteAnimation.AddClip(tmpClip);
                    }
                    else
                    {
                        bRes = false;
                    }
                }
            }
        }
        return bRes;
    }

    /// <summary>
    /// Uses the node's name plus the suffix to read an effect row id from the actor data. It then
    /// reads columns 1 to 6 of that row: path, time, render mode (0 is Split, anything else
    /// Single), bone ("0" means none), and the X and Y offsets.
    /// </summary>
    private void CreateEffectClip(int index, string str, int depthoffset)
    {
        object oEffect = CDataMgr.Actor.GetData(index, mNode.m_Name + str);
        if (oEffect != null)
        {
            WDBSheetLine tmpEffect = CDataMgr.Effects.GetData((int)oEffect);

            if (tmpEffect != null)
            {
                EffectClip tmp = new EffectClip();
                string path = BundleManager.GetDownLoadAssetPath((string)tmpEffect.GetData(1));
                tmp.m_Clip = Singleton<Client>.Instance.BundleManager.LoadBundleResource(path, string.Empty, true, typeof(UnityEngine.Object)) as SpriteAnimationClip;
                tmp.m_fTime = (float)tmpEffect.GetData(2);
                tmp.m_RenderMode = (int)tmpEffect.GetData(3) == 0 ? SpriteRenderMode.Split : SpriteRenderMode.Single;
                tmp.m_strBone = (string)tmpEffect.GetData(4);
                if (tmp.m_strBone == "0")
                {
                    tmp.m_strBone = null;
                }
                tmp.m_DepthOffset = depthoffset;
                tmp.m_fOffsetX = (float)tmpEffect.GetData(5);
                tmp.m_fOffsetY = (float)tmpEffect.GetData(6);

                m_EffectClips.Add(tmp);
            }
        }
    }

    public override void Update()
    {
        // Counts the pause down while state time stays still. On the frame the countdown runs out,
        // the clip is resumed if it is absent or paused; otherwise that one frame still returns,
        // and the block is skipped on later frames.
        if (m_fPauseTime > 0)
        {
            m_fPauseTime -= Time.smoothDeltaTime;
            if (m_fPauseTime <= 0 && (m_SpriteAnimationState == null || m_SpriteAnimationState.isPaused == true))
            {
                m_fPauseTime = 0;
                m_Parent.m_SpriteAnimation.Resume(m_strCurrAnimation);
            }
            else
            {
                return;
            }
        }
        AnimationStatus DestNode = mNode as AnimationStatus;
        m_fCurrentTime += Time.smoothDeltaTime;
        // At the end, a looping state restarts clips whose wrap mode is not Loop; with a Loop wrap
        // mode the time keeps growing and nothing restarts. A non-looping state first replays any
        // deferred message, then fires the end callback after the extra wait time.
        if (m_fCurrentTime >= m_fLength)
        {
            if (DestNode.m_bLoop == true)
            {
                if (m_SpriteAnimationState != null && m_SpriteAnimationState.wrapMode != WrapMode.Loop)
                {
                    m_Parent.m_SpriteAnimation.Play(m_strCurrAnimation);
                    m_Parent.m_SpriteAnimation.Update();
                    m_fCurrentTime = 0;
                }
            }
            else
            {
                if (m_LateMessage != "none")
                {
                    // The callback saved by the deferred ChangeState becomes the parent's start
                    // callback, so the next state's Start fires it.
                    m_Parent.m_AnimationStart = m_NextAnimationStart;
                    m_NextAnimationStart = null;
                    ChangeState(m_LateMessage, true, null);
                    return;
                }
                else if (m_fCurrentTime >= m_fLength + DestNode.m_fWaitTime)
                {
                    // For example, with length 1s and wait 0.5s the end callback fires on the
                    // first frame at or past 1.5s, and only once because it is cleared.
                    if (m_Parent.m_AnimationEnd != null)
                    {
                        AnimationTrigger tmpAnimationEnd = m_Parent.m_AnimationEnd;
                        m_Parent.m_AnimationEnd = null;
                        tmpAnimationEnd();
                    }
                }
            }
        }
        else
        {
          
            // A colour forced by the parent turns off the fade.
            if (m_Parent !=null && m_Parent.SetColored == true)
            {
                return;
            }

            // Each channel blends from the fade colour toward 1 by fRate; channels whose fade
            // value is already 1 are left alone.
            switch (m_eFadeColorMode)
            {
                case FadeColorMode.E_FCM_Out:
                    {
                        // Out: the rate falls from 1 to 0, so the tint moves from white to the
                        // fade colour. For example, fade alpha 0.2 at half length gives 0.2 + 0.5
                        // × 0.8 = 0.6.
                        float fRate = 1 - m_fCurrentTime / m_fLength;
                        if (m_FadeColor.a != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.a = m_FadeColor.a + fRate * (1 - m_FadeColor.a);
                        }
                        if (m_FadeColor.r != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.r = m_FadeColor.r + fRate * (1 - m_FadeColor.r);
                            
                        }
                        if (m_FadeColor.g != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.g = m_FadeColor.g + fRate * (1 - m_FadeColor.g);
                        }
                        if (m_FadeColor.b != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.b = m_FadeColor.b + fRate * (1 - m_FadeColor.b);
                        }
                    }
                    break;
                case FadeColorMode.E_FCM_In:
                    {
                        // In: the rate rises from 0 to 1, so the tint moves from the fade colour
                        // back to white.
                        float fRate = m_fCurrentTime / m_fLength;
                        if (m_FadeColor.a != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.a = m_FadeColor.a + fRate * (1 - m_FadeColor.a);
                        }
                        if (m_FadeColor.r != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.r =  m_FadeColor.r + fRate * (1 - m_FadeColor.r);
                        }
                        if (m_FadeColor.g != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.g = m_FadeColor.g + fRate * (1 - m_FadeColor.g);
                        }
                        if (m_FadeColor.b != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.b = m_FadeColor.b + fRate * (1 - m_FadeColor.b);
                        }
                    }
                    break;
                case FadeColorMode.E_FCM_Pingpong:
                    {
                        float fRate = 0;
                        // Pingpong: the rate goes from 1 to 0 over the first half and from 0 to 1
                        // over the second, reaching the fade colour at mid-length. For example,
                        // length 2s at 0.5s gives 1 - 0.5/1 = 0.5.
                        float fHalfLen = m_fLength * 0.5f;
                        if (m_fCurrentTime < fHalfLen)
                        {
                            fRate = 1 - m_fCurrentTime / fHalfLen;
                        }
                        else
                        {
                            fRate = m_fCurrentTime / fHalfLen - 1;
                        }
                        if (m_FadeColor.a != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.a = m_FadeColor.a + fRate * (1 - m_FadeColor.a);
                        }
                        if (m_FadeColor.r != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.r = m_FadeColor.r + fRate * (1 - m_FadeColor.r);
                        }
                        if (m_FadeColor.g != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.g = m_FadeColor.g + fRate * (1 - m_FadeColor.g);
                        }
                        if (m_FadeColor.b != 1)
                        {
                            m_Parent.m_SpriteRenderer.color.b = m_FadeColor.b + fRate * (1 - m_FadeColor.b);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
