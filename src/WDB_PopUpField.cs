/*
 * Looks up the column indices of the CDataMgr.PopUp table by header name when the class is first
 * used, storing them for indexed reads of pop-up rows. If the table is null at that moment, all
 * eight indices stay 0 for the rest of the run, since the static constructor does not run again.
 */
using UnityEngine;

public class WDB_PopUpField {
	public static readonly int Id;
	public static readonly int PopUpType;
	public static readonly int PopUpParam;
	public static readonly int WindowName;
	public static readonly int Text;
	public static readonly int OffsetX;
	public static readonly int OffsetY;
	public static readonly int NextPopUp;
	
	static WDB_PopUpField() {
		WDBData tabData = CDataMgr.PopUp;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out Id);
		tabData.GetFieldByName("PopUpType", out PopUpType);
		tabData.GetFieldByName("PopUpParam", out PopUpParam);
		tabData.GetFieldByName("WindowName", out WindowName);
		tabData.GetFieldByName("Text", out Text);
		tabData.GetFieldByName("OffsetX", out OffsetX);
		tabData.GetFieldByName("OffsetY", out OffsetY);
		tabData.GetFieldByName("NextPopUp", out NextPopUp);
	}
}
