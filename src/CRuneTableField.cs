/*
 * Looks up the ID, Name and SuitID column indices of CDataMgr.Rune on first use of the class; a
 * null table leaves them at 0.
 */
using UnityEngine;

public class CRuneTableField
{
	public static readonly int ID;
	public static readonly int Name;
	public static readonly int SuitID;
	
	static CRuneTableField()
	{
		WDBData tabData = CDataMgr.Rune;
		if (tabData == null)
			return;

		tabData.GetFieldByName("ID", out ID);
		tabData.GetFieldByName("Name", out Name);
		tabData.GetFieldByName("SuitID", out SuitID);
	}
}
