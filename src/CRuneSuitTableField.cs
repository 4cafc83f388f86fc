/*
 * Resolves the column indices of CDataMgr.RuneSuit on first use of the class: ID and Name, then
 * for each of three suit tiers, One, Two and Three, three effect columns with three parameter
 * columns each. A null table leaves every index and every array element at 0.
 */
using UnityEngine;

public class CRuneSuitTableField
{
	/// <summary>
	/// Both sizes sit above the arrays because static initializers run in text order; moved below
	/// them, the arrays would be built with length 0.
	/// </summary>
	public static readonly int MAX_EFFECT = 3;
	public static readonly int MAX_EFFECT_PARAM_COUNT = 3;
	
	public static readonly int ID;
	public static readonly int Name;

	public static readonly int[] OneEffect = new int[MAX_EFFECT];
	public static readonly int[,] OneEffectParam = new int[MAX_EFFECT, MAX_EFFECT_PARAM_COUNT];

	public static readonly int[] TwoEffect = new int[MAX_EFFECT];
	public static readonly int[,] TwoEffectParam = new int[MAX_EFFECT, MAX_EFFECT_PARAM_COUNT];
	
	public static readonly int[] ThreeEffect = new int[MAX_EFFECT];
	public static readonly int[,] ThreeEffectParam = new int[MAX_EFFECT, MAX_EFFECT_PARAM_COUNT];

	static CRuneSuitTableField()
	{
		WDBData tabData = CDataMgr.RuneSuit;
		if (tabData == null)
			return;
		
		tabData.GetFieldByName("ID", out ID);
		tabData.GetFieldByName("Name", out Name);

		for(int i = 0; i < MAX_EFFECT; ++i)
		{
			// Headers are one-based while slots are zero-based: for i = 1 and j = 2 the inner call
			// reads SuitOne_Eff_2_3 into OneEffectParam[1, 2].
			tabData.GetFieldByName(string.Format("SuitOne_Effect_{0:d}",i + 1), out OneEffect[i]);

			for(int j = 0; j < MAX_EFFECT_PARAM_COUNT; ++j)
				tabData.GetFieldByName(string.Format("SuitOne_Eff_{0:d}_{1:d}", i+1, j+1), out OneEffectParam[i, j]);
		}

		for(int i = 0; i < MAX_EFFECT; ++i)
		{
			tabData.GetFieldByName(string.Format("SuitTwo_Effect_{0:d}",i + 1), out TwoEffect[i]);

			for(int j = 0; j < MAX_EFFECT_PARAM_COUNT; ++j)
				tabData.GetFieldByName(string.Format("SuitTwo_Eff_{0:d}_{1:d}", i+1, j+1), out TwoEffectParam[i, j]);
		}

		for(int i = 0; i < MAX_EFFECT; ++i)
		{
			tabData.GetFieldByName(string.Format("SuitThree_Effect_{0:d}",i + 1), out ThreeEffect[i]);

			for(int j = 0; j < MAX_EFFECT_PARAM_COUNT; ++j)
				tabData.GetFieldByName(string.Format("SuitThree_Eff_{0:d}_{1:d}", i+1, j+1), out ThreeEffectParam[i, j]);
		}
	}
}
