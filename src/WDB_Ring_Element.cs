/*
 * Resolves eight column indices of the CDataMgr.Ring_Element table on first use of the class, each
 * from the header spelled as its field, with only the first effect column and its first parameter.
 * A null table leaves all of them at 0.
 */
using UnityEngine;

public class WDB_Ring_Element {
	
	public static readonly int ID;
	public static readonly int Name;
	public static readonly int Icon;
	public static readonly int Use;
    public static readonly int Xcost;
	public static readonly int Exp;
	public static readonly int Effect_1;
	public static readonly int Eff_1_1;
	
	static WDB_Ring_Element() {
		WDBData tabData = CDataMgr.Ring_Element;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out ID);
		tabData.GetFieldByName("Name", out Name);
		tabData.GetFieldByName("Icon", out Icon);
		tabData.GetFieldByName("Use", out Use);
        tabData.GetFieldByName("Xcost", out Xcost);
		tabData.GetFieldByName("Exp", out Exp);
		tabData.GetFieldByName("Effect_1", out Effect_1);
		tabData.GetFieldByName("Eff_1_1", out Eff_1_1);
	}
}
