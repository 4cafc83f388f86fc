/*
 * Crystal merge screen that builds one CrystalMergeCellUI per Enchant_Craft record and shows the
 * selected recipe's details and cost. Selection flows through Client.SelectCrystalForMerge: a cell
 * click raises it, and RefreshUI stores the ID and checks the cost against the role's enchant
 * pieces. When the cost is higher, it shows red and the merge button is disabled; otherwise it
 * shows green and the button is enabled. An EnchantPiece event reruns RefreshUI for the stored ID,
 * so affordability follows the piece count. Merging asks for confirmation before the craft request
 * is sent.
 */
using UnityEngine;

public class CrystalMergeUI : MonoBehaviour 
{
    public GameObject m_CellPrefab;
    public GameObject m_CellParent;
    public UILabel m_Expend;

    /// <summary>
    /// 0 means nothing is selected, and OnMergeCrystal then does nothing.
    /// </summary>
    int m_SelectID = 0;
    public ItemCell ic;
    public UILabel nameLbl;
    public UILabel equipLbl;
    public UILabel attrAddLbl;
    public UILabel deComposeLbl;
    public UILabel gradeLbl;
    public UIImageButton mergeBtn;

	void Awake () 
    {
        Singleton<Client>.Instance.SelectCrystalForMerge += RefreshUI;
        Singleton<Client>.Instance.EnchantPiece += RefreshPiece;
	}

    void OnDestroy()
    {
        Singleton<Client>.Instance.SelectCrystalForMerge -= RefreshUI;
        Singleton<Client>.Instance.EnchantPiece -= RefreshPiece;
    }

	void Start () 
    {
        InitCell();
	}

    /// <summary>
    /// Each time the screen opens, the first cell is selected again. OnEnable runs before Start, so
    /// on the first opening there are no cells yet, and InitCell's own click on index 0 covers that
    /// case.
    /// </summary>
    void OnEnable()
    {
        m_Expend.text = "0";
        CrystalMergeCellUI[] cellarray = m_CellParent.GetComponentsInChildren<CrystalMergeCellUI>(true);
        if (cellarray.Length > 0)
        {
            cellarray[0].OnClick();
        }
    }

    void InitCell()
    {
        int cnt = CDataMgr.Enchant_Craft.GetRecordCount();
        for (int i = 0; i < cnt; ++i )
        {
            // Reads by row position to get the recipe ID, which SetData and the selection then
            // use.
            int stoneID = CDataMgr.Enchant_Craft.GetDataByNumber<int>(i, WDB_Enchant_Craft.id);

            GameObject cell = NGUITools.AddChild(m_CellParent, m_CellPrefab);
            CrystalMergeCellUI cellUI = cell.GetComponent<CrystalMergeCellUI>();
            cellUI.SetData(stoneID);
            UIDragObject dragButton = cell.GetComponent<UIDragObject>();
            // Dragging any cell moves the shared parent, so the whole list scrolls together.
            dragButton.target = m_CellParent.transform;
            if (i == 0)
            {
                cellUI.OnClick();
            }
        }
        // Makes UIGrid lay out the newly added children.
        m_CellParent.GetComponent<UIGrid>().repositionNow = true;
    }

    void RefreshUI(int sid)
    {
        m_SelectID = sid;
        int expend = CDataMgr.Enchant_Craft.GetData<int>(sid, WDB_Enchant_Craft.expend);
        if (expend > Client.ClientRole.enchant_piece)
        {
            m_Expend.text = string.Format("[ff0000]{0}[-]", expend);
            mergeBtn.enable = false;
        }
        else
        {
            m_Expend.text = string.Format("[6fff20]{0}[-]", expend);
            mergeBtn.enable = true;
        }
        // A temporary item built from the recipe ID lets the shared ItemCell display the recipe.
        CItem cm = new CItem();
        cm.Init(sid, 0, 0, "");
        ic.SetItem(cm);

        string name = CDataMgr.Enchant_Craft.GetData<string>(sid, WDB_Enchant_Craft.name);
        string desc = CDataMgr.Enchant_Craft.GetData<string>(sid, WDB_Enchant_Craft.desc);
        string desc1 = CDataMgr.Enchant_Craft.GetData<string>(sid, WDB_Enchant_Craft.desc1);
        string desc2 = CDataMgr.Enchant_Craft.GetData<string>(sid, WDB_Enchant_Craft.desc2);
        string desc3 = CDataMgr.Enchant_Craft.GetData<string>(sid, WDB_Enchant_Craft.desc3);
        int quality = CDataMgr.Enchant_Craft.GetData<int>(sid, WDB_Enchant_Craft.quality);
        nameLbl.text = string.Format("[{0}]{1}[-]", CItemProto.QuanlityColorString[quality], name);
        equipLbl.text = desc;
        attrAddLbl.text = desc1;
        deComposeLbl.text = desc2;
        gradeLbl.text = desc3;
    }

    void OnMergeCrystal(object o)
    {
        if (m_SelectID > 0)
        {
            int expend = CDataMgr.Enchant_Craft.GetData<int>(m_SelectID, WDB_Enchant_Craft.expend);
            int quality = CDataMgr.Enchant_Craft.GetData<int>(m_SelectID, WDB_Enchant_Craft.quality);
            string name = CDataMgr.Enchant_Craft.GetData<string>(m_SelectID, WDB_Enchant_Craft.name);

            MessageBox mbox = new MessageBox();
            // The text receives the cost, quality color and name. The request is sent only from
            // the confirm callback, using m_SelectID as it is at that moment.
            mbox.Show(string.Format(CDataMgr.GetText(10638),expend,CItemProto.QuanlityColorString[quality],name),
                o as GameObject, () =>
                {
                    CClientSendMessage.SendCrystalCraft(m_SelectID);
                }, null);
        }
    }

    void RefreshPiece(int enchantPiece)
    {
        // The passed count is not used here; RefreshUI reads the piece count from
        // Client.ClientRole.
        RefreshUI(m_SelectID);
    }
}
