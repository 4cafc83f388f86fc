/*
 * Resolves the column indices of the CDataMgr.RuneEffect table on first use of the class,
 * including nine numbered parameter groups; a null table leaves every index at 0.
 */
using UnityEngine;

public class CRuneEffectTableField
{
	public static readonly int ID;
	public static readonly int Effect;
	public static readonly int Name;
	public static readonly int Quality;

	public static readonly int MAX_PARAM_COUNT = 9;
	/// <summary>
	/// MAX_PARAM_COUNT is declared above this line because static initializers run in text order;
	/// placed below, the array would be sized with 0 rows.
	/// </summary>
	public static readonly int[,] PercentParam = new int[MAX_PARAM_COUNT, 4];
	
	static CRuneEffectTableField()
	{
		WDBData tabData = CDataMgr.RuneEffect;
		if (tabData == null)
			return;

		tabData.GetFieldByName("ID", out ID);
		tabData.GetFieldByName("Effect", out Effect);
		tabData.GetFieldByName("Name", out Name);
		tabData.GetFieldByName("Quality", out Quality);
		
		// i runs 0 to 8, so for i = 3 the lookups are Rise_Min3, Rise_Max3, Colour3 and Percent3,
		// stored in PercentParam[3, 0] to PercentParam[3, 3].
		for(int i = 0; i < MAX_PARAM_COUNT; ++i)
		{
			tabData.GetFieldByName(string.Format("Rise_Min{0:d}",i), out PercentParam[i, 0]);
			tabData.GetFieldByName(string.Format("Rise_Max{0:d}",i), out PercentParam[i, 1]);
			tabData.GetFieldByName(string.Format("Colour{0:d}",i), out PercentParam[i, 2]);
			tabData.GetFieldByName(string.Format("Percent{0:d}",i), out PercentParam[i, 3]);
		}
	}
}
