/*
 * Looks up the ID, Name, Icon and Color column indices of CDataMgr.Ring when the class is first
 * used; if the table is null, all four stay 0.
 */
using UnityEngine;

public class WDB_Ring {
	
	public static readonly int ID;
	public static readonly int Name;
	public static readonly int Icon;
	public static readonly int Color;
	
	static WDB_Ring() {
		WDBData tabData = CDataMgr.Ring;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out ID);
		tabData.GetFieldByName("Name", out Name);
		tabData.GetFieldByName("Icon", out Icon);
		tabData.GetFieldByName("Color", out Color);
	}
}
