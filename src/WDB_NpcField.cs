/*
 * Looks up the column indices of CDataMgr.NPC by header name when the class is first used and
 * keeps them in static read-only fields. If the table is null then, none of the lookups runs and
 * all fifteen indices keep 0.
 */
using System;
using UnityEngine;

public class WDB_NpcField {
	public static readonly int Id;
	public static readonly int Name;
	public static readonly int Unlock;
	public static readonly int Type;
	public static readonly int Dialog;
	public static readonly int LockCtrl;
	public static readonly int Image_1;
	public static readonly int Image_2;
	public static readonly int Image_3;
	public static readonly int MapID;
	public static readonly int Pos_X;
	public static readonly int Pos_Y;
	public static readonly int Aim_1;
	public static readonly int Aim_2;
	public static readonly int Scale;

	static WDB_NpcField() {
		WDBData tabData = CDataMgr.NPC;
		if (tabData == null)
			return;
		// Id reads the upper-case header "ID", unlike WDB_MBuffer, whose Id reads "Id".
		tabData.GetFieldByName("ID", out Id);
		tabData.GetFieldByName("Name", out Name);
		tabData.GetFieldByName("Unlock", out Unlock);
		tabData.GetFieldByName("Type", out Type);
		tabData.GetFieldByName("Dialog", out Dialog);
		tabData.GetFieldByName("Image_1", out Image_1);
		tabData.GetFieldByName("LockCtrl", out LockCtrl);
		tabData.GetFieldByName("Image_2", out Image_2);
		tabData.GetFieldByName("Image_3", out Image_3);
		tabData.GetFieldByName("MapID", out MapID);
		tabData.GetFieldByName("Pos_X", out Pos_X);
		tabData.GetFieldByName("Pos_Y", out Pos_Y);
		tabData.GetFieldByName("Aim_1", out Aim_1);
		tabData.GetFieldByName("Aim_2", out Aim_2);
		tabData.GetFieldByName("Scale", out Scale);
	}
}
