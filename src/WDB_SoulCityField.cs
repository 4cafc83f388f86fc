/*
 * Resolves the column indices of the CDataMgr.SoulCity table on first use of the class, including
 * a fixed-size array for the numbered soul position columns. If the table is null at that moment,
 * every index and every element of Souls stays 0.
 */
using UnityEngine;

public class WDB_SoulCityField {
	
	/// <summary>
	/// Declared above Souls so its value of 4 is set before the array is sized; static initializers
	/// run in text order.
	/// </summary>
	public static readonly int MAXSOUL = 4;
	public static readonly int CityID;
	public static readonly int CityName;
	public static readonly int BackGround;
	public static readonly int EnterPos;
	public static readonly int NpcPos;
	public static readonly int NpcAnim1;
	public static readonly int NpcAnim2;
	public static readonly int NpcScale;
	public static readonly int SoulBattlePos;
	public static readonly int SoulBattleRadiusX;
	public static readonly int SoulBattleRadiusY;
	public static readonly int SceneID;
	public static readonly int[] Souls = new int[MAXSOUL];
	public static readonly int RefreshPos;

	static WDB_SoulCityField() {
		WDBData tabData = CDataMgr.SoulCity;
		if (tabData == null)
			return;
		tabData.GetFieldByName("CityID", out CityID);
		tabData.GetFieldByName("CityName", out CityName);
		tabData.GetFieldByName("BackGround", out BackGround);
		tabData.GetFieldByName("EnterPos", out EnterPos);
		tabData.GetFieldByName("NpcPos", out NpcPos);
		tabData.GetFieldByName("NpcAnim1", out NpcAnim1);
		tabData.GetFieldByName("NpcAnim2", out NpcAnim2);
		tabData.GetFieldByName("NpcScale", out NpcScale);
		tabData.GetFieldByName("SoulBattlePos", out SoulBattlePos);
		tabData.GetFieldByName("SoulBattleRadiusX", out SoulBattleRadiusX);
		tabData.GetFieldByName("SoulBattleRadiusY", out SoulBattleRadiusY);
		tabData.GetFieldByName("SceneID", out SceneID);
		tabData.GetFieldByName("RefreshPos", out RefreshPos);
		
		// Slot i takes the header with suffix i + 1, so Souls[0] reads SoulPos1 and Souls[3] reads
		// SoulPos4.
		for (int i = 0; i < MAXSOUL; ++i)
		{
			tabData.GetFieldByName(string.Format("SoulPos{0:d}", i + 1), out Souls[i]);
		}
	}

	
}
