/*
 * Builds a paged grid of shop items for one shop type whenever the client raises its open-shop
 * event. RefreshUI first stores the type, because the page builder and the title lookup both read
 * that field. It then rebuilds the pages from the shop table, sets the title texts and updates the
 * currency panel. Arrow buttons move the page controller one page at a time. A separate
 * money-changed event refreshes only the currency panel.
 */
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

public class ShopUI : MonoBehaviour
{
    public UIPageController m_UIPageController;
    public GameObject m_PreButton;
    public GameObject m_NextButton;
    public GameObject m_ShopCellPrefab;
    public GameObject m_ShopPagePrefab;
    public GameObject m_PlayerMoney;
    public UILabel m_moneyNumber;
    public UILabel m_ShopLabel;
    public UILabel m_TitleLabel;
    public int posX;
    public int posY;
    public int offsetX;
    public int offsetY;
    private int type; 
    /// <summary>
    /// Cells per page. Placement uses three columns, so nine cells fill three rows.
    /// </summary>
    private static int MaxPageItem = 9;

    void Awake()
    {
        Client client = Singleton<Client>.Instance;
        client.OpenShop += new Client.OnOpenShop(RefreshUI);
        client.ShopMoneyChanged += new Client.OnShopMoneyChanged(OnMoneyChange);
    }

    /// <summary>
    /// Detaching freshly built delegates works because delegate equality compares target and
    /// method, so the handlers added in Awake are removed here.
    /// </summary>
    void OnDestroy()
    {
        Client client = Singleton<Client>.Instance;
        client.OpenShop -= new Client.OnOpenShop(RefreshUI);
        client.ShopMoneyChanged -= new Client.OnShopMoneyChanged(OnMoneyChange);
    }

    void RefreshUI(int shopType)
    {
        type = shopType;
        initPagePrefab();
        initTitle();

        OnMoneyChange((ShopTypes)type);
    }

    void initPagePrefab()
    {
        // Old cells and pages are destroyed at once and the page array is cleared, so a new open
        // never stacks on the previous shop's pages.
        NGUITools.RemoveChildImmediate(m_UIPageController.transform);
        m_UIPageController.pages = null;
        int num = 0;
        List<GameObject> pagelist = new List<GameObject>();
        for (int i = 0; i < CDataMgr.Shop.GetRecordCount(); i++)
        {
            int ShopType = CDataMgr.Shop.GetDataByNumber<int>(i, WDB_ShopField.ShopType);
            int VipLv = CDataMgr.Shop.GetDataByNumber<int>(i, WDB_ShopField.VipLv);
            int RoleLv = CDataMgr.Shop.GetDataByNumber<int>(i, WDB_ShopField.RoleLv);

            int id = CDataMgr.Shop.GetDataByNumber<int>(i, WDB_ShopField.ID);
            int itemprofession = CDataMgr.Item.GetData<int>(id, CItemTableField.UseProfession);
            // A profession of -1 lets every role see the item. Any other value must equal exactly
            // the bit for the role's occupation, e.g. occupation 2 needs 4 (1 << 2).
            if (itemprofession != -1)
            {
                if (1 << (Client.ClientRole.occupation) != itemprofession)
                {
                    continue;
                }
            }
            
            // Records of other shop types, or records needing a higher VIP or role level, are
            // skipped and take no grid slot.
            if ((ShopType == type) && (Client.VipMgr.Vip.Level >= VipLv) &&
                (Client.ClientRole.level >= RoleLv))
            {
                // A new page starts at each multiple of nine, and resetting num to 0 makes that
                // page fill from its first slot.
                if (num % MaxPageItem == 0)
                {
                    num = 0;
                    GameObject go = UIAddPage.AddOnePage(m_UIPageController, m_ShopPagePrefab,
                        960);
                    pagelist.Add(go);
                }

                GameObject obj = NGUITools.AddChild(pagelist[pagelist.Count - 1], m_ShopCellPrefab);
                // Slot num maps to column num % 3 and row num / 3, so slot 5 lands one offsetY
                // below posY and two offsetX right of posX.
                obj.transform.localPosition = new Vector3(
                    posX + offsetX * (num % 3),
                    posY - offsetY * (num / 3),
                    0);
                ShopItemCell cell = obj.GetComponent<ShopItemCell>();
                cell.setShopData(id, ShopType);
                ++num;
            }
        }

        //set page info
        UIDragXPage[] prefab = m_UIPageController.gameObject.GetComponentsInChildren<UIDragXPage>(true);
        // Every drag page, inactive ones included, gets the controller, the 960 page width used
        // when adding pages, and the final page count.
        foreach (UIDragXPage p in prefab)
        {
            p.SetPageInformation(m_UIPageController.transform, 960, 
                m_UIPageController.pages.Length);
        }
        if (prefab.Length > 0)
        {
            m_UIPageController.pageCell0 = prefab[0].gameObject;
        }

        // All pages start hidden, and turning to page 0 right after leaves the controller on the
        // first page.
        foreach(GameObject go in pagelist)
        {
            go.SetActive(false);
        }

        m_UIPageController.SimulatorOnClickTurnPageImmediately(0);
    }

