/*
 * Resolves the Id and Cost column indices of CDataMgr.PvsBuyTime, then finds a cost by row Id.
 */
using UnityEngine;

public class WDB_PvsBuyTime {
	public static readonly int Id;
	public static readonly int Cost;
	
	static WDB_PvsBuyTime() {
		WDBData tabData = CDataMgr.PvsBuyTime;
		if (tabData == null)
			return;
		tabData.GetFieldByName("Id", out Id);
		tabData.GetFieldByName("Cost", out Cost);
	}
	
	/// <summary>
	/// Scans rows in order and returns the Cost of the first non-null row whose Id equals num;
	/// later duplicates are ignored and no match gives 180.
	/// </summary>
	public static int GetPvsIntegralCost(int num)
	{
		int cost = 180;
		for(int i = 0; i < CDataMgr.PvsBuyTime.GetRecordCount();i++)
		{
			WDBSheetLine data = CDataMgr.PvsBuyTime.GetDataByNumber(i);
			if(data!=null&&data.GetData<int>(Id) == num)
			{
				cost = data.GetData<int>(Cost);
				break;
			}
		}
		return cost;
	}
}
