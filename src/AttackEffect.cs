/*
 * A pooled hit spark. PlayEffect shows it at (x, y), plays the clip for type 1 to 3, loading that
 * clip from the bundle the first time, sets its draw depth from y and marks it working. Update
 * hides it once the clip length has passed, or Duration when no clip plays. Working is true from
 * PlayEffect until the spark hides.
 */
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// A pooled hit spark: plays the common hit clip of its type (1 to 3) at a point and hides when the
/// clip is over.
/// </summary>
public class AttackEffect : MonoBehaviour
{
    public string[] ClipNames = new string[] { "Effects/Common/fx_common_hit_01", "Effects/Common/fx_common_hit_02", "Effects/Common/fx_common_hit_03" };
    /// <summary>
    /// How long a spark shows when its clip is missing.
    /// </summary>
    public float Duration = 0.3f;

    private SpriteAnimation m_Animation;
    private SpriteRenderer m_Render;
    private bool m_bWorking;
    private float m_fEndTime;

    void Awake()
    {
        m_Animation = GetComponent<SpriteAnimation>();
        m_Render = GetComponent<SpriteRenderer>();
    }

    public bool Working
    {
        get { return m_bWorking; }
    }

    public bool Visible
    {
        get { return gameObject.activeSelf; }
        set
        {
            gameObject.SetActive(value);
            if (!value)
            {
                m_bWorking = false;
            }
        }
    }

    public void PlayEffect(float x, float y, int type)
    {
        Visible = true;
        m_bWorking = true;
        Vector3 position = transform.position;
        position.x = x;
        position.y = y;
        transform.position = position;
        float length = Duration;
        // type is 1-based: type 2 picks ClipNames[1], and a type outside 1 to the array length
        // skips the clip and keeps Duration.
        int index = type - 1;
        if (m_Animation != null && index >= 0 && index < ClipNames.Length)
        {
            string clipName = ClipNames[index];
            // A clip the animation does not have yet is loaded from the bundle and added under its
            // path name, so later sparks reuse it.
            if (m_Animation[clipName] == null && Client.Instance.BundleManager != null)
            {
                SpriteAnimationClip clip = Client.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(clipName), string.Empty, true,
                    typeof(Object)) as SpriteAnimationClip;
                if (clip != null)
                {
                    m_Animation.AddClip(clip, clipName);
                }
            }
            if (m_Animation[clipName] != null)
            {
                m_Animation.StopAll();
                m_Animation.Play(clipName);
                length = m_Animation[clipName].length;
            }
        }
        if (m_Render != null)
        {
            m_Render.visible = true;
            if (LevelMgr.gNearRange != null)
            {
                m_Render.depth = LevelMgr.gNearRange.CalNearDepth(y) + 1;
            }
        }
        // A spark played again before this time restarts its timer with the new length.
        m_fEndTime = Time.time + length;
    }

    void Update()
    {
        if (m_bWorking && Time.time >= m_fEndTime)
        {
            Visible = false;
        }
    }
}
