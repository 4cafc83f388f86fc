/*
 * Maps the headers of the CDataMgr.Skills table to column indices, kept in static read-only fields
 * for indexed reads of skill rows elsewhere. The lookup runs once, when the class is first used.
 * If the table has not been loaded by then, the constructor returns early and all fifteen indices
 * stay 0 for the rest of the run.
 */
using UnityEngine;

public class WDB_SkillTableField {
	public static readonly int Id;
	public static readonly int Skill_Name;
    public static readonly int Desc;
	public static readonly int UnLock;
	public static readonly int Quest;
	public static readonly int UseProfession;
	public static readonly int Level_V;
	public static readonly int Skill_V;
    public static readonly int Skill_Type;
	public static readonly int Honor;
	public static readonly int Money;
	public static readonly int Wait_Time;
	public static readonly int Contact;
	public static readonly int Icon;
    public static readonly int Skill_Quality;

	static WDB_SkillTableField() {
		WDBData tabData = CDataMgr.Skills;
		if (tabData == null)
			return;
		// Each field reads the header spelled exactly as its name, including the mixed-case "Id".
		tabData.GetFieldByName("Id", out Id);
		tabData.GetFieldByName("Skill_Name", out Skill_Name);
        tabData.GetFieldByName("Desc", out Desc);
		tabData.GetFieldByName("UnLock", out UnLock);
		tabData.GetFieldByName("Quest", out Quest);
		tabData.GetFieldByName("UseProfession", out UseProfession);
		tabData.GetFieldByName("Level_V", out Level_V);
		tabData.GetFieldByName("Skill_V", out Skill_V);
        tabData.GetFieldByName("Skill_Type", out Skill_Type);
		tabData.GetFieldByName("Honor", out Honor);
		tabData.GetFieldByName("Money", out Money);
		tabData.GetFieldByName("Wait_Time", out Wait_Time);
		tabData.GetFieldByName("Contact", out Contact);
		tabData.GetFieldByName("Icon", out Icon);
        tabData.GetFieldByName("Skill_Quality", out Skill_Quality);
	}
}
