/*
 * Resolves the column indices of the CDataMgr.Numen table by header name and keeps them in static
 * read-only fields, so other code can read row cells by index. The static constructor runs once,
 * on first touch of any static member of the class. If the table is still null at that moment, it
 * returns early and every looked-up index stays 0, with no second attempt for the rest of the run.
 */
using UnityEngine;

 public class CNumenTableField
{
	public static readonly int FairyID;
	public static readonly int FairyName;
	public static readonly int FairyStirps;
	public static readonly int FairyAnimation;
	public static readonly int FairyImage;
	public static readonly int FairyGroup;
	public static readonly int FairyNext;
	public static readonly int FairyDescription;
	public static readonly int FairyNeedFoodForNextLV;
	public static readonly int FairyLevel;
	public static readonly int FairyQuality;
	public static readonly int FairyPullulate_Min;
	public static readonly int FairyPullulate_Max;
	public static readonly int FairyRise_Min;
	public static readonly int FairyRise_Max;
	/// <summary>
	/// A fixed constant, not read from the table, so it keeps 12 even when the table is null.
	/// </summary>
	public static readonly int MAX_MATERIALSTARTLINE = 12;
    public static readonly int LevelUpProbability;
	public static readonly int LostExpForAdvanceFailed;
    public static readonly int Tribe;

    static CNumenTableField()
	{
		WDBData tabData = CDataMgr.Numen;
		if (tabData == null)
			return;
		// Several fields bind to headers unlike their own names: FairyAnimation reads "Prefab",
		// FairyNeedFoodForNextLV reads "experience", LevelUpProbability reads "probability" and
		// LostExpForAdvanceFailed reads "lost_experience". Renaming a field must leave these
		// strings alone.
		tabData.GetFieldByName("ID", out FairyID);
		tabData.GetFieldByName("Name", out FairyName);
		tabData.GetFieldByName("stirps", out FairyStirps);
		tabData.GetFieldByName("Prefab", out FairyAnimation);
		tabData.GetFieldByName("Image", out FairyImage);
		tabData.GetFieldByName("Group", out FairyGroup);
		tabData.GetFieldByName("Next", out FairyNext);
		tabData.GetFieldByName("Description", out FairyDescription);
		tabData.GetFieldByName("experience", out FairyNeedFoodForNextLV);
		tabData.GetFieldByName("Level", out FairyLevel);
		tabData.GetFieldByName("Quality", out FairyQuality);
		tabData.GetFieldByName("Pullulate_Min", out FairyPullulate_Min);
		tabData.GetFieldByName("Pullulate_Max", out FairyPullulate_Max);
		tabData.GetFieldByName("Rise_Min", out FairyRise_Min);
		tabData.GetFieldByName("Rise_Max", out FairyRise_Max);
		tabData.GetFieldByName("probability", out LevelUpProbability);
		tabData.GetFieldByName("lost_experience", out LostExpForAdvanceFailed);
        tabData.GetFieldByName("tribe", out Tribe);
    }
}
