/*
 * Resolves seven column indices of the CDataMgr.Runecord table, each from the header spelled as
 * its field, when the class is first used. If the table is null at that moment, the constructor
 * returns early and all of them stay 0 for the rest of the run.
 */
using UnityEngine;

public class CRunecordTableField
{
	public static readonly int ID;
	public static readonly int RuneCord1;
	public static readonly int Quality;
	public static readonly int LockNum;
	public static readonly int Rune;
	public static readonly int Diamond;
	public static readonly int Money;

	static CRunecordTableField()
	{
		WDBData tabData = CDataMgr.Runecord;
		if (tabData == null)
			return;
		
		tabData.GetFieldByName("ID", out ID);
		tabData.GetFieldByName("RuneCord1", out RuneCord1);
		tabData.GetFieldByName("Quality", out Quality);
		tabData.GetFieldByName("LockNum", out LockNum);
		tabData.GetFieldByName("Rune", out Rune);
		tabData.GetFieldByName("Diamond", out Diamond);
		tabData.GetFieldByName("Money", out Money);
	}
}
