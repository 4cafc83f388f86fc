using UnityEngine;
using EasyMotion2D;

/// <summary>
/// Base of the fighter components (move, attack, skill, under attack, ...): the scene, the action
/// control, the sprite and the model they share, and the session id they report under.
/// </summary>
public class ControlActionBase : MonoBehaviour
{
    public enum enActionStatus
    {
        enASIdle = EPlayerAction.E_STAND
    }

    public enum enSkillTarget
    {
        ST_SELF = 0
    }

    protected SceneControl m_sSceneControl;
    protected ActionControl m_aActionControl;
    protected SpriteRenderer m_sRender;
    protected SpriteAnimation m_sAnimation;
    protected ModelPlayer m_mData;
    protected long m_lSessionId;
    protected bool m_bWorking;
    private bool m_bSendMsg;
    private int m_iTarget;

    /// <summary>
    /// Subclasses call this from Awake so the shared references are set before their own setup.
    /// </summary>
    public void Start()
    {
        if (m_sSceneControl == null)
        {
            m_sSceneControl = SceneControl.mSelf;
        }
        if (m_aActionControl == null)
        {
            m_aActionControl = GetComponent<ActionControl>();
        }
        if (m_sRender == null)
        {
            m_sRender = GetComponent<SpriteRenderer>();
        }
        if (m_sAnimation == null)
        {
            m_sAnimation = GetComponent<SpriteAnimation>();
        }
    }

    public ActionControl ActionControl
    {
        get
        {
            if (m_aActionControl == null)
            {
                m_aActionControl = GetComponent<ActionControl>();
            }
            return m_aActionControl;
        }
    }

    public ModelPlayer Data
    {
        get { return m_mData; }
        set { m_mData = value; }
    }

    public long SessionId
    {
        get { return m_lSessionId; }
        set { m_lSessionId = value; }
    }

    public bool IsSendMsg
    {
        get { return m_bSendMsg; }
        set { m_bSendMsg = value; }
    }

    public int Target
    {
        get { return m_iTarget; }
        set { m_iTarget = value; }
    }

    public bool Working
    {
        get { return m_bWorking; }
        set { m_bWorking = value; }
    }

    public SpriteRenderer SpriteRender
    {
        get
        {
            if (m_sRender == null)
            {
                m_sRender = GetComponent<SpriteRenderer>();
            }
            return m_sRender;
        }
    }

    /// <summary>
    /// The object itself is shown or hidden.
    /// </summary>
    public bool Visible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    /// <summary>
    /// Only the sprite is shown or hidden; the object keeps running.
    /// </summary>
    public bool visible
    {
        get { return SpriteRender != null && SpriteRender.visible; }
        set
        {
            if (SpriteRender != null)
            {
                SpriteRender.visible = value;
            }
        }
    }

    /// <summary>
    /// Reads an id list such as "1001,1002;1003" into numbers, skipping empty and non-numeric parts.
    /// </summary>
    public int[] StrInts(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return new int[0];
        }
        string[] parts = text.Split(new char[] { ',', ';', '|' });
        System.Collections.Generic.List<int> values = new System.Collections.Generic.List<int>();
        foreach (string part in parts)
        {
            int value;
            if (int.TryParse(part.Trim(), out value))
            {
                values.Add(value);
            }
        }
        return values.ToArray();
    }
}
