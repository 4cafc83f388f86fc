/*
 * Resolves the column indices of the CDataMgr.Pet_pet table by header name in a static constructor
 * that runs once, on first use of the class. Besides the identity columns, the table has four
 * numbered groups of Qua, Low and High columns, each bound to its own field rather than an array,
 * so group 2 uses qua2, low2 and high2. If the table is null at that moment, all twenty-one
 * indices stay 0.
 */
using UnityEngine;

public class WDB_Pet_pet {
	public static readonly int id;
	public static readonly int petName;
	public static readonly int pet;
	public static readonly int petQua;
	public static readonly int levelMax;
	public static readonly int modelID;
	public static readonly int qua1;
	public static readonly int low1;
	public static readonly int high1;
	public static readonly int qua2;
	public static readonly int low2;
	public static readonly int high2;
	public static readonly int qua3;
	public static readonly int low3;
	public static readonly int high3;
	public static readonly int qua4;
	public static readonly int low4;
	public static readonly int high4;
	public static readonly int lowNum;
	public static readonly int highNum;
	public static readonly int sold;
	
	static WDB_Pet_pet() {
		WDBData tabData = CDataMgr.Pet_pet;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out id);
		tabData.GetFieldByName("PetName", out petName);
		tabData.GetFieldByName("Pet", out pet);
		tabData.GetFieldByName("PetQua", out petQua);
		tabData.GetFieldByName("LevelMax", out levelMax);
		tabData.GetFieldByName("ModelID", out modelID);
		tabData.GetFieldByName("Qua1", out qua1);
		tabData.GetFieldByName("Low1", out low1);
		tabData.GetFieldByName("High1", out high1);
		tabData.GetFieldByName("Qua2", out qua2);
		tabData.GetFieldByName("Low2", out low2);
		tabData.GetFieldByName("High2", out high2);
		tabData.GetFieldByName("Qua3", out qua3);
		tabData.GetFieldByName("Low3", out low3);
		tabData.GetFieldByName("High3", out high3);
		tabData.GetFieldByName("Qua4", out qua4);
		tabData.GetFieldByName("Low4", out low4);
		tabData.GetFieldByName("High4", out high4);
		tabData.GetFieldByName("LowNum", out lowNum);
		tabData.GetFieldByName("HighNum", out highNum);
		// The field sold is bound to the header "Number", not to a header named after the field.
		tabData.GetFieldByName("Number", out sold);
	}
}
