/*
 * Runs one live copy of an animation tree and the effect sprites that play alongside it. The
 * constructor builds one AnimationNodeIns for each node of a shared AnimationTree. Start
 * initialises the selected nodes and makes the first one that is an AnimationStatusIns the current
 * state, which Update and ChangeState then drive. Effects come from a pool of GameObjects, each
 * with its own SpriteAnimation; a pooled object is reused while inactive, may be bound to the main
 * sprite through an AttachManager, and is hidden once its play time runs out. m_SpriteAnimation
 * must be set before Start, which fills the renderer and transform fields that PlayEffect reads.
 */
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;
public class AnimationTreeIns
{
    protected AnimationTree mTree;
    public AnimationTrigger m_AnimationStart;
    public AnimationTrigger m_AnimationEnd;
    /// <summary>
    /// Null until Start finds a state node, and again after ForceEnd; Update, ChangeState and Pause
    /// do nothing while it is null.
    /// </summary>
    public AnimationStatusIns m_CurrentState;
    public EasyMotion2D.SpriteAnimation m_SpriteAnimation;
    public EasyMotion2D.SpriteRenderer m_SpriteRenderer;
    public Transform m_SpriteTrans;
    AttachManager m_AttachMgr = null;
    /// <summary>
    /// Effect pool: entries are hidden and reused rather than removed, and an entry counts as free
    /// when its GameObject is inactive.
    /// </summary>
    List<EffectNode> m_Effects = new List<EffectNode>();
    public List<AnimationNodeIns> mAnimationNodes = new List<AnimationNodeIns>();
    Equip m_Equip = new Equip();
    /// <summary>
    /// Static, so every instance shares it; the first Start loads it, and PlayEffect reads it when
    /// choosing a blend mode.
    /// </summary>
    static RenderModeAsset m_RenderMode = null;

    /// <summary>
    /// Seconds of pause left; any value above zero means the effects are paused.
    /// </summary>
    private float m_fPauseTime = 0;
    /// <summary>
    /// Last input that the current state accepted; ChangeEquip replays it.
    /// </summary>
    private string m_sCurrInput;

    private float m_fLength = 0;

    /// <summary>
    /// Builds the instances in the tree's node order, so position i here matches position i in
    /// tree.m_AnimationNodes.
    /// </summary>
    public AnimationTreeIns(AnimationTree tree) {
        mTree = tree;
        foreach (AnimationNode node in tree.m_AnimationNodes) {
            mAnimationNodes.Add(node.InstanceNode());
        }
    }

    public float Length {
        get { return m_CurrentState.Length; }
    }

    private float m_fScaleZoom = 1.0f;

    private bool m_fSetColored = false;

    public Equip Equip {
        get { return m_Equip; }
    }

    public float Scale {
        get { return m_fScaleZoom; }

        // Applies the new factor to every pooled renderer, hidden ones included; PlayEffect copies
        // it onto an effect only when it is positive.
        set {
            m_fScaleZoom = value;

            for (int i = 0; i < m_Effects.Count; ++i) {
                EffectNode node = m_Effects[i];
                if (node != null) {
                    node.renderer.scaleFactor = m_fScaleZoom;
                }
            }
        }
    }

    public bool SetColored {
        get { return m_fSetColored; }

        set { m_fSetColored = value; }
    }

    #region 显示特效
    /// <summary>
    /// Linear search that matches the node by reference; returns null for a null node or when
    /// nothing matches.
    /// </summary>
    public AnimationNodeIns GetAnimInsByAnimNode(AnimationNode node) {
        if (mAnimationNodes != null && node != null) {
            for (int i = 0; i < mAnimationNodes.Count; ++i) {
                AnimationNodeIns TestAnimIns = mAnimationNodes[i];
                if (TestAnimIns != null && TestAnimIns.mNode == node) {
                    return TestAnimIns;
                }
            }
        }
        return null;
    }

