/*
 * Shows one small ring in a list: its name, its level text and a combined attribute line. The
 * attribute line takes its buff name from the first element, and its value is the sum of every
 * element's value at its current level. SetCell fills the labels and stores the ring ID. The cell
 * listens to UpdateSmallRing from Awake to OnDestroy and redraws only when an update is for its
 * own ring.
 */
using UnityEngine;
using net_protocol;

public class RingCell : MonoBehaviour
{
	public UILabel RingName;
	public UILabel RingLevel;
	public UILabel RingAttr;
	int m_RingID;

    void Awake()
    {
        Singleton<Client>.Instance.UpdateSmallRing += new Client.OnUpdateSmallRing(UpdateSmallRing);
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.UpdateSmallRing -= new Client.OnUpdateSmallRing(UpdateSmallRing);
    }

	public void SetCell(PBRing ring)
	{
		m_RingID = ring.id;
		RingName.text = CDataMgr.Ring.GetData<string>(m_RingID, WDB_Ring.Name);
		if (ring.level > 0)
		{
			RingLevel.text = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14022), ring.level);
			int count = ring.elemList.Count;
			if (count > 0)
			{
				int buffId = CDataMgr.Ring_Element.GetData<int>(ring.elemList[0].id, WDB_Ring_Element.Effect_1);
				string name = CDataMgr.MBuffers.GetData<string>(buffId, WDB_MBuffer.Name);

				int allLevel = 0;
				// Each element's value is read from its row at element ID plus level, so two
				// elements at rows 101 and 203 add both rows' Eff_1_1 values.
				for (int i = 0; i < count; i++)
				{
					int nextId = ring.elemList[i].id + ring.elemList[i].level;
					allLevel += CDataMgr.Ring_Element.GetData<int>(nextId, WDB_Ring_Element.Eff_1_1);
				}
				string color = CDataMgr.Ring.GetData<string>(m_RingID, WDB_Ring.Color);

				RingAttr.text = string.Format("[{0:s}]{1:s}[-][6fff20]" + Singleton<InnerLocalization>.Instance.Blank + "+{2:d}[-]", color, name, allLevel);
			}
			else
			{
				RingAttr.text = string.Empty;
			}

		}
		else
		{
			RingLevel.text = CDataMgr.GetText((int)EClientText.E_CT_14001);
			// Locked rings show placeholder marks instead of a value.
			RingAttr.text = "? ? ? ?";
		}
	}

    void UpdateSmallRing(PBRing ring, bool isCrt, int exp)
    {
        if (ring.id == m_RingID)
        {
            SetCell(ring);
        }
    }
}
