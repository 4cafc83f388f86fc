using UnityEngine;

/// <summary>
/// A convoy marker of the escort map. It starts as the empty birth flag of its way; given a convoy,
/// it shows the escorting player's name and level and the convoy's picture, until it is reset to
/// its birth flag. A click on a convoy asks the server to rob it.
/// </summary>
public class PeopleFlagController : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UISprite ConvoySprite;
    public string ConvoySpritePrefix = "convoy_";
    public string FlagSprite = "watchflag";

    private Vector3 m_vBirthPos;
    private long m_lRoleId;
    private bool m_bOriginal = true;

    /// <summary>
    /// Still the empty birth flag, free for a new convoy.
    /// </summary>
    public bool IsOriginal
    {
        get { return m_bOriginal; }
    }

    public void SetData(int wayNumber, Vector3 birthPos)
    {
        m_vBirthPos = birthPos;
        ResetPeople();
    }

    public void SetData(long roleId, int convoyId, string roleName, int roleLevel, int convoyObj)
    {
        m_bOriginal = false;
        m_lRoleId = roleId;
        SetText(NameLabel, roleName);
        SetText(LevelLabel, "Lv." + roleLevel);
        if (ConvoySprite != null)
        {
            ConvoySprite.spriteName = ConvoySpritePrefix + convoyObj;
        }
    }

    public void ResetPeople()
    {
        m_bOriginal = true;
        SetText(NameLabel, string.Empty);
        SetText(LevelLabel, string.Empty);
        if (ConvoySprite != null)
        {
            ConvoySprite.spriteName = FlagSprite;
        }
        transform.localPosition = m_vBirthPos;
    }

    void OnClick()
    {
        if (!m_bOriginal)
        {
            CClientSendMessage.SendConvoyWrest(m_lRoleId);
        }
    }

    private static void SetText(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }
}
