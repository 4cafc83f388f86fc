/*
 * A selectable entry in the merge list. SetData shows the GodCraft name in its quality color,
 * along with the description. Clicking an entry with a positive id marks it and raises the
 * client's merge selection. Every cell hears that event and unmarks itself unless the id is its
 * own, so only the clicked mark stays. Enabling clears the mark.
 */
using UnityEngine;

public class AngelMergeCellUI : MonoBehaviour
{
    public GameObject m_mark;
    public UILabel m_nameLabel;
    public UILabel m_descLabel;
    int godID;
	void Awake()
    {
        Singleton<Client>.Instance.SelectAngelForMerge += RefreshSelState;
    }
    void OnDestroy()
    {
        Singleton<Client>.Instance.SelectAngelForMerge -= RefreshSelState;
    }
    public void SetData(int gid)
    {
        godID = gid;
        string name = CDataMgr.GodCraft.GetData<string>(gid, WDB_GodCraft.Name);
        int quality = CDataMgr.GodCraft.GetData<int>(gid, WDB_GodCraft.Quality);
        m_nameLabel.text = string.Format("[{0}]{1}[-]", CItemProto.QuanlityColorString[quality], name);
        m_descLabel.text = CDataMgr.GodCraft.GetData<string>(gid, WDB_GodCraft.Desc);
    }
    void OnEnable()
    {
        m_mark.SetActive(false);
    }
    public void OnClick()
    {
        if (godID > 0)
        {
            m_mark.SetActive(true);
            Client.DoSelectAngelForMerge(godID);
        }
    }
    void RefreshSelState(int gid)
    {
        if (gid != godID)
        {
            m_mark.SetActive(false);
        }
    }
}
