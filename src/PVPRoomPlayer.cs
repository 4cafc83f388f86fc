using net_protocol;
using UnityEngine;

/// <summary>
/// A seat of an arena room: empty, or the player sitting in it with name, level and profession
/// figure, marked when the player is the room master and when ready.
/// </summary>
public class PVPRoomPlayer : MonoBehaviour
{
    public UISprite m_SpriteRole;
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public GameObject MasterMark;
    public GameObject ReadyMark;
    public GameObject EmptyMark;
    public string RoleSpritePrefix = "role_";

    public PlayerAttr m_Attr;
    public bool m_bReady;
    public int seat;

    private bool m_bMaster;

    public void Init(PlayerAttr attr, bool isMaster, bool isReady)
    {
        m_Attr = attr;
        m_bMaster = isMaster;
        m_bReady = isReady;
        Refresh();
    }

    /// <summary>
    /// Takes over the player sitting in another seat.
    /// </summary>
    public void Set(PVPRoomPlayer other)
    {
        if (other != null)
        {
            Init(other.m_Attr, other.m_bMaster, other.m_bReady);
        }
    }

    public void SetMaster()
    {
        m_bMaster = true;
        Refresh();
    }

    public void SetReady(bool ready)
    {
        m_bReady = ready;
        Refresh();
    }

    /// <summary>
    /// Empties the seat.
    /// </summary>
    public void Reset()
    {
        m_Attr = null;
        m_bMaster = false;
        m_bReady = false;
        Refresh();
    }

    private void Refresh()
    {
        bool seated = m_Attr != null;
        if (m_SpriteRole != null)
        {
            m_SpriteRole.gameObject.SetActive(seated);
            if (seated)
            {
                m_SpriteRole.spriteName = RoleSpritePrefix + m_Attr.occupation;
            }
        }
        if (NameLabel != null)
        {
            NameLabel.text = seated ? m_Attr.name : string.Empty;
        }
        if (LevelLabel != null)
        {
            LevelLabel.text = seated ? "Lv." + m_Attr.level : string.Empty;
        }
        if (MasterMark != null)
        {
            MasterMark.SetActive(seated && m_bMaster);
        }
        if (ReadyMark != null)
        {
            ReadyMark.SetActive(seated && m_bReady && !m_bMaster);
        }
        if (EmptyMark != null)
        {
            EmptyMark.SetActive(!seated);
        }
    }
}
