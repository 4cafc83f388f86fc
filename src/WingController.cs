/*
 * Shows a wing animation attached to a character. SetData parents the wing to the target, reads
 * clip names and per-profession offsets from WDB_WingWing, and starts an asynchronous bundle
 * download. When the download finishes, the callback adds the clips, places the wing and starts
 * the clip for the current state. From then on, Update follows the target's ActionControl status,
 * switches between stand and run clips, and keeps the wing on the target's "xiong" bone one depth
 * above it. PlayWingAway switches to the away clip; once m_fDestroyTime seconds pass, the object
 * destroys itself and passes both clip paths to the handler.
 */
using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;

public class WingController : ControlActionBase
{
    /// <summary>
    /// Receives the away clip's asset path first and the stand clip's path second.
    /// </summary>
    public delegate void OnPlayerWingAwayEndHandle(string aniName0, string aniName1);
   
    private Transform mTarget;
    private string mStrStand = string.Empty;
    private string mStrRun = string.Empty;
    private string mStrAway = string.Empty; 

    private WingActionState mCurState = WingActionState.Stand;
    private Vector2 mOffSetStand = Vector2.zero;
    private Vector2 mOffSetRun = Vector2.zero;


    /// <summary>
    /// Holds the Time.time at which PlayWingAway ran; it is compared against m_fDestroyTime (2
    /// seconds) to decide when the away state ends.
    /// </summary>
    private float m_lStartWingOffTime = 0.0f;
    private float m_fDestroyTime = 2.0f;

    //是否在主界面显示
    private bool mUsedView = false;

    //翅膀等级
    private int mCurWingLevel = -1;
    public int CurWingLevel
    {
        get { return mCurWingLevel; }
    }
    private OnPlayerWingAwayEndHandle mAwayHandle = null;
    /// <summary>
    /// In battle the away clip is loaded instead of the run clip, and walk or run statuses no
    /// longer switch the wing to the run state.
    /// </summary>
    private bool bUsedBattle = false;

    void OnDestroy()
    {
        DestroyAll();
    }

    public void DestroyAll()
    {
        if (m_sRender != null)
        {
            m_sRender = null;
        }

        if (m_sAnimation != null)
        {
            m_sAnimation.Stop();
            m_sAnimation = null;
        }

        if (mTarget != null)
        {
            mTarget = null;
        }

        if (gameObject != null)
            Destroy(gameObject);
    }

    public void SetData(Transform target, int occupation, int wingLevel, bool bBattle)
    {
        mTarget = target;
        // Parenting makes the localPosition set in UpdateSelfPosAndDepth relative to the target.
        transform.parent = mTarget;

        bUsedBattle = bBattle;
        mCurWingLevel = wingLevel;

        mStrStand = WDB_WingWing.GetWingEffect(wingLevel, WingEffectType.HallStand);
        mStrRun = WDB_WingWing.GetWingEffect(wingLevel, WingEffectType.HallRun);
        mStrAway = WDB_WingWing.GetWingEffect(wingLevel, WingEffectType.WingAway);

        mOffSetStand = WDB_WingWing.GetWingOffset(occupation, wingLevel, WingActionState.Stand);
        mOffSetRun = WDB_WingWing.GetWingOffset(occupation, wingLevel, WingActionState.Run);
        

        // Reads mUsedView as it already stands: the five-argument overload sets it first, while a
        // direct call keeps the previous value (false by default). The 17-unit raise applies only
        // to the stand offset, which the away state also uses.
        if(mUsedView)
        {
            mOffSetStand = new Vector2(mOffSetStand.x, mOffSetStand.y + 17.0f);
        }
        InitData();
        InitAnimation();
    }

    public void SetData(Transform target, int occupation, int wingLevel, bool usedView, bool bBattle)
    {
        mUsedView = usedView;
        SetData(target, occupation, wingLevel, bBattle);
    }

