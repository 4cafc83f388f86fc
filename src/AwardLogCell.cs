/*
 * One row of the award log sets a name label and a count label, either from an item id or from a
 * prepared award name and count, with a separate text path for play-count rows.
 */
using UnityEngine;

public class AwardLogCell : MonoBehaviour {
    public UILabel m_name;
    public UILabel m_count;

	// Use this for initialization
	void Start () {
	
	}
    /// <summary>
    /// Ids of zero or less leave both labels unchanged; otherwise the name is the colored name of a
    /// freshly initialized CItem.
    /// </summary>
    public void SetItemData(int itemID, int itemCount)
    {
        if (itemID > 0)
        {
            CItem item = new CItem();
            item.Init(itemID, 0, 0, string.Empty);
            m_name.text = item.GetColorName();

            m_count.text = string.Format("{0:d}", itemCount);
        }
    }

    public void SetData(string awardName, long awardCount, long playCount, int type)
    {
        // A negative playCount marks an ordinary award row; zero or more turns the row into a
        // play-count line with an empty name, its template chosen by type (1 per-ride, anything
        // else summary).
        if (playCount < 0)
        {
            m_name.text = awardName;
            m_count.text = string.Format("{0:d}", awardCount);
        }
        else
        {
            m_name.text = string.Empty;
            if (1 == type)
            {
                m_count.text = string.Format(CDataMgr.GetText(3074), playCount);
            }
            else
            {
                m_count.text = string.Format(CDataMgr.GetText(3092), playCount);
            }
        }
    }
}
