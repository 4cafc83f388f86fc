/*
 * Looks up the ID, Percent and Word column indices of CDataMgr.SkillProbability on first use of
 * the class; if the table is null, all three stay 0.
 */
using UnityEngine;

public class WDB_SkillProbability : MonoBehaviour {
	
	
	public static readonly int id;
	public static readonly int percent;
	public static readonly int word;

	static WDB_SkillProbability() {
		
		WDBData tabData = CDataMgr.SkillProbability;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out id);
		tabData.GetFieldByName("Percent", out percent);
		tabData.GetFieldByName("Word", out word);
	}

	
}