    // 缓存一个特效
    public void CacheEffect(EffectNode node) {
        // Hides the node and detaches it from the attach manager when it was bound to a bone.
        SetEffectNodeVisible(node, false);
        if (node.strComponent != null)
            UnBindObject(node);
    }
    // 设置特效的可见性
    public void SetEffectNodeVisible(EffectNode node, bool vis) {
        if (node != null) {
            // Stopping every clip before hiding means a reused node starts from a clean animation.
            if (vis == false)
                node.animation.StopAll();
            node.renderer.visible = vis;
            node.obj.SetActive(vis);
        }
    }
    // 播放特效
    public EffectNode PlayEffect(SpriteAnimationClip clip, SpriteRenderMode renderMode, float fTime, int depthoffset, string strBone,
        float fOffetX, float fOffetY) {
        // Returns any inactive pooled node, whatever clip it played last, or creates a new one;
        // null comes back only for a null clip name.
        EffectNode node = GetEffectNode(clip.name);
        if (node == null) {
            return null;
        }
        SetEffectNodeVisible(node, true);
        node.strAnimationName = clip.name;

        EasyMotion2D.SpriteAnimation TmpAnim;
        EasyMotion2D.SpriteRenderer sRender = node.obj.GetComponent<EasyMotion2D.SpriteRenderer>();
        TmpAnim = node.obj.GetComponent<EasyMotion2D.SpriteAnimation>();

        // CreateEffectNode sets the animation to Update; both the renderer and the animation
        // switch to LateUpdate here.
        sRender.updateMode = SpriteRendererUpdateMode.LateUpdate;
        TmpAnim.updateMode = SpriteRendererUpdateMode.LateUpdate;

        sRender.localScale = m_SpriteRenderer.localScale;
        // Depth is relative to the main sprite: a main depth of 10 with an offset of 2 gives 12.
        sRender.depth = m_SpriteRenderer.depth + depthoffset;

        node.renderer = sRender;
        node.depthOffset = depthoffset;
        node.transform = node.obj.transform;

        // Starts at the main sprite's position; bone-relative placement is left to the attach
        // manager when strBone is set.
        node.transform.position = m_SpriteTrans.position;

        node.strComponent = strBone;

        node.fOffsetX = fOffetX;
        node.fOffsetY = fOffetY;

        node.animation = TmpAnim;

        if (m_fScaleZoom > 0.0f) {
            node.renderer.scaleFactor = m_fScaleZoom;
        }

        node.strAnimationName = clip.name;
        // Any mode other than these two keeps whatever renderMode the node had from its last use.
        switch (renderMode) {
            case SpriteRenderMode.AlphaBlend:
                sRender.renderMode = m_RenderMode.m_AlphaBlend;
                break;
            case SpriteRenderMode.Additive:
                sRender.renderMode = m_RenderMode.m_Additive;
                break;
        }
        // Clearing first leaves only this clip on the node, and the immediate Update shows its
        // first frame on the same call.
        TmpAnim.Clear();
        TmpAnim.AddClip(clip);
        TmpAnim.Play(clip.name);
        TmpAnim.Update();

        // A zero fTime falls back to the clip length (fTime 0 with a 1.5 s clip gives 1.5); a
        // value of -1 never expires in Update.
        node.fLength = (Mathf.Approximately(fTime, 0.0f)) ? clip.length : fTime;
        node.fCurrentTime = 0.0f;

        if (strBone != null)
            BindObject(node);
        return node;
    }
    // 获得一个空闲特效节点，没有就生成
    public EffectNode GetEffectNode(string effectName) {
        if (effectName != null) {
            for (int i = 0; i < m_Effects.Count; ++i) {
                EffectNode node = m_Effects[i];
                if (node != null && !node.obj.active) {
                    return node;
                }
            }
            return CreateEffectNode();
        }
        return null;
    }
    /// <summary>
    /// Finds or adds the AttachManager on the main sprite object on first use; m_BindRenderer is
    /// set only when this code adds the component.
    /// </summary>
    void BindObject(EffectNode node) {
        if (m_AttachMgr == null) {
            m_AttachMgr = m_SpriteAnimation.gameObject.GetComponent<AttachManager>();
            if (m_AttachMgr == null) {
                m_AttachMgr = m_SpriteAnimation.gameObject.AddComponent<AttachManager>();
                m_AttachMgr.m_BindRenderer = m_SpriteRenderer;
            }
        }
        m_AttachMgr.m_Nodes.Add(node);
    }
    void UnBindObject(EffectNode node) {
        m_AttachMgr.m_Nodes.Remove(node);
    }
    /// <summary>
    /// New nodes go into the pool hidden; PlayEffect then makes them visible.
    /// </summary>
    public EffectNode CreateEffectNode() {
        EffectNode node = new EffectNode();

        node.obj = new GameObject("AnimationEffect");

        node.animation = node.obj.AddComponent<EasyMotion2D.SpriteAnimation>();
        node.animation.smoothAnimation = false;
        node.animation.playAutomatically = false;
        node.animation.updateMode = SpriteRendererUpdateMode.Update;

        node.renderer = node.obj.GetComponent<EasyMotion2D.SpriteRenderer>();

        m_Effects.Add(node);

        SetEffectNodeVisible(node, false);

        return node;
    }
    /// <summary>
    /// Pauses each pooled effect on the clip it last played and passes the pause on to the current
    /// state; Update counts fTime down.
    /// </summary>
    public void Pause(float fTime) {
        if (m_CurrentState == null)
            return;
        m_fPauseTime = fTime;
        for (int i = 0; i < m_Effects.Count; ++i) {
            EffectNode node = m_Effects[i];
            if (node != null && node.animation != null) {
                node.animation.Pause(node.strAnimationName);
            }
        }
        m_CurrentState.Pause(fTime);
    }

