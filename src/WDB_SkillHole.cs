/*
 * Looks up the ID, Hole and PetPass column indices of CDataMgr.SkillHole on first use of the
 * class; a null table leaves them at 0.
 */
using UnityEngine;

public class WDB_SkillHole : MonoBehaviour {
	
	public static readonly int id;
	public static readonly int hole;
	public static readonly int petPass;

	static WDB_SkillHole() {
		WDBData tabData = CDataMgr.SkillHole;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out id);
		tabData.GetFieldByName("Hole", out hole);
		tabData.GetFieldByName("PetPass", out petPass);
	}

	
}
