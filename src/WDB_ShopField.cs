/*
 * Resolves column indices of the CDataMgr.Shop table on first use of the class, then offers a
 * lookup of an icon name by cost type.
 */
using UnityEngine;

public class WDB_ShopField {
	public static readonly int ID;
	public static readonly int Name;
	public static readonly int ShopType;
	public static readonly int VipLv;
	public static readonly int RoleLv;
	public static readonly int CostType;
	public static readonly int ItemID;
	public static readonly int Expend;
	public static readonly int Icon;
	
	static WDB_ShopField() {
		WDBData tabData = CDataMgr.Shop;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out ID);
		tabData.GetFieldByName("Name", out Name);
		// ShopType and VipLv read the lower-camel headers "shopType" and "vipLv".
		tabData.GetFieldByName("shopType", out ShopType);
		tabData.GetFieldByName("vipLv", out VipLv);
		tabData.GetFieldByName("RoleLv", out RoleLv);
		tabData.GetFieldByName("CostType", out CostType);
		tabData.GetFieldByName("ItemID", out ItemID);
		tabData.GetFieldByName("Expend", out Expend);
		tabData.GetFieldByName("Icon", out Icon);
	}
	
	/// <summary>
	/// Scans rows in order and returns the Icon text of the first non-null row whose CostType
	/// equals costType; with no match it returns a single space.
	/// </summary>
	public static string GetIconNameByCostType(int costType)
	{
		for(int i=0;i<CDataMgr.Shop.GetRecordCount();i++)
		{
			WDBSheetLine data = CDataMgr.Shop.GetDataByNumber(i);
			if(data!=null&&data.GetData<int>(CostType) == costType)
			{
				return data.GetData<string>(Icon);
			}
		}
		return " ";
	}
}
