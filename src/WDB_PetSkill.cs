/*
 * Resolves six column indices of CDataMgr.PetSkill on first use of any static member; a null table
 * leaves them at 0.
 */
using System;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, but every member here is static, so the lookups need no component
/// instance.
/// </summary>
public class WDB_PetSkill : MonoBehaviour {
	
	
	public static readonly int id;
	public static readonly int Name;
	public static readonly int type;
	public static readonly int skillQua;
	public static readonly int buffID;
	public static readonly int param_1;

	
	static WDB_PetSkill() {
		WDBData tabData = CDataMgr.PetSkill;
		if (tabData == null)
			return;
		// Lower-case fields id and type read the headers "ID" and "Type".
		tabData.GetFieldByName("ID", out id);
		tabData.GetFieldByName("Name", out Name);
		tabData.GetFieldByName("Type", out type);
		tabData.GetFieldByName("SkillQua", out skillQua);
		tabData.GetFieldByName("BuffID", out buffID);
		tabData.GetFieldByName("Param_1", out param_1);
	}

	
}
