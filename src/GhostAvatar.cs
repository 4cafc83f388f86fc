using EasyMotion2D;
using UnityEngine;

/// <summary>
/// The moving picture of a soul on the soul screens: the soul's clip, with its own body art put in
/// place of the default (before) art, played at a scale and shown through the avatar texture.
/// </summary>
public class GhostAvatar : MonoBehaviour
{
    public UITexture m_avatarTexture;

    private SpriteAnimation m_Animation;
    private SpriteRenderer m_Render;
    private int m_iShownId;

    void Awake()
    {
        m_Animation = GetComponent<SpriteAnimation>();
        m_Render = GetComponent<SpriteRenderer>();
    }

    public void PlayAnimation(int id, string clipName, string before, string after, float scale)
    {
        if (m_Animation == null || string.IsNullOrEmpty(clipName) || Client.Instance.BundleManager == null)
        {
            return;
        }
        if (m_Render != null)
        {
            m_Render.scaleFactor = scale;
        }
        if (id == m_iShownId && m_Animation.isPlaying)
        {
            return;
        }
        SpriteAnimationClip clip = Client.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(clipName), string.Empty, true,
            typeof(Object)) as SpriteAnimationClip;
        if (clip == null)
        {
            return;
        }
        Equip equip = new Equip();
        equip.SetDefault(before, null);
        equip.SetEquip(after, null);
        clip = equip.Change(clip);
        m_Animation.StopAll();
        m_Animation.Clear();
        m_Animation.AddClip(clip);
        m_Animation.Play(clip.name);
        m_iShownId = id;
        if (m_avatarTexture != null)
        {
            m_avatarTexture.gameObject.SetActive(true);
        }
    }

    public void ClearAnimation()
    {
        if (m_Animation != null)
        {
            m_Animation.StopAll();
            m_Animation.Clear();
        }
        m_iShownId = 0;
        if (m_avatarTexture != null)
        {
            m_avatarTexture.gameObject.SetActive(false);
        }
    }
}