    private void InitAnimation()
    {
        if (m_sAnimation == null)
        {
            m_sAnimation = GetComponent<SpriteAnimation>();
        }

        m_sAnimation.Clear();

        // Exactly two paths are requested: stand always, then run outside battle or away in
        // battle.
        List<string> lstPath = new List<string>();
        lstPath.Add("Assets/Resources/Effects/Common/" + mStrStand + ".asset");

        if (!bUsedBattle)
            lstPath.Add("Assets/Resources/Effects/Common/" + mStrRun + ".asset");
        else
            lstPath.Add("Assets/Resources/Effects/Common/" + mStrAway + ".asset");
        Client.Instance.BundleManager.DownLoadBundlesAndDependency(lstPath, InitAnimationCallBack, null);
    }

    private void InitAnimationCallBack(object userData)
    {
        // The download finishes later, so the wing may already be destroyed. Unity's overloaded ==
        // makes a destroyed object compare equal to null, so the method then returns without
        // touching it.
        if (this == null || gameObject == null || m_sAnimation == null)
            return;

        // The "as" cast yields null when the loaded asset is not a SpriteAnimationClip, and that
        // clip is then skipped. Each clip is registered under its own name so PlayAnimation can
        // play it by name.
        SpriteAnimationClip clip = Client.Instance.BundleManager.LoadBundleResource("Assets/Resources/Effects/Common/" + mStrStand + ".asset", string.Empty, true, typeof(Object)) as SpriteAnimationClip;
        if (clip != null)
        {
            m_sAnimation.AddClip(clip, mStrStand);
        }

        if (!bUsedBattle)
        {
            SpriteAnimationClip clip0 = Client.Instance.BundleManager.LoadBundleResource("Assets/Resources/Effects/Common/" + mStrRun + ".asset", string.Empty, true, typeof(Object)) as SpriteAnimationClip;
            if (clip0 != null)
            {
                m_sAnimation.AddClip(clip0, mStrRun);
            }
        }
        else
        {
            SpriteAnimationClip clip1 = Client.Instance.BundleManager.LoadBundleResource("Assets/Resources/Effects/Common/" + mStrAway + ".asset", string.Empty, true, typeof(Object)) as SpriteAnimationClip;
            if (clip1 != null)
            {
                m_sAnimation.AddClip(clip1, mStrAway);
            }
        }
        // The target's animation data is recalculated before the wing is placed on its bone, and
        // placement happens before the first clip plays.
        ModifyTargetTrans();
        UpdateSelfPosAndDepth();
        PlayAnimation();
    }

    private void ModifyTargetTrans()
    {
        if (mTarget != null && mTarget.GetComponent<SpriteAnimation>() != null)
        {
            mTarget.GetComponent<SpriteAnimation>().CalculateData();
        }
    }

    private void InitData()
    {
        if (m_sRender == null)
        {
            m_sRender = GetComponent<SpriteRenderer>();
        }

        if (m_sAnimation == null)
        {
            m_sAnimation = GetComponent<SpriteAnimation>();
        }
    }

    private void PlayAnimation()
    {
        if (m_sAnimation == null)
        {
            return;
        }

        switch (mCurState)
        {
            case WingActionState.Stand:
            {
                // An empty clip name leaves whatever is playing untouched; otherwise the current
                // clip is stopped before the new one starts.
                if (!string.IsNullOrEmpty(mStrStand))
                {
                    m_sAnimation.Stop();
                    m_sAnimation.Play(mStrStand);
                }
            }
            break;
            case WingActionState.Run:
            {
                if (!string.IsNullOrEmpty(mStrRun))
                {
                    m_sAnimation.Stop();
                    m_sAnimation.Play(mStrRun);
                }
            }
            break;
            case WingActionState.WingAway:
            {
                if(!string.IsNullOrEmpty(mStrAway))
                {
                    m_sAnimation.Stop();
                    m_sAnimation.Play(mStrAway);
                }
            }
            break;
        }
    }

