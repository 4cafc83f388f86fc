/*
 * Resolves the column indices of the CDataMgr.MBuffers table once, on first use of the class, so
 * rows can be read by index through these fields. A null table at that moment makes the
 * constructor return before any lookup, leaving all fifteen indices at 0.
 */
using UnityEngine;

public class WDB_MBuffer {
	public static readonly int Id;
	public static readonly int Name;
	public static readonly int Level;
	public static readonly int Affect;
	public static readonly int Use_Area;
	public static readonly int nTime;
	public static readonly int BeginTime;
	public static readonly int Use_Number;
	public static readonly int Reduce;
	public static readonly int Interval;
	public static readonly int PubEffect_Id;
	public static readonly int Param_1;
	public static readonly int Param_2;
	public static readonly int Param_3;
	public static readonly int Param_4;

	static WDB_MBuffer() {
		WDBData tabData = CDataMgr.MBuffers;
		if (tabData == null)
			return;
		tabData.GetFieldByName("Id", out Id);
		tabData.GetFieldByName("Name", out Name);
		tabData.GetFieldByName("Level", out Level);
		tabData.GetFieldByName("Affect", out Affect);
		tabData.GetFieldByName("Use_Area", out Use_Area);
		// Named nTime but bound to the header "Time"; the header string, not the field name, picks
		// the column.
		tabData.GetFieldByName("Time", out nTime);
		tabData.GetFieldByName("BeginTime", out BeginTime);
		tabData.GetFieldByName("Use_Number", out Use_Number);
		tabData.GetFieldByName("Reduce", out Reduce);
		tabData.GetFieldByName("Interval", out Interval);
		tabData.GetFieldByName("PubEffect_Id", out PubEffect_Id);
		tabData.GetFieldByName("Param_1", out Param_1);
		tabData.GetFieldByName("Param_2", out Param_2);
		tabData.GetFieldByName("Param_3", out Param_3);
		tabData.GetFieldByName("Param_4", out Param_4);
	}
}