    void initTitle()
    {
        string titlestr = string.Empty;
        // Shop types without a case leave the title empty and keep the previous shop label text.
        switch ((ShopTypes)type)
        {
            case ShopTypes.ST_Diamond:
                titlestr = CDataMgr.GetText(EClientText.E_CT_3027);
                m_ShopLabel.text = CDataMgr.GetText(EClientText.E_CT_3031);
                break;
            case ShopTypes.ST_Equip:
                titlestr = CDataMgr.GetText(EClientText.E_CT_3028);
                m_ShopLabel.text = CDataMgr.GetText(EClientText.E_CT_3032);
                break;
            case ShopTypes.ST_Map:
                titlestr = CDataMgr.GetText(EClientText.E_CT_3075);
                m_ShopLabel.text = CDataMgr.GetText(EClientText.E_CT_3076);
                break;
            case ShopTypes.ST_Skill:
                titlestr = CDataMgr.GetText(EClientText.E_CT_3122);
                m_ShopLabel.text = CDataMgr.GetText(EClientText.E_CT_3123);
                break;
            case ShopTypes.ST_RUNE:
                titlestr = CDataMgr.GetText(EClientText.E_CT_3144);
                m_ShopLabel.text = CDataMgr.GetText(EClientText.E_CT_3145);
                break;
            case ShopTypes.ST_PVPStride:
                titlestr = CDataMgr.GetText(EClientText.E_CT_7187);
                m_ShopLabel.text = CDataMgr.GetText(EClientText.E_CT_3177);
                break;
        }
        m_TitleLabel.text = titlestr;
    }

    /// <summary>
    /// The target index is not clamped here; CheckArrowBtn hides the previous arrow on page 0 and
    /// the next arrow on the last page.
    /// </summary>
    void OnPrePage()
    {
        int lastpage = m_UIPageController.GetLastPage();
        lastpage--;
        m_UIPageController.SimulatorOnClickTurnPageWithoutButton(lastpage);
    }

    void OnNextPage()
    {
        int lastpage = m_UIPageController.GetLastPage();
        lastpage++;
        m_UIPageController.SimulatorOnClickTurnPageWithoutButton(lastpage);
    }

    void OnTurnPage()
    {
        CheckArrowBtn();
    }

    void CheckArrowBtn()
    {
        if (m_UIPageController.GetLastPage() == 0)
        {
            m_PreButton.SetActive(false);
            m_NextButton.SetActive(true);
        }
        else if (m_UIPageController.GetLastPage() == (m_UIPageController.pages.Length - 1))
        {
            m_PreButton.SetActive(true);
            m_NextButton.SetActive(false);
        }
        else
        {
            m_PreButton.SetActive(true);
            m_NextButton.SetActive(true);
        }
    }

    /// <summary>
    /// Only the PVP shop shows the currency panel, filled from the role's medal count; every other
    /// type hides it. The parameter hides the type field, so the value passed in is used.
    /// </summary>
    void OnMoneyChange(ShopTypes type)
    {
        switch (type)
        {
            case ShopTypes.ST_PVPStride:
                m_PlayerMoney.SetActive(true);
                m_moneyNumber.text = Client.ClientRole.medal.ToString();
                break;

            default:
                m_PlayerMoney.SetActive(false);
                break;
        }
    }
}