    private bool TouchBackArea(int depth)
    {
        MoveRange range = LevelMgr.gMoveRange;
        NearRange area = LevelMgr.gNearRange;
        // True when the given depth equals the depth LevelMgr computes for the top edge of the
        // move range.
        if (area.CalNearDepth(range.top) == depth)
            return true;

        return false;
    }

    private void UpdateSelfPosAndDepth()
    {
        if (mTarget == null || m_sRender == null)
            return;

        SpriteRenderer sprender = mTarget.GetComponent<SpriteRenderer>();
        if (sprender != null)
        {
            SpriteTransform trans = sprender.GetSpriteTransform("xiong");
            if (trans != null)
            {
                // The offset is added before multiplying by the target's x scale, so it mirrors
                // with the target's facing: bone x 5, offset 3 and scale -1 give -8. The y offset
                // is not scaled, and the stand and away states share the stand offset.
                transform.localPosition = new Vector3((trans.position.x + ((mCurState == WingActionState.Stand || mCurState == WingActionState.WingAway) ? mOffSetStand.x : mOffSetRun.x)) * sprender.localScale.x,
                                                        trans.position.y + ((mCurState == WingActionState.Stand || mCurState == WingActionState.WingAway) ? mOffSetStand.y : mOffSetRun.y));

                m_sRender.depth = sprender.depth + 1;

                // When the wing's depth lands on the back-area depth, both depths are lowered:
                // target 10 and wing 11 become 8 and 10, so the wing stays above the target.
                if (TouchBackArea(m_sRender.depth))
                {
                    sprender.depth = sprender.depth - 2;
                    m_sRender.depth = m_sRender.depth - 1;
                }

                // Copies the target's x scale so the wing faces the same way.
                m_sRender.localScale.x = sprender.localScale.x;
            }
        }
    }

    private void UpdateActionState()
    {
        if (mTarget == null)
            return;

        // The away state skips status tracking and repositioning, returning early every frame
        // until the timer runs out.
        if (mCurState == WingActionState.WingAway)
        {
            if ((Time.time - m_lStartWingOffTime) > m_fDestroyTime)
            {
                // The handler is still called after DestroyImmediate within this same call, with
                // the away path first and the stand path second.
                DestroyImmediate(gameObject);

                if (mAwayHandle != null)
                {
                    mAwayHandle("Assets/Resources/Effects/Common/" + mStrAway + ".asset", "Assets/Resources/Effects/Common/" + mStrStand + ".asset");
                }
            }
            return;
        }

        ActionControl action = mTarget.GetComponent<ActionControl>();
        if (action != null)
        {
            // A status other than stand, walk or run leaves the wing's state and clip unchanged,
            // though its position is still updated below.
            if (action.CurrStatus == EPlayerAction.E_STAND && mCurState != WingActionState.Stand)
            {
                // Recalculates the target's animation before the clip change and before the
                // repositioning at the end of this method.
                ModifyTargetTrans();

                mCurState = WingActionState.Stand;
                PlayAnimation();
            }

            // Outside battle, walking and running both use the run clip and offset.
            if (!bUsedBattle && (action.CurrStatus == EPlayerAction.E_RUN || action.CurrStatus == EPlayerAction.E_WALK))
            {
                if (mCurState != WingActionState.Run)
                {
                    ModifyTargetTrans();

                    mCurState = WingActionState.Run;
                    PlayAnimation();
                }
            }
        }

        UpdateSelfPosAndDepth();
    }

    void Update()
    {
        UpdateActionState();
    }

    public void PlayWingAway(OnPlayerWingAwayEndHandle handle)
    {
        mAwayHandle = handle;

        mCurState = WingActionState.WingAway;
        PlayAnimation();

        // The timer starts after the away clip is requested; from now on UpdateActionState ignores
        // the target's status.
        m_lStartWingOffTime = Time.time;
    }
}