    /// <summary>
    /// Resumes the effects only; the state's own pause is not touched here.
    /// </summary>
    void UnPause() {
        m_fPauseTime = 0;
        for (int i = 0; i < m_Effects.Count; ++i) {
            EffectNode node = m_Effects[i];
            node.animation.Resume(node.strAnimationName);
        }
    }
    /// <summary>
    /// Clears the main sprite's clips, lets each node swap in its clip for the new equipment, then
    /// replays the last input with the stored triggers.
    /// </summary>
    public void ChangeEquip() {
        m_SpriteAnimation.Clear();

        foreach (AnimationNodeIns aniNodeIns in mAnimationNodes) {
            if (!aniNodeIns.ChangeClip()) {
            }
        }
        ChangeState(m_sCurrInput, m_AnimationStart, m_AnimationEnd);
    }
    /// <summary>
    /// Any pending pause is lifted first, even when the message is rejected; unknown messages leave
    /// the stored input and triggers as they were.
    /// </summary>
    public void ChangeState(string strMessage, AnimationTrigger animationStart, AnimationTrigger animationEnd) {
        if (m_CurrentState == null)
            return;

        if (m_fPauseTime > 0.0f) {
            UnPause();
        }

        if (m_CurrentState.Contain(strMessage)) {
            m_sCurrInput = strMessage;
            m_AnimationStart = animationStart;
            m_CurrentState.ChangeState(strMessage, false, animationStart);
            m_AnimationEnd = animationEnd;
        }
    }

    /// <summary>
    /// The state is updated every frame, even while paused; effect timers stand still until the
    /// pause runs out, and on that frame they advance again. For example, a 0.1 s pause at 0.016 s
    /// per frame ends on the seventh frame.
    /// </summary>
    public void Update() {
        if (m_CurrentState == null)
            return;
        m_CurrentState.Update();
        if (m_fPauseTime > 0.0f) {
            m_fPauseTime -= Time.smoothDeltaTime;
            if (m_fPauseTime <= 0.0f)
                UnPause();
            else
                return;
        }
        for (int i = 0; i < m_Effects.Count; ++i) {
            EffectNode node = m_Effects[i];
            if (node.renderer.visible == true) {
                node.fCurrentTime += Time.smoothDeltaTime;
                // 效果播放完毕
                if (!Mathf.Approximately(-1.0f, node.fLength) && node.fCurrentTime > node.fLength) {
                    if (node.strComponent != null) {
                        UnBindObject(node);
                    }
                    SetEffectNodeVisible(node, false);
                }
            }
        }
    }
    #endregion

    #region 装备
    public void SetDefaultEquip(string strBody, string strWeapon) {
        m_Equip.SetDefault(strBody, strWeapon);

    }
    public void SetEquip(string strBody, string strWeapon) {
        m_Equip.SetEquip(strBody, strWeapon);

    }
    #endregion

