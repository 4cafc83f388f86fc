/*
 * Manages angels and equipped divine-power data for the client. Init loads one Angel per table
 * record into m_AngelList, then InitFlag applies the server activation flags by position and
 * rebuilds m_ItemList. InitPowerEqip rebuilds the per-group equipment list from a server message
 * and recomputes the total power. ChangeOpenSize then updates open_size values within those
 * groups. GetGroup maps a UI page to a bag group, and GetColor indexes a fixed colour table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// Holds one group's open_size value and the CItem objects that InitPowerEqip builds for it.
/// </summary>
public class GodPowerEquip
{
    public int OpenSize;
    public int Group;
    public ArrayList m_ItemList;
    public GodPowerEquip()
    {
        OpenSize = 0;
        Group = 0;
        m_ItemList = new ArrayList();
    }
}

public class AngelSystemManger
{
    /// <summary>
    /// All colours use alpha 0.8. The order the constructor adds them fixes GetColor indices 0 to
    /// 7, with white at 0.
    /// </summary>
    private static Color WHITECOLOR = new Color(1, 1, 1, 0.8f);
    private static Color REDCOLOR = new Color(0.8117647f, 0.16862746f, 0.019607844f, 0.8f);
    private static Color BULECOLOR = new Color(0.08627451f, 0.47843137f, 0.9647059f, 0.8f);
    private static Color CYANCOLOR = new Color(0, 0.7254902f, 0.8117647f, 0.8f);
    private static Color GREENCOLOR = new Color(0.4745098f, 0.8980392f, 0.22352941f, 0.8f);
    private static Color GOLDCOLOR = new Color(1, 0.5921569f, 0.21176471f, 0.8f);
    private static Color ORANGECOLOR = new Color(0.9411765f, 0.85490197f, 0.078431375f, 0.8f);
    private static Color PURPLECOLOR = new Color(0.78431374f, 0.13333334f, 0.8784314f, 0.8f);


    /// <summary>
    /// Defaults to 0, which GetGroup maps to group 0.
    /// </summary>
    private int mLastPage;
    private long mToalGodPower;
    private bool m_OpenGodBag;
    private bool mOpenByCultivateFairy;

    private ArrayList m_AngelList = new ArrayList();
    //仙灵的列表 m_AngelList 天界 神域两个列表
    private ArrayList m_ItemList = new ArrayList();

    private ArrayList m_PowerEquipList = new ArrayList();//角色的神力列表
    private ArrayList m_ColorList = new ArrayList();

    public AngelSystemManger()
    {
        m_ColorList.Add(WHITECOLOR);
        m_ColorList.Add(REDCOLOR);
        m_ColorList.Add(BULECOLOR);
        m_ColorList.Add(CYANCOLOR);
        m_ColorList.Add(GREENCOLOR);
        m_ColorList.Add(GOLDCOLOR);
        m_ColorList.Add(ORANGECOLOR);
        m_ColorList.Add(PURPLECOLOR);
    }

    public int RecordCount
    {
        get
        {
            return CDataMgr.Angel.GetRecordCount();
        }
    }
	
	// 存放最后一次页面  默认的页面是天界
	public int GetLastPage ()
	{
		return mLastPage;		
	}
	
	public void SetLastPage (int page)
	{
		mLastPage = page;		
	}
    // 存放目前神力列表
	public ArrayList GetGodPowerList()
	{
		return m_PowerEquipList;
	}
	
	// 存放总的神力值
	public long GetToalGodPower()
	{
		return mToalGodPower;
	}
	
	
	// 神域是否开启标识位
	public bool IsOpenGodBag
	{
		get
		{
			return m_OpenGodBag;
		}
		set
		{
			m_OpenGodBag = value;
		}
	}

    public bool OpenByCultivateFairy
    {
        get
        {
            return mOpenByCultivateFairy;
        }
        set
        {
            mOpenByCultivateFairy = value;
        }
    }

    public int GetGroup(int page)
    {
        // Page 0 gives group 0. Page 1 gives the BagID of the fairy from FairyMgr.GetFairy, or -1
        // if there is none. Page 2 gives 1 only when GhostMar has an equipped item, otherwise -1.
        // Any other page gives -1. IsOpenGodBag is cleared on every call.
        int group = -1;
		m_OpenGodBag = false;
		// 每次都重置神域的开关
		if(page == 0)
		{
			group = 0;			
		}
		else if(page == 1)
		{
			CFairy tem_Fairy = Client.FairyMgr.GetFairy(); //获得上阵的地仙数据
			if(tem_Fairy != null)
			{
				group = tem_Fairy.BagID;
			}
		}
		else if(page == 2)
		{
			if(Client.GhostMar.GetEquipGhostItem() != null)
			{
				group = 1;
			}
		}
        return group;
    }

	public int GetGroup()
	{
		return GetGroup(mLastPage);
	}


    //获得颜色
    public Color GetColor(int id)
    {
        // Negative or too-large ids fall back to white instead of throwing.
        if (id < 0 || id >= m_ColorList.Count)
        {
            return WHITECOLOR;
        }
        return (Color)m_ColorList[id];
    }
	
	public void Init( List<int> npcFlags, List<int> Power)
    {
        // Table IDs start at 1 but list indices start at 0, so record i is stored at index i-1.
        // For example, GetAngel(0) returns the angel loaded with ID 1.
        for (int i = 1; i <= RecordCount; ++i)
        {
            Angel angel = new Angel();
            angel.Init(i);
            m_AngelList.Add(angel);
        }
		InitFlag(npcFlags,Power);
		
    }
	//初始化神力装备  S2C_UpdateDressInfo   	//equip 换最外层信息  inlay 镶嵌层信息
	public void InitPowerEqip(List<PBGodPowerEquip> equips)
	{
		int godPowerNum = 0;
		long toalGodPower = 0;
		
		
		// Cleared first so that each message fully replaces the previous groups.
		m_PowerEquipList.Clear();
		foreach(PBGodPowerEquip power in equips)
		{
			GodPowerEquip tem_Equip = new GodPowerEquip();
			tem_Equip.OpenSize = power.open_size;
			tem_Equip.Group = power.group;
			foreach(PBGodPowerAttribute tem_power in power.godPowerAttr)
			{
				CItem tem_Item = new CItem();
				tem_Item.Init(tem_power.powerId,0,0,string.Empty);
				// The maximum exp comes from the power table before the mutable state is
				// initialised with the server's exp and level.
				long maxExp = tem_Item.GodPowerData.GetExp();//神力的最大经验找神力表
				tem_Item.GodGold_Mutable.Init(tem_power.powerId,tem_power.exp,maxExp,tem_power.level,tem_power.group,tem_power.pos, true);
				tem_Item.GodPowerData.Update(tem_power.level);
				tem_Equip.m_ItemList.Add(tem_Item);
				godPowerNum = godPowerNum + 1;
				toalGodPower = toalGodPower + tem_Item.GodGold_Mutable.Exp;
				
			}			
			m_PowerEquipList.Add(tem_Equip);
		}
		
		//神力值 = 总经验 / 10
		mToalGodPower = toalGodPower/10;
		if(godPowerNum == 1 && mToalGodPower == 0)
		{
			mToalGodPower = 1;
		}
	}
	//S2C_UpdateDressGrid  add
	public void ChangeOpenSize(List<PBGodPowerEquipOpenSize> list)
	{
		// Each entry updates every group whose Group matches; entries for unknown groups are
		// ignored.
		foreach(PBGodPowerEquipOpenSize power in list)
		{
		
			foreach(GodPowerEquip getPower in m_PowerEquipList)
			{
				if(getPower.Group == power.group)
				{
					getPower.OpenSize = power.open_size;
				}	
			}
		}
	}

    public Angel GetAngel(int id)
    {
        // Valid ids run from 0 to RecordCount-1, and each one addresses the angel whose table ID
        // is one higher.
        if (id < 0 || id >= RecordCount)
        {
            return null;
        }
        return (Angel)m_AngelList[id];
    }
	
	
	
	//初始化神力信息
	public void InitFlag ( List<int> npcFlags, List<int> Powers)
    {
        // Flag i is applied to the angel at list index i, which is table ID i+1.
        for (int i = 0; i < npcFlags.Count; i++)
        {
            Angel Tem_Angel = (Angel)m_AngelList[i];
            if (Tem_Angel != null)
            {
                Tem_Angel.Active = npcFlags[i];
            }
        }
        //神力信息
        m_ItemList.Clear();
        // Each power ID becomes a stack-1 CItemData. The list is cleared first, so it mirrors the
        // most recent call.
        for (int i = 0; i < Powers.Count; i++)
        {
            CItemData data = new CItemData();
            data.Init(Powers[i], 1, 0, string.Empty);//物品的id    堆叠数  时间类物品的结束时间     篮子位置
            m_ItemList.Add(data);
        }
    }

    public CItemData GetItem(int iSeqID)
    {
        // Returns null for indices outside the current power list.
        if (iSeqID < 0 || iSeqID >= m_ItemList.Count)
        {
            return null;
        }
        return m_ItemList[iSeqID] as CItemData;
    }

    public int GodPowerRecord
    {
        get
        {
            return m_ItemList.Count;
        }
    }
    

}
