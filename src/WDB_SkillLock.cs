/*
 * Resolves the ID and Lock column indices of CDataMgr.SkillLock; lockNum reads the header "Lock".
 */
using UnityEngine;

public class WDB_SkillLock : MonoBehaviour {
	
	public static readonly int id;
	public static readonly int lockNum;
	
	static WDB_SkillLock() {
		WDBData tabData = CDataMgr.SkillLock;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out id);
		tabData.GetFieldByName("Lock", out lockNum);

	}
	
	
}