    /// <summary>
    /// Uses ordinal string equality; a null array yields false.
    /// </summary>
    public bool StrsContains(string[] values, string value) {
        if (values != null) {
            foreach (string key in values) {
                if (key == value) {
                    return true;
                }
            }

        }
        return false;
    }

    /// <summary>
    /// With isBlackClip set, a single standing clip from Resources plays and the tree is not
    /// initialised. Otherwise a null or empty nodeNames selects every node, and each matching node
    /// is initialised with index.
    /// </summary>
    public void Start(int index, bool isBlackClip, params string[] nodeNames) {
        if (m_RenderMode == null) {
            m_RenderMode = Resources.Load("RenderModeSetting/RenderMode") as RenderModeAsset;
        }
        m_SpriteRenderer = m_SpriteAnimation.gameObject.GetComponent<EasyMotion2D.SpriteRenderer>();
        m_SpriteTrans = m_SpriteAnimation.gameObject.transform;
        m_SpriteAnimation.Clear();
        if (isBlackClip) {
            SpriteAnimationClip clip = Resources.Load("DefaultAsset/weizhi/weizhi_stand") as SpriteAnimationClip;
            m_SpriteAnimation.AddClip(clip);
            m_SpriteAnimation.Play(clip.name);
            m_SpriteAnimation.Update();
        }
        else {
            foreach (AnimationNodeIns aniNodeIns in mAnimationNodes) {
                if (nodeNames == null || nodeNames.Length <= 0 || StrsContains(nodeNames, aniNodeIns.mNode.m_Name)) {
                    if (!aniNodeIns.Init(this, index, true)) {
                    }
                    // Only the first matching state node becomes current, and a state already set
                    // by an earlier Start is kept; later matches are still initialised.
                    if (m_CurrentState == null) {
                        m_CurrentState = aniNodeIns as AnimationStatusIns;
                    }
                }
            }
            m_CurrentState.Start(null);

        }
    }
    /// <summary>
    /// Same name filter as Start, but it neither clears the main clips nor picks a state.
    /// </summary>
    public void InitAnimNode(int actor, params string[] nodeNames) {
        foreach (AnimationNodeIns aniNodeIns in mAnimationNodes) {
            if (nodeNames == null || nodeNames.Length <= 0 || StrsContains(nodeNames, aniNodeIns.mNode.m_Name)) {
                aniNodeIns.Init(this, actor, true);
            }
        }
    }
    /// <summary>
    /// Dropping the state turns Update, ChangeState and Pause into no-ops until Start runs again.
    /// </summary>
    public void ForceEnd() {
        m_CurrentState = null;
    }

    /// <summary>
    /// Acts on the current state's own effect list, not the pool; the vector becomes the local
    /// scale, so (-1, 1) mirrors the effects horizontally.
    /// </summary>
    public void SetEffectDir(Vector2 vdir) {
        if (m_CurrentState != null) {
            for (int i = 0; i < m_CurrentState.m_EffectNodes.Count; ++i) {
                EffectNode node = m_CurrentState.m_EffectNodes[i];
                if (node != null) {
                    node.renderer.localScale = vdir;
                    node.animation.smoothAnimation = true;
                }
            }
        }
    }

    /// <summary>
    /// Destroys every pooled GameObject and empties the pool, so the next PlayEffect creates fresh
    /// nodes.
    /// </summary>
    public void DestoryAll() {
        for (int i = 0; i < m_Effects.Count; ++i) {
            EffectNode node = m_Effects[i];
            GameObject.Destroy(node.obj);
            node = null;
            m_Effects[i] = null;
        }
        m_Effects.Clear();
    }

    public void SetAlpha(float value) {
        m_SpriteRenderer.color.a = value;
    }

    public void SetRenderMode(SpriteRenderModeSetting mode) {
        if (m_SpriteRenderer != null) {
            m_SpriteRenderer.renderMode = mode;
        }
    }

    /// <summary>
    /// Hides every pooled effect but keeps it in the pool for reuse.
    /// </summary>
    public void RemoveEffect() {
        for (int i = 0; i < m_Effects.Count; ++i) {
            EffectNode node = m_Effects[i];
            SetEffectNodeVisible(node, false);
        }
    }
}
