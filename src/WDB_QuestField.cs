/*
 * Resolves the column indices of the CDataMgr.Quest table on first use of the class; a null table
 * leaves all ten at 0.
 */
using UnityEngine;

public class WDB_QuestField {
	public static readonly int Id;
	public static readonly int Name;
    public static readonly int Type;
	public static readonly int UnLockQuest;
	public static readonly int AcceptNpc;
	public static readonly int FinishNpc;
	public static readonly int Dialog;
	public static readonly int Desc;
	public static readonly int Direct;
	public static readonly int Target;

	static WDB_QuestField() {
		WDBData tabData = CDataMgr.Quest;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out Id);
		tabData.GetFieldByName("Name", out Name);
        tabData.GetFieldByName("Type", out Type);
		tabData.GetFieldByName("UnLockQuest", out UnLockQuest);
		// Three fields carry names other than their headers: AcceptNpc reads "Start", FinishNpc
		// reads "End" and Desc reads "Simple".
		tabData.GetFieldByName("Start", out AcceptNpc);
		tabData.GetFieldByName("End", out FinishNpc);
		tabData.GetFieldByName("Dialog", out Dialog);
		tabData.GetFieldByName("Simple", out Desc);
		tabData.GetFieldByName("Direct", out Direct);
		tabData.GetFieldByName("Target", out Target);
	}
}
