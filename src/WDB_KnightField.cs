/*
 * Caches field numbers for the title table in CDataMgr.Knight and maps a prestige score to a title
 * name or ID by scanning the rows in order, treating each row's Prestige as the score needed for
 * that row's title.
 */
using UnityEngine;

public class WDB_KnightField
{
	public static readonly int Id;
	public static readonly int Knight;
	public static readonly int Prestige;

	static WDB_KnightField()
	{
		WDBData Data = CDataMgr.Knight;
		if ( null != Data )
		{
			Data.GetFieldByName("ID", out Id);
			Data.GetFieldByName("Knight", out Knight);
			Data.GetFieldByName("Prestige", out Prestige);
		}
	}

	//根据积分,取得称号
	public static string GetKnight( int prestige )
	{
		// Returns the row just before the first row whose Prestige exceeds the score, the first
		// row if even that one exceeds it, and otherwise the last row. With thresholds 0, 100 and
		// 300, scores 150 and 100 give row 1 and 500 gives row 2.
		for ( int i = 0; i < CDataMgr.Knight.GetRecordCount(); ++i )
		{
			int iPrestige = (int)CDataMgr.Knight.GetDataByNumber(i, WDB_KnightField.Prestige);
			if ( prestige < iPrestige )
			{
				if ( 0 == i )
				{
					return (string)CDataMgr.Knight.GetDataByNumber(i, WDB_KnightField.Knight);
				}
				else
				{
					return (string)CDataMgr.Knight.GetDataByNumber(i-1, WDB_KnightField.Knight);
				}
			}
		}

		return (string)CDataMgr.Knight.GetDataByNumber( CDataMgr.Knight.GetRecordCount() - 1,
													WDB_KnightField.Knight);
	}

	/// <summary>
	/// 根据积分取得称号ID
	/// </summary>
	public static int GetKnightID(int prestige)
	{
		// Same scan as GetKnight but returns the Id column, so for any score both methods pick the
		// same row.
		for (int i = 0; i < CDataMgr.Knight.GetRecordCount(); ++i)
		{
			int iPrestige = (int)CDataMgr.Knight.GetDataByNumber(i, WDB_KnightField.Prestige);
			if (prestige < iPrestige)
			{
				if (0 == i)
				{
					return (int)CDataMgr.Knight.GetDataByNumber(i, WDB_KnightField.Id);
				}
				else
				{
					return (int)CDataMgr.Knight.GetDataByNumber(i - 1, WDB_KnightField.Id);
				}
			}
		}

		return (int)CDataMgr.Knight.GetDataByNumber(CDataMgr.Knight.GetRecordCount() - 1, WDB_KnightField.Id);
	}
}
