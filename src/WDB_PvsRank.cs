/*
 * Looks up the column indices of CDataMgr.PvsRank by their mostly lower-case header names, once,
 * when the class is first used. If that table is null at the time, the constructor returns early
 * and all eight indices remain 0.
 */
using UnityEngine;

public class WDB_PvsRank {
	public static readonly int ID;
	public static readonly int kind;
	public static readonly int direction;
	public static readonly int point;
	public static readonly int scale;
	public static readonly int relate;
	public static readonly int opentime;
	public static readonly int match;

	static WDB_PvsRank() {
		WDBData tabData = CDataMgr.PvsRank;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out ID);
		tabData.GetFieldByName("kind", out kind);
		tabData.GetFieldByName("direction", out direction);
		tabData.GetFieldByName("point", out point);
		tabData.GetFieldByName("scale", out scale);
		tabData.GetFieldByName("relate", out relate);
		tabData.GetFieldByName("opentime", out opentime);
		tabData.GetFieldByName("match", out match);
	}
}
