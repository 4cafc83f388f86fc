using UnityEngine;

/// <summary>
/// One good of the shop screen: the item's icon and name, its price and the icon of what it costs.
/// A click shows the shop tooltip with the buy button of the shop type.
/// </summary>
public class ShopItemCell : MonoBehaviour
{
    public UILabel m_ItemName;
    public UITexture m_ItemLogo;
    public UILabel m_ItemExpend;
    public UISprite m_ExpendLogo;

    CItem m_Item;

    /// <summary>
    /// id is the shop row and the item it sells.
    /// </summary>
    public void setShopData(int id, int shopType)
    {
        m_Item = new CItem();
        m_Item.Init(id, 0, 0, string.Empty);
        m_Item.m_shopType = shopType;

        m_ItemName.text = m_Item.GetColorName();
        m_ItemLogo.material = Singleton<TextureMgr>.Instance.GetMaterial(m_Item.GetIcon(), m_ItemLogo);
        m_ItemExpend.text = CDataMgr.Shop.GetData<int>(id, WDB_ShopField.Expend).ToString();
        m_ExpendLogo.spriteName = WDB_ShopField.GetIconNameByCostType(CDataMgr.Shop.GetData<int>(id, WDB_ShopField.CostType));
    }

    void OnClick()
    {
        if (m_Item == null)
            return;
        Client.DoShopItemTooltips(m_Item, m_ItemLogo.transform.position, m_ItemLogo.transform.localScale.x / 2);
    }
}
