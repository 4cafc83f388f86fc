/*
 * Looks up the ID, SkillPercent and Wish column indices of CDataMgr.SkillPercent on first use of
 * the class; a null table leaves all three at 0.
 */
using UnityEngine;

public class WDB_SkillPercent : MonoBehaviour {
	
	public static readonly int id;
	public static readonly int skillPercent;
	public static readonly int wish;

	static WDB_SkillPercent() {
		WDBData tabData = CDataMgr.SkillPercent;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out id);
		tabData.GetFieldByName("SkillPercent", out skillPercent);
		tabData.GetFieldByName("Wish", out wish);
	}

	
}
