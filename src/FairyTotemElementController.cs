/*
 * Shows one totem element's icon and count, and keeps the count current by listening to the
 * client's element update event. The element's id comes from SetData, and updates for any other
 * type are ignored.
 */
using UnityEngine;

public class FairyTotemElementController : MonoBehaviour
{
    public UISprite m_icon;
    public UILabel  m_count;

    private int m_id;

    void Awake()
    {
        // Paired with the removal in OnDestroy so the client singleton does not keep calling a
        // destroyed label.
        Singleton<Client>.Instance.TotemElementUpdate += UpdateElementCount;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.TotemElementUpdate -= UpdateElementCount;
    }

	public void SetData(int id, string icon, int count)
    {
        m_id = id;
        m_icon.spriteName = icon;
        m_count.text = FormatCount(count);
	}

    /// <summary>
    /// Broadcast to every element widget, so the type check picks out this one.
    /// </summary>
    private void UpdateElementCount(int type, int count)
    {
        if (type == m_id)
        {
            m_count.text = FormatCount(count);
        }
    }

    /// <summary>
    /// Counts of 10000 or more are shown in whole units of 10000 through a localized format, with
    /// the remainder dropped. For example, 25000 gives 2 and 9999 shows as "9999".
    /// </summary>
    private string FormatCount(int count)
    {
        int wan = count / 10000;

        if (wan > 0)
        {
            return string.Format(CDataMgr.GetText(EClientText.E_CT_5208), wan);
        }
        return count.ToString();
    }
}
