/*
 * Maps header names of the CDataMgr.Star table to column indices, kept in static read-only fields
 * for indexed cell reads elsewhere. The lookup runs once, on first use of the class. If the table
 * has not been loaded by then, every index stays 0 and is never filled in later, since a static
 * constructor does not run twice.
 */
using System;
using UnityEngine;


public class CStarTableField  {
	public static readonly int Number;
	public static readonly int UnLock;
	public static readonly int Type;
	public static readonly int Location;
	public static readonly int ParentNum;
	public static readonly int Size;
	public static readonly int Enable;
	public static readonly int XSitZ;
	public static readonly int YSitZ;
	public static readonly int Bit_1;
	public static readonly int Bit_1_1;
	public static readonly int StarLevel;
	public static readonly int StarCord;
	public static readonly int Pro1;
	public static readonly int Pro2;
	public static readonly int Pro3;
	public static readonly int Level_1;
	public static readonly int Level_1_1;
	public static readonly int Level_2;
	public static readonly int Level_2_1;

	static CStarTableField() 
	{
		WDBData tabData = CDataMgr.Star;
		if (tabData == null)
		{
			return;
		}
		// Some headers differ from the field names in case or spelling: UnLock reads "Unlock",
		// Enable reads "Enabled", XSitZ and YSitZ read "Xsitz" and "Ysitz". StarCord is looked up
		// last, after Level_2_1, not in declaration order.
		tabData.GetFieldByName("Number", out Number);
		tabData.GetFieldByName("Unlock", out UnLock);
		tabData.GetFieldByName("Type", out Type);
		tabData.GetFieldByName("Location", out Location);
		tabData.GetFieldByName("ParentNum", out ParentNum);
		tabData.GetFieldByName("Size", out Size);
		tabData.GetFieldByName("Enabled", out Enable);
		tabData.GetFieldByName("Xsitz", out XSitZ);
		tabData.GetFieldByName("Ysitz", out YSitZ);
		tabData.GetFieldByName("Bit_1", out Bit_1);
		tabData.GetFieldByName("Bit_1_1", out Bit_1_1);
		tabData.GetFieldByName("StarLevel", out StarLevel);
		tabData.GetFieldByName("Pro1", out Pro1);
		tabData.GetFieldByName("Pro2", out Pro2);
		tabData.GetFieldByName("Pro3", out Pro3);
		tabData.GetFieldByName("Level_1", out Level_1);
		tabData.GetFieldByName("Level_1_1", out Level_1_1);
		tabData.GetFieldByName("Level_2", out Level_2);
		tabData.GetFieldByName("Level_2_1", out Level_2_1);
		tabData.GetFieldByName("StarCord", out StarCord);
	}
}
