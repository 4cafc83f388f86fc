/*
 * Looks up the ItemID, Name and Anima column indices of CDataMgr.Ring_Gem on first use of the
 * class; a null table leaves them at 0.
 */
using UnityEngine;

public class WDB_Ring_Gem {
	
	public static readonly int ItemID;
	public static readonly int Name;
	public static readonly int Anima;
	
	static WDB_Ring_Gem() {
		WDBData tabData = CDataMgr.Ring_Gem;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ItemID", out ItemID);
		tabData.GetFieldByName("Name", out Name);
		tabData.GetFieldByName("Anima", out Anima);
	}
}
