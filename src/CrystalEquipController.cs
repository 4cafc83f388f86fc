/*
 * Drives the crystal equipment screen. It keeps the selected equipment slot in Client.choosedEquip
 * and, for the item in that slot of the equip bag, shows the stone level and experience, the
 * crystal bonus percentage, and the item's base attributes with the bonus each one gains. Each
 * refresh calls RefreshExpLevel, RefreshCrystalLabel and RefreshEquipAttr in that order, because
 * the attribute bonus lines read the crystalNum fraction that RefreshCrystalLabel stores. A
 * CrystalPartEquipControl over bag 8 fills the item cells and calls back through IEquipPartOwner
 * to dress the avatar. Client events for item data changes and stone embedding run the same
 * refresh sequence; they are subscribed in OnEnable and removed in OnDisable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrystalEquipController : MonoBehaviour, IEquipPartOwner
{
    public RoleAvatar Avatar;
    /// <summary>
    /// Created in Awake over this object's children and bag 8; its Enable and Disable follow this
    /// component's enable state.
    /// </summary>
    CrystalPartEquipControl mPartEquipControl = null;
    /// <summary>
    /// Set once the role name has been written, so later OnEnterResp calls leave the label as it
    /// is.
    /// </summary>
    bool m_bSetRoleName;
    public UILabel roleNameLabel;


    public UISlider expBar;             //经验条
    public UILabel expLable;            //经验显示
    
    /// <summary>
    /// Filled by the Enable coroutine from all child cells, inactive ones included;
    /// OnItemDataChanged indexes it by bag slot.
    /// </summary>
    private CrystalEquipItemCell[] m_Items;

    public UILabel equipNameLabel;     //装备名称
    public UILabel CrystalLabel;    //水晶属性
    public UILabel CrystalLabelNum;     //水晶属性数值

    public UILabel equipAttr_1;         //装备属性1
    public UILabel equipAttr_2;
    public UILabel equipAttr_3;
    public UILabel equipAttr_4;
    public UILabel equipAttr_5;
    /// <summary>
    /// Crystal bonus as a fraction, so 0.07 shows as +7%. RefreshCrystalLabel writes it and
    /// AddStoneLabel reads it; zero leaves the bonus lines empty.
    /// </summary>
    private float crystalNum = 0;

    /// <summary>
    /// Neither cell list is supplied here; the part control collects its own cells from the owner's
    /// children.
    /// </summary>
    ItemCell[] IEquipPartOwner.GetItemCells()
    {
        return null;
    }

    EquipDeCraftCellController[] IEquipPartOwner.GetCraftCells()
    {
        return null;
    }

    void IEquipPartOwner.SetEquipAvatar(CItem equip)
    {
        if (Avatar != null && equip != null && equip.Const != null)
        {
            // Only weapon and body parts change the avatar model; other parts leave it as it is.
            int partID = equip.Const.GetPartID();
            if (partID == EquipSlot.WEAPON)
                Avatar.SetWeaponEquip(equip.Const.GetEquipModel());
            else if (partID == EquipSlot.BODY)
                Avatar.SetBodyEquip(equip.Const.GetEquipModel());
        }
    }

    /// <summary>
    /// Receives the cell index from CrystalPartEquipControl.RefreshOneEquip, which uses that index
    /// both as bag slot and as part ID; an empty model name is passed for the weapon or body.
    /// </summary>
    void IEquipPartOwner.ClearEquipAvator(int partID)
    {
        if (Avatar != null)
        {
            if (partID == EquipSlot.WEAPON)
                Avatar.SetWeaponEquip(string.Empty);
            else if (partID == EquipSlot.BODY)
                Avatar.SetBodyEquip(string.Empty);
        }
    }

    void Awake()
    {
        // The selection defaults to the necklace before anything reads choosedEquip.
        crystalNum = 0f;
        Client client = Singleton<Client>.Instance;
        client.choosedEquip = EquipSlot.NECKLACE;
        // 8 is the bag number; OnItemDataChanged and stoneEmbed test item bags against the same
        // value.
        mPartEquipControl = new CrystalPartEquipControl(gameObject, 8, this);

        if (Avatar != null && Avatar.gameObject != null)
            Avatar.gameObject.SetActive(true);

        // On first activation Unity calls OnEnable right after Awake, so the refreshes run twice;
        // only the role name is guarded against repeating.
        OnEnterResp();
    }
    void OnEnable()
    {
        OnEnterResp();
        // Started by name, so the avatar, the part control and the cell cache are set up on a
        // later frame, after the zero-second wait.
        StartCoroutine("Enable");
        Singleton<Client>.Instance.ItemDataChanged += OnItemDataChanged;
        Singleton<Client>.Instance.stoneEmbed += stoneEmbed;
    }
    IEnumerator Enable()
    {
        yield return new WaitForSeconds(0f);
        if (mPartEquipControl != null)
        {
            RefreshAvatar();
            mPartEquipControl.Enable();
            // OnItemDataChanged reads this array, so it is only indexed after this step has run.
            m_Items = transform.gameObject.GetComponentsInChildren<CrystalEquipItemCell>(true);
        }
    }
    void OnDisable()
    {
        // Removes the same handlers that OnEnable added, so a disabled screen no longer redraws on
        // item events.
        Singleton<Client>.Instance.ItemDataChanged -= OnItemDataChanged;
        Singleton<Client>.Instance.stoneEmbed -= stoneEmbed;
        if (mPartEquipControl != null)
            mPartEquipControl.Disable();
    }


    void OnEnterResp()
    {
        SetRoleName();
        RefreshExpLevel();//刷新经验条
        RefreshCrystalLabel();//刷新水晶属性
        RefreshEquipAttr(Client.Inventory.GetEquipBag().LookItem(Singleton<Client>.Instance.choosedEquip));
    }

    void SetRoleName()
    {
        if (!m_bSetRoleName && Client.ClientRole != null)
        {
            roleNameLabel.text = roleNameLabel.font.WrapText(Client.ClientRole.name, 5, false, true, 24, FontStyle.Normal);            
            m_bSetRoleName = true;
        }
    }
    /// <summary>
    /// Shows the selected item's stone level and experience. An empty slot or level 0 empties the
    /// bar and shows text 10619. Otherwise the bar is exp divided by that level's Enchant_Exp
    /// value, so 30 of 120 gives 0.25. When that lookup returns -1, the previous level's value is
    /// used as both current and maximum, which fills the bar.
    /// </summary>
    void RefreshExpLevel()
    {
        CItem equipItem = Client.Inventory.GetEquipBag().LookItem(Singleton<Client>.Instance.choosedEquip);
        if (equipItem != null)
        {
            int level = equipItem.Mutable.StoneLevel;
            int exp = equipItem.Mutable.StoneExp;

            expBar.sliderValue = 0;
            expLable.text = string.Format(CDataMgr.GetText(EClientText.E_CT_10607), level, 0, 0);

            if (level != 0)
            {
                int mexExp = CDataMgr.Enchant_Exp.GetData<int>(level, WDB_Enchant_Exp.Exp);
                if (mexExp != -1)
                {
                    // The multiplication by 1.0f forces float division; integer 30 / 120 would
                    // give 0.
                    expBar.sliderValue = exp / (mexExp * 1.0f);
                    expLable.text = string.Format(CDataMgr.GetText(EClientText.E_CT_10607), level, exp, mexExp);
                }
                else
                {
                    mexExp = CDataMgr.Enchant_Exp.GetData<int>(level - 1, WDB_Enchant_Exp.Exp);
                    expBar.sliderValue = mexExp / (mexExp * 1.0f);
                    expLable.text = string.Format(CDataMgr.GetText(EClientText.E_CT_10607), level, mexExp, mexExp);
                }
            }
            else
            {
                expBar.sliderValue = 0;
                expLable.text = CDataMgr.GetText(10619);
            }
            return;
        }
        expBar.sliderValue = 0;
        expLable.text = CDataMgr.GetText(10619);
    }
    /// <summary>
    /// Called from the Enable coroutine. It reactivates the avatar and sets its profession from the
    /// client role; it does nothing when the avatar is missing.
    /// </summary>
    public void RefreshAvatar()
    {
        if (Avatar != null && Avatar.gameObject != null)
        {
            Avatar.gameObject.SetActive(true);
            SetAvatarOccupation();
            return;
        }
    }
    private void SetAvatarOccupation()
    {
        if (Client.ClientRole != null && Avatar != null)
        {
            Avatar.SetProfession(Client.ClientRole.occupation);
        }
    }

    /// <summary>
    /// Handles data changes only for items in bag 8. It finds the collector's copy by item id and
    /// applies the new data. The experience bar then shows that item, whichever slot is selected,
    /// while the crystal label is redrawn for the selected slot. Finally OnChooseButton is sent to
    /// the cell at the item's bag slot.
    /// </summary>
    void OnItemDataChanged(CItem item)
    {
        int srcBagType = InventoryFormula.GetBag(item.m_nSlot);
        int srcBagSlot = InventoryFormula.GetBagSlot(item.m_nSlot);

        CItem Equip;
        Client.ItemCollector.FindItem(item.m_lItemID, out Equip);

        if (Equip != null && srcBagType == 8)
        {
            // Must run before StoneLevel and StoneExp are read, so that the updated values are
            // used.
            Equip.UpdateData(item.m_sData);

            int level = Equip.Mutable.StoneLevel;
            int exp = Equip.Mutable.StoneExp;
            // As in RefreshExpLevel, -1 is taken as max level and level 0 shows text 10619.
            int mexExp = CDataMgr.Enchant_Exp.GetData<int>(level, WDB_Enchant_Exp.Exp);
            if (level == 0)
            {
                expBar.sliderValue = 0;
                expLable.text = CDataMgr.GetText(10619);
            }
            else
            {
                if (mexExp == -1)
                {
                    mexExp = CDataMgr.Enchant_Exp.GetData<int>(level - 1, WDB_Enchant_Exp.Exp);
                    exp = mexExp;
                }
                expBar.sliderValue = exp / (mexExp * 1.0f);
                expLable.text = string.Format(CDataMgr.GetText(EClientText.E_CT_10607), level, exp, mexExp);
            }
            RefreshCrystalLabel();
            RefreshEquipAttr(Equip);

            // DontRequireReceiver means a cell without an OnChooseButton handler is skipped
            // silently.
            if (m_Items[srcBagSlot] != null)
                m_Items[srcBagSlot].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// One of six handlers with the same body, differing only in the slot stored. The slot is
    /// written first because all three refresh calls look the item up through choosedEquip.
    /// </summary>
    void OnChoosedEquipNecklace()//项链
    {
        Client client = Singleton<Client>.Instance;
        client.choosedEquip = EquipSlot.NECKLACE;

        RefreshExpLevel();
        RefreshCrystalLabel();
        RefreshEquipAttr(Client.Inventory.GetEquipBag().LookItem(Singleton<Client>.Instance.choosedEquip));
    }
    void OnChoosedEquipBody()//上衣
    {
        Client client = Singleton<Client>.Instance;
        client.choosedEquip = EquipSlot.BODY;

        RefreshExpLevel();
        RefreshCrystalLabel();
        RefreshEquipAttr(Client.Inventory.GetEquipBag().LookItem(Singleton<Client>.Instance.choosedEquip));
    }
    void OnChoosedEquipHead()//头盔
    {
        Client client = Singleton<Client>.Instance;
        client.choosedEquip = EquipSlot.HEAD;

        RefreshExpLevel();
        RefreshCrystalLabel();
        RefreshEquipAttr(Client.Inventory.GetEquipBag().LookItem(Singleton<Client>.Instance.choosedEquip));
    }
    void OnChoosedEquipRing()//戒指
    {
        Client client = Singleton<Client>.Instance;
        client.choosedEquip = EquipSlot.RING;

        RefreshExpLevel();
        RefreshCrystalLabel();
        RefreshEquipAttr(Client.Inventory.GetEquipBag().LookItem(Singleton<Client>.Instance.choosedEquip));

    }
    void OnChoosedEquipShoe()//鞋子
    {
        Client client = Singleton<Client>.Instance;
        client.choosedEquip = EquipSlot.SHOE;

        RefreshExpLevel();
        RefreshCrystalLabel();
        RefreshEquipAttr(Client.Inventory.GetEquipBag().LookItem(Singleton<Client>.Instance.choosedEquip));
    }
    void OnChoosedEquipWeapon()//武器
    {
        Client client = Singleton<Client>.Instance;
        client.choosedEquip = EquipSlot.WEAPON;

        RefreshExpLevel();
        RefreshCrystalLabel();
        RefreshEquipAttr(Client.Inventory.GetEquipBag().LookItem(Singleton<Client>.Instance.choosedEquip));
    }

    /// <summary>
    /// Sends an infusion request with the selected item's id; nothing is sent when that slot is
    /// empty.
    /// </summary>
    void OnPowerInfusion()//开始融炼
    {
        CItem Equip = Client.Inventory.GetEquipBag().LookItem(Singleton<Client>.Instance.choosedEquip);
        if (Equip != null)
        {
            CClientSendMessage.SendPowerInfusion(Equip.m_lItemID);
        }
    }
    /// <summary>
    /// Shows the embedded stone's bonus for the selected item and stores it in crystalNum. StoneID
    /// 0 clears both labels and resets the bonus to 0.
    /// </summary>
    void RefreshCrystalLabel()
    {
        CItem Equip = Client.Inventory.GetEquipBag().LookItem(Singleton<Client>.Instance.choosedEquip);
        if (Equip != null)
        {

            int stoneID = Equip.Mutable.StoneID;

            if (stoneID == 0)
            {
                CrystalLabel.text = string.Empty;
                CrystalLabelNum.text = string.Empty;
                crystalNum = 0f;
            }
            else
            {
                WDBSheetLine record = CDataMgr.Enchant_Power.GetData(stoneID);
                if (record != null)
                {
                    int effpoint = record.GetData<int>(WDB_Enchant_Power.EffectParam[0, 0]);
                    int effect = record.GetData<int>(WDB_Enchant_Power.EffectParam[0, 1]);

                    // The bonus is the base parameter plus the step parameter for each level above
                    // 1, both in ten-thousandths. For example, base 500, step 100 and level 3 give
                    // 0.05 + 0.02 = 0.07, shown as +7%.
                    int StoneLevels = Equip.Mutable.StoneLevel;

                    CrystalLabel.text = CDataMgr.GetText(10606);// " 水晶属性";
                    // StoneID对应的StoneLevel的附魂等级
                    crystalNum = (effpoint / 10000f) + ((effect * (StoneLevels - 1)) / 10000f);
                    CrystalLabelNum.text = "+" + (crystalNum * 100).ToString() + "%";
                    int quality = record.GetData<int>(WDB_Enchant_Power.Quality);
                    // The stone's quality indexes the color table, and both labels take that
                    // color.
                    Color color = CItemProto.QualityColor[quality];
                    CrystalLabel.color = color;
                    CrystalLabelNum.color = color;
                }
            }
        }
        else
        {
            CrystalLabel.text = string.Empty;
            CrystalLabelNum.text = string.Empty;
        }
    }

    void RefreshEquipAttr(CItem m_Item)
    {
        if (m_Item != null)
        {
            equipNameLabel.text = m_Item.GetName();
            equipNameLabel.color = m_Item.GetQuatityColor();

            ConstantEquipAttrib EquipConst = m_Item.Const;
            System.Collections.ArrayList AttList = new System.Collections.ArrayList(CEquipTableField.MAX_EFFECT);
            AttList = EquipConst.Attribute;
            // Turned into a typed array; the weapon branch expects at least two entries and the
            // other branch at least one.
            ConstantEquipAttribOne[] attr_One = (ConstantEquipAttribOne[])AttList.ToArray(typeof(ConstantEquipAttribOne));

            //武器显示属性1 2
            if (Singleton<Client>.Instance.choosedEquip == EquipSlot.WEAPON)
            {
                equipAttr_1.text = string.Format("{0} +{1:d}", CDataMgr.GetPublicEffectString(attr_One[0].Effect), attr_One[0].Value);
                equipAttr_2.text = string.Format("{0} +{1:d}", CDataMgr.GetPublicEffectString(attr_One[1].Effect), attr_One[1].Value);

                AddStoneLabel(equipAttr_1, equipAttr_3, CrystalLabelNum);
                AddStoneLabel(equipAttr_2, equipAttr_4, CrystalLabelNum);

                equipAttr_5.text = string.Empty;
            }
            else //防具显示属性1
            {
                equipAttr_1.text = string.Format("{0} +{1:d}", CDataMgr.GetPublicEffectString(attr_One[0].Effect), attr_One[0].Value);
                AddStoneLabel(equipAttr_1, equipAttr_3, CrystalLabelNum);

                equipAttr_2.text = string.Empty;
                equipAttr_4.text = string.Empty;
                equipAttr_5.text = string.Empty;
            }
        }
        else
        {
			equipNameLabel.text = string.Empty;
			equipAttr_1.text = string.Empty;
			equipAttr_2.text = string.Empty;
			equipAttr_3.text = string.Empty;
			equipAttr_4.text = string.Empty;
			equipAttr_5.text = CDataMgr.GetText(10616);
        }
    }

    /// <summary>
    /// Reads the number after the "+" in label's text and writes that number times crystalNum,
    /// rounded up, into stoneLabel. For example, "Attack +120" with 0.07 gives ceil(8.4), shown as
    /// +9.
    /// </summary>
    void AddStoneLabel(UILabel label,UILabel stoneLabel,UILabel CrystalLabelNum)
	{
		string str = label.text;
		string[] ch = { "+" };
		string[] str2 = null;

		str2 = str.Split(ch, StringSplitOptions.None);

		// str2[1] is the text after the first "+", which under the "{0} +{1:d}" format is the
		// integer value.
		int num = Convert.ToInt32(str2[1]);

		if(crystalNum!=0)
			stoneLabel.text = "+" + Math.Ceiling((double)(num * crystalNum)).ToString();
		else
            stoneLabel.text = string.Empty;
	}
    /// <summary>
    /// Handles items in bag 8 and reads the part ID from the embedded stone's Enchant_Power row.
    /// While CryStalMgr.StateID is 0, the selection moves to that part; CrystalUI.OnTurnPage stores
    /// the page number there. Then it refreshes in the usual order, taking the attribute lines from
    /// the event's item.
    /// </summary>
    void stoneEmbed(CItem item)
    {
        int srcBagType = InventoryFormula.GetBag(item.m_nSlot);
        if (srcBagType == 8)
        {
            int stoneID = item.Mutable.StoneID;
            WDBSheetLine record = CDataMgr.Enchant_Power.GetData(stoneID);
            if (record != null)
            {
                int parid = record.GetData<int>(WDB_Enchant_Power.PartID);
                if(Client.CryStalMgr.StateID==0)
                {
                    Singleton<Client>.Instance.choosedEquip = parid;
                }
                RefreshExpLevel();
                RefreshCrystalLabel();
				RefreshEquipAttr(item);
				
            }

        }
    }
}
