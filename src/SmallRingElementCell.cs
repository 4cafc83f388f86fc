/*
 * One element of the opened small ring. SetData keeps the element in m_Element, whose pos
 * MagicRingUI reads to pick the rotation clip. It looks up the icon, name and buff on the
 * Ring_Element row at element ID plus level. A level 0 element shows its name and a locked text in
 * a colour tag; a levelled element adds the level text and its buff value in the ring's colour.
 */
using UnityEngine;
using net_protocol;

public class SmallRingElementCell : MonoBehaviour
{

    public UITexture tex;
    public UILabel ElementName;
    public UILabel ElementAttr;
    public PBRingElem m_Element;

    public void SetData(int ringID, PBRingElem elem)
    {
        m_Element = elem;
        // For example, an element with ID 500 at level 3 reads row 503, and at level 0 it reads
        // its own ID's row.
        int nextId = elem.id + elem.level;
        string iconPath = "Textures/UI/Icon/" + CDataMgr.Ring_Element.GetData<string>(nextId, WDB_Ring_Element.Icon);
        tex.material = Singleton<TextureMgr>.Instance.GetMaterialPath(iconPath, tex);
        tex.depth = 10;
        string name = CDataMgr.Ring_Element.GetData<string>(nextId, WDB_Ring_Element.Name);
        if (elem.level == 0)
        {
            ElementName.text = name;
            ElementAttr.text = string.Format("[ff6000]{0:s}[-]", CDataMgr.GetText((int)EClientText.E_CT_14001));
        }
        else
        {
            // The level text is appended directly to the name, with no separator added here.
            ElementName.text = name + string.Format(CDataMgr.GetText((int)EClientText.E_CT_14022), elem.level);
            int buffId = CDataMgr.Ring_Element.GetData<int>(nextId, WDB_Ring_Element.Effect_1);
            string buffName = CDataMgr.MBuffers.GetData<string>(buffId, WDB_MBuffer.Name);
            int value = CDataMgr.Ring_Element.GetData<int>(nextId, WDB_Ring_Element.Eff_1_1);
            string color = CDataMgr.Ring.GetData<string>(ringID, WDB_Ring.Color);
            ElementAttr.text = string.Format("[{0:s}]{1:s}" + Singleton<InnerLocalization>.Instance.Blank + "+{2:d}[-]", color, buffName, value);
        }
    }
}
