/*
 * Resolves ten column indices of the CDataMgr.PvsModel table on first use of the class, each from
 * the header spelled like its field, including "occupition" as written. A null table makes the
 * constructor return before any lookup, so all indices stay 0.
 */
using UnityEngine;

public class WDB_PvsModel {
	public static readonly int ID;
	public static readonly int scalex;
	public static readonly int scaley;
	public static readonly int occupition;
	public static readonly int weapon;
	public static readonly int body;
	public static readonly int point;
	public static readonly int title;
	public static readonly int part;
	public static readonly int rank;

	static WDB_PvsModel() {
		WDBData tabData = CDataMgr.PvsModel;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out ID);
		tabData.GetFieldByName("scalex", out scalex);
		tabData.GetFieldByName("scaley", out scaley);
		tabData.GetFieldByName("occupition", out occupition);
		
		tabData.GetFieldByName("weapon", out weapon);
		tabData.GetFieldByName("body", out body);
		tabData.GetFieldByName("point", out point);		
		
		tabData.GetFieldByName("title", out title);
		tabData.GetFieldByName("part", out part);
		tabData.GetFieldByName("rank", out rank);		
	}
}
