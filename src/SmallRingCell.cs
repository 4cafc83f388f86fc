/*
 * One small ring on the main ring circle. SetData stores the ring and shows its icon and name from
 * the Ring table: greyed out with the name alone at level 0, and in full colour with +level
 * otherwise. Clicking passes the stored ring to Client.DoChangeToSmallRing.
 */
using UnityEngine;
using net_protocol;

public class SmallRingCell : MonoBehaviour
{
    public UITexture tex;
    public UILabel explain;
    PBRing m_Ring;

    public void SetData(PBRing ring)
    {
        m_Ring = ring;
        WDBSheetLine line = CDataMgr.Ring.GetData(ring.id);

        string iconPath = "Textures/UI/Icon/" + line.GetData<string>(WDB_Ring.Icon);
        tex.material = Singleton<TextureMgr>.Instance.GetMaterialPath(iconPath, tex);
        // Depth 10 keeps the cell icons apart from the centre ring texture, which is set to depth
        // 100.
        tex.depth = 10;
        string name = line.GetData<string>(WDB_Ring.Name);
        if (ring.level == 0)
        {
            tex.color = new Color(0.4f, 0.4f, 0.4f);
            explain.text = string.Format("[fff8e7]{0:s}[-]", name);
        }
        else
        {
            tex.color = new Color(1, 1, 1);
            explain.text = string.Format("{0:s}[6fff20]" + Singleton<InnerLocalization>.Instance.Blank + "+{1:d}[-]", name, ring.level);
        }
    }

    void OnClick()
    {
        Client.DoChangeToSmallRing(m_Ring);
    }
}
