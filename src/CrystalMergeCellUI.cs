/*
 * One selectable recipe in the crystal merge list. SetData fills the name, description and cost
 * from the Enchant_Craft row for a stone ID. A click marks this cell and broadcasts the ID through
 * Client.DoSelectCrystalForMerge; every cell subscribed in Awake hides its mark when the broadcast
 * ID is not its own.
 */
using UnityEngine;

public class CrystalMergeCellUI : MonoBehaviour
{
    public GameObject m_mark;
    public UILabel m_nameLabel;
    public UILabel m_descLabel;
    public UILabel m_costLabel;

    int stoneID = 0;

	void Awake () 
    {
        Singleton<Client>.Instance.SelectCrystalForMerge += RefreshSelState;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.SelectCrystalForMerge -= RefreshSelState;
    }

    public void SetData(int sid)
    {
        stoneID = sid;
        string name = CDataMgr.Enchant_Craft.GetData<string>(sid, WDB_Enchant_Craft.name);
        int quality = CDataMgr.Enchant_Craft.GetData<int>(sid, WDB_Enchant_Craft.quality);
        m_nameLabel.text = string.Format("[{0}]{1}[-]",CItemProto.QuanlityColorString[quality],name);
        m_descLabel.text = CDataMgr.Enchant_Craft.GetData<string>(sid, WDB_Enchant_Craft.desc4);
        m_costLabel.text = string.Format("{0}", CDataMgr.Enchant_Craft.GetData<int>(sid, WDB_Enchant_Craft.expend));
    }

    void OnEnable()
    {
        m_mark.SetActive(false);
    }

    public void OnClick()
    {
        // A cell that never received data keeps ID 0 and ignores clicks.
        if (stoneID > 0)
        {
            m_mark.SetActive(true);
            Client.DoSelectCrystalForMerge(stoneID);
        }
    }

    void RefreshSelState(int sid)
    {
        if (sid != stoneID)
        {
            m_mark.SetActive(false);
        }
    }
}
