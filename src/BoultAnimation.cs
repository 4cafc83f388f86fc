/*
 * Flip-book animation for an NGUI UISprite: Update steps through a list of sprite names,
 * optionally with per-frame offsets, at mFPS frames per second while m_Loop is set. Frames come
 * from SetSpriteName calls or from RebuildSpriteList, which gathers atlas sprites whose names
 * start with m_Prefix. Play loops without end, and PlayStop deactivates the object after one full
 * cycle. PlayOneMoment stops after a delay, can park on a chosen frame, and then runs a callback.
 * Disabling the object clears the loop and stop flags, so playback must be started again after
 * re-enabling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoultAnimation : MonoBehaviour
{
    public delegate void OnAnimationEnd();

    public int mFPS = 20;
    List<string> mSpriteNames = new List<string>();
    /// <summary>
    /// Parallel to mSpriteNames when filled through the offset overload; when empty, frames are
    /// shown without offsets.
    /// </summary>
    List<Vector3> mSpriteOffsets = new List<Vector3>();

    UISprite mSprite;
    /// <summary>
    /// Seconds gathered since the last frame change.
    /// </summary>
    float mDelta = 0f;
    /// <summary>
    /// Index of the frame shown now; wraps to 0 after the last one.
    /// </summary>
    int mIndex = 0;

    public bool m_Loop = false;
    public OnAnimationEnd mAnimEnd = null;
    public float ScaleX = 1.0f;
    public float ScaleY = 1.0f;
    public string m_Prefix = string.Empty;
    public bool m_AutoRebuild = false;

    /// <summary>
    /// Taken in Start; StopAfterAMoment restores it because offset frames shift the transform on
    /// top of each other.
    /// </summary>
    Vector3 originPos;
    public bool bStopSelf;

    void OnDestroy()
    {
        DestroyAll();
    }

    /// <summary>
    /// Afterwards mSpriteNames and mSpriteOffsets are null; OnDestroy calls this at the end of the
    /// component's life.
    /// </summary>
    public void DestroyAll()
    {
        if (mSprite != null)
        {
            mSprite = null;
        }
        if (mAnimEnd != null)
        {
            mAnimEnd = null;
        }
        if (mSpriteNames != null)
        {
            mSpriteNames.Clear();
            mSpriteNames = null;
        }
        if (mSpriteOffsets != null)
        {
            mSpriteOffsets.Clear();
            mSpriteOffsets = null;
        }
    }

    void Start()
    {
        originPos = transform.localPosition;
        mSprite = GetComponent<UISprite>();

        // With auto rebuild, frames are gathered from the atlas once the sprite component has been
        // found.
        if (m_AutoRebuild)
        {
            RebuildSpriteList();
        }
    }

    void Update()
    {
        if (!m_Loop)
            return;

        if (!gameObject.active)
            return;

        {
            // A single frame never advances, so there is nothing to animate.
            if (mSpriteNames.Count > 1 && Application.isPlaying)
            {
                mDelta += Time.deltaTime;

                // mFPS 20 gives 0.05 s per frame; mFPS of zero or less gives rate 0, which moves
                // one frame on each Update in which time has passed.
                float rate = (mFPS > 0f) ? 1f / mFPS : 0f;

                if (rate < mDelta)
                {
                    // Subtracting instead of zeroing keeps leftover time: with rate 0.05 and
                    // mDelta 0.07, the next frame starts with 0.02 already counted. Only one frame
                    // advances per Update, even if several intervals have passed.
                    mDelta = (rate > 0f) ? mDelta - rate : 0f;
                    if (++mIndex >= mSpriteNames.Count)
                    {
                        mIndex = 0;
                        // With bStopSelf set by PlayStop, the object deactivates when the index
                        // wraps, after the last frame has been shown once, without showing frame 0
                        // again.
                        if (bStopSelf)
                        {
                            gameObject.SetActive(false);
                            return;
                        }
                    }

                    if (mSpriteOffsets.Count == 0)
                    {
                        SetImage(mSpriteNames[mIndex]);
                    }
                    else
                    {
                        // Offset mode reads mSpriteOffsets at the same index, so both lists must
                        // have the same length.
                        SetImageWithOffset(mSpriteNames[mIndex], mSpriteOffsets[mIndex]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clearing both flags means a re-enabled object stays still until Play or PlayStop is called
    /// again.
    /// </summary>
    void OnDisable()
    {
        m_Loop = false;
        bStopSelf = false;
    }

    public void ClearSpriteList()
    {
        mSpriteNames.Clear();
        mSpriteOffsets.Clear();
    }

    public int GetSpritCount()
    {
        return mSpriteNames.Count;
    }

    public void SetSpriteName(string name)
    {
        if (!string.IsNullOrEmpty(name))
        {
            mSpriteNames.Add(name);
        }
    }

    public void SetSpriteName(string name, Vector3 offset)
    {
        if (!string.IsNullOrEmpty(name))
        {
            mSpriteNames.Add(name);
            mSpriteOffsets.Add(offset);
        }
    }

    public void PlayStop()
    {
        m_Loop = true;
        bStopSelf = true;
    }

    public void Play()
    {
        m_Loop = true;
    }

    public void Stop()
    {
        m_Loop = false;
        mIndex = 0;
    }

    /// <summary>
    /// Loops for `during` seconds, then stops and resets the index to 0. If frameNum is between 1
    /// and Count-1, it shows that frame at the original position before calling animEnd; a frameNum
    /// of 0 leaves the last shown frame in place.
    /// </summary>
    public void PlayOneMoment(float during, int frameNum, OnAnimationEnd animEnd)
    {
        Play();
        mAnimEnd = animEnd;
        StartCoroutine(StopAfterAMoment(during, frameNum));
    }

    IEnumerator StopAfterAMoment(float during, int frameNum)
    {
        yield return new WaitForSeconds(during);

        Stop();

        if (frameNum > 0 && frameNum < mSpriteNames.Count)
        {
            SetImage(mSpriteNames[frameNum]);
            transform.localPosition = originPos;
        }
        if (mAnimEnd != null)
        {
            mAnimEnd();
        }
    }

    void SetImage(string dataName)
    {
        mSprite.spriteName = dataName;
        Texture2D tex = mSprite.mainTexture as Texture2D;
        if (tex != null)
        {
            // Scales the transform to the sprite's pixel size within its texture times ScaleX and
            // ScaleY; an outer UV width of 0.25 on a 512-pixel texture with ScaleX 1 gives an x
            // scale of 128.
            transform.localScale = new Vector3(Mathf.RoundToInt(mSprite.outerUV.width * tex.width * ScaleX), Mathf.RoundToInt(mSprite.outerUV.height * tex.height * ScaleY), 1f);
        }
        mSprite.MakePixelPerfect();
    }

    void SetImageWithOffset(string dataName, Vector3 offset)
    {
        // Each offset is added to the current position, so offsets build up frame after frame
        // until StopAfterAMoment restores originPos.
        Vector3 oldPos = mSprite.transform.localPosition;
        oldPos.x += offset.x;
        oldPos.y += offset.y;

        SetImage(dataName);
        mSprite.transform.localPosition = oldPos;

    }

    public void RebuildSpriteList()
    {
        if (string.IsNullOrEmpty(m_Prefix))
            return;

        if (mSprite == null)
        {
            mSprite = GetComponent<UISprite>();
        }

        // Both lists are cleared, so any offsets added before are dropped and atlas frames play
        // without offsets.
        mSpriteNames.Clear();
        mSpriteOffsets.Clear();
        if (mSprite != null && mSprite.atlas != null)
        {
            List<UIAtlas.Sprite> sprites = mSprite.atlas.spriteList;

            foreach (UIAtlas.Sprite s in sprites)
            {
                if (string.IsNullOrEmpty(m_Prefix) || s.name.StartsWith(m_Prefix))
                {
                    mSpriteNames.Add(s.name);
                }
            }

            // Frames follow plain string order, so numbered names need equal-width numbers:
            // name_10 sorts before name_2.
            mSpriteNames.Sort();
        }
    }
}
