/*
 * Shows one GvG shop item with its name, icon, price and remaining amount. From Awake to OnDestroy
 * it listens to the client's KingUnionShopCharge event. When the event's id matches its own item,
 * it switches to the sold-out look and reports the id to GVGMgr. SetShopData must run before
 * clicks do anything.
 */
using UnityEngine;
using net_protocol;

public class GvGShopItemController : MonoBehaviour {
    
    // 物品数量
    public UILabel m_AmountLabel;
    // 物品名字
    public UILabel m_ItemName;
    // 物品价格
    public UILabel m_ItemExpend;

    // 物品图片
    public UITexture m_ItemLogo;
    // 物品花费图
    public UISprite m_ExpendLogo;

    // 物品图片缩放
    public int scaleX;
    public int scaleY;

    // 物品
    CItem item;
    // 是否售罄
    bool isSellOut = false;

    void Awake()
    {
        Singleton<Client>.Instance.KingUnionShopCharge += SellOut;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.KingUnionShopCharge -= SellOut;
        // 清除控件引用的图片资源
        m_ItemLogo = null;
    }

    // 购买成功
    void SellOut(int itemID)
    {
        if (item != null && item.GetID() == itemID)
        {
            m_ItemExpend.text = CDataMgr.GetText(EClientText.E_CT_3039);
            m_AmountLabel.text = "0";
            m_ExpendLogo.enabled = false;
            isSellOut = true;

            Client.GVGMgr.SellOutShopItem(itemID);
        }
    }

    // 设置 道具数量，价格，图片
    public void SetShopData(int itemID, int amount, int price, bool sellOut)
    {
        item = new CItem();
        item.Init(itemID, 0, 0, string.Empty);
        item.m_shopType = 13;

        m_ItemName.text = item.GetColorName();
        m_ItemLogo.material = Singleton<TextureMgr>.Instance.GetMaterial(item.GetIcon(), m_ItemLogo);
        
        // The icon size comes from the scaleX and scaleY set on this component.
        m_ItemLogo.gameObject.transform.localScale = new Vector3(scaleX, scaleY, 1.0f);

        isSellOut = sellOut;
        if (isSellOut)
        {
            m_ItemExpend.text = CDataMgr.GetText(EClientText.E_CT_3039);
            m_AmountLabel.text = "0";
            m_ExpendLogo.enabled = false;
        }
        else
        {
            m_ItemExpend.text = price.ToString();
            m_AmountLabel.text = amount.ToString();
            m_ExpendLogo.enabled = true;
        }
    }

    public void OnClick()
    {
        // Clicks are ignored before SetShopData runs and once the item is sold out.
        if (item == null || isSellOut)
            return;

        float scaleSize = m_ItemLogo.gameObject.transform.localScale.x;
        // The tooltip gets half the icon's x scale, for example 40 for a scaleX of 80.
        Client.DoShopItemTooltips( item, m_ItemLogo.transform.position, scaleSize / 2 );
    }

}
