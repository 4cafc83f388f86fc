/*
 * Looks up the Level, Exp and Number column indices of CDataMgr.Pet_level on first use of the
 * class; a null table leaves them at 0.
 */
using UnityEngine;

public class WDB_Pet_level : MonoBehaviour {
	
	public static readonly int level;
	public static readonly int exp;
	public static readonly int number;

	
	static WDB_Pet_level() {
		WDBData tabData = CDataMgr.Pet_level;
		if (tabData == null)
			return;
		tabData.GetFieldByName("Level", out level);
		tabData.GetFieldByName("Exp", out exp);
		tabData.GetFieldByName("Number", out number);
	}

	
}
