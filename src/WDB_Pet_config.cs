/*
 * Resolves the seven column indices of the CDataMgr.Pet_config table once, on first use of the
 * class; each field reads its name with a capital first letter, such as levelExp from "LevelExp",
 * and id reads "ID". A null table leaves all of them at 0.
 */
using UnityEngine;

public class WDB_Pet_config{
	public static readonly int id;
	public static readonly int levelItem;
	public static readonly int levelExp;
	public static readonly int lowQuality;
	public static readonly int highQuality;
	public static readonly int buy;
	public static readonly int addWish;

	static WDB_Pet_config(){
		WDBData tabData = CDataMgr.Pet_config;
		if(tabData == null)
			return;
		tabData.GetFieldByName("ID",out id);
		tabData.GetFieldByName("LevelItem", out levelItem);
		tabData.GetFieldByName("LevelExp", out levelExp);
		tabData.GetFieldByName("LowQuality", out lowQuality);
		tabData.GetFieldByName("HighQuality", out highQuality);
		tabData.GetFieldByName("Buy", out buy);
		tabData.GetFieldByName("AddWish", out addWish);
	}
}
