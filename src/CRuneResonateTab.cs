/*
 * Looks up the ID, Name and Effect column indices of CDataMgr.RuneResonate on first use of the
 * class; a null table leaves all three at 0.
 */
using UnityEngine;

public class CRuneResonateTab
{
	public static readonly int ID;
	public static readonly int Name;
	public static readonly int Effect;
	
	static CRuneResonateTab()
	{
		WDBData tabData = CDataMgr.RuneResonate;
		if (tabData == null)
			return;

		tabData.GetFieldByName("ID", out ID);
		tabData.GetFieldByName("Name", out Name);
		tabData.GetFieldByName("Effect", out Effect);
	}
}
