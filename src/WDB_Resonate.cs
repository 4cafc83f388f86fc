/*
 * Resolves the column indices of CDataMgr.Ring_Resonate on first use of the class; a null table
 * leaves them all at 0.
 */
using UnityEngine;

public class WDB_Resonate {
	
	public static readonly int ID;
	public static readonly int Name;
	public static readonly int Level;
	public static readonly int MAX_PARAM_COUNT = 4;
	public static readonly int[] Effect= new int[4];
	public static readonly int[] Eff= new int[4];
	
	static WDB_Resonate() {
		WDBData tabData = CDataMgr.Ring_Resonate;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out ID);
		tabData.GetFieldByName("Name", out Name);
		tabData.GetFieldByName("Level", out Level);
		
		// i runs 1 to 4 and writes slot i - 1: for i = 2, Effect_2 goes to Effect[1] and Eff_2_1
		// to Eff[1]. MAX_PARAM_COUNT must not exceed the array length of 4.
		for (int i = 1; i <= MAX_PARAM_COUNT; ++i)
		{
			tabData.GetFieldByName(string.Format("Effect_{0:d}", i), out Effect[i - 1]);
			tabData.GetFieldByName(string.Format("Eff_{0:d}_1", i), out Eff[i - 1]);
		}
	}
}
