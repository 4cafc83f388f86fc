/*
 * One slot of collected power on the main screen. Init must run before SetItem or ShowSellEffect,
 * because it finds the first child sprite animation and the first child label. SetItem stores the
 * item and copies its name, color and quality; a null item only clears the animation. A click
 * sends a sell request for quality 1 and a collect request otherwise, unless the angel bag has
 * zero free slots.
 */
using UnityEngine;
using System;

public class AngelMainShenLiBtn : MonoBehaviour
{
    [SerializeField]
    private int mIndex;
    public int Index
    {
        get { return mIndex; }
        set { mIndex = value; }
    }
    public int Quality;
    private CItemData m_Item;
    private UISpriteAnimation_Ex m_anim;
    private UILabel m_LableName;
    public UISpriteAnimation_Ex GetSpriteAnimation()
    {
        return m_anim;
    }

    public CItemData GetItem()
    {
        return m_Item;
    }
    public void SetItem(CItemData item)
    {
        m_Item = item;
        if (item == null)
        {
            m_anim.Clear();
            return;
        }

        m_LableName.text = item.GetName();
        m_LableName.color = item.GetQuatityColor();
        Quality = item.GetQuality();
    }
    public void Init()
    {
        if (m_anim == null)
        {
            // Indexing with [0] throws if there is no such child; inactive children count because
            // of the true argument.
            m_anim = GetComponentsInChildren<UISpriteAnimation_Ex>(true)[0];
            m_LableName = GetComponentsInChildren<UILabel>(true)[0];
        }
    }

    public void ShowSellEffect()
    {
        m_LableName.gameObject.SetActive(true);
        m_LableName.gameObject.transform.localPosition = gameObject.transform.localPosition;
    }

    private void OnClick()
    {
        if ( Quality == 1 )
        {
             CClientSendMessage.SendRequestPowerSell(mIndex);
        }
        else
        {
            CContainer container = Client.Inventory.GetAngleBag();
            if ( container != null && container.GetFreeCount() == 0 )
            {
                Client.ShowSystemText(EClientText.E_CT_5207);
                return;
            }
            CClientSendMessage.SendRequestPowerCollect(mIndex);
        }
    }
}
