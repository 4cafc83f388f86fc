/*
 * Looks up the ID, Quality and Name column indices of CDataMgr.Pet_quality on first use of the
 * class; if that table is null, all three stay 0.
 */
using UnityEngine;

public class WDB_Pet_quality : MonoBehaviour {
	
	public static readonly int id;
	public static readonly int quality;
	public static readonly int Name;

	static WDB_Pet_quality() {
		WDBData tabData = CDataMgr.Pet_quality;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out id);
		tabData.GetFieldByName("Quality", out quality);
		tabData.GetFieldByName("Name", out Name);
	}

	
}
