/*
 * Caches the field numbers of CDataMgr.GvgFood, each under its own column name, in static
 * read-only ints filled once by the static constructor. The columns come in groups: name, value,
 * honor and FoodRe; two photo, scale and Y-offset sets numbered 1 and 2; then Time with buy kind
 * and cost. A null table on first use leaves all fields at 0.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so reading one needs no component instance despite the MonoBehaviour
/// base.
/// </summary>
public class WDB_GvgFood : MonoBehaviour
{
    public static readonly int ID;
    public static readonly int FoodName;
    public static readonly int FoodValue;
    public static readonly int FoodHonor;
    public static readonly int FoodRe;

    public static readonly int FoodPhoto1;
    public static readonly int FoodScale1;
    public static readonly int Y_OffSet1;

    public static readonly int FoodPhoto2;
    public static readonly int FoodScale2;
    public static readonly int Y_OffSet2;

    public static readonly int Time;
    public static readonly int BuyKind;
    public static readonly int BuyCost;

    static WDB_GvgFood()
    {
        WDBData Data = CDataMgr.GvgFood;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("FoodName", out FoodName);
            Data.GetFieldByName("FoodValue", out FoodValue);
            Data.GetFieldByName("FoodHonor", out FoodHonor);
            Data.GetFieldByName("FoodRe", out FoodRe);

            Data.GetFieldByName("FoodPhoto1", out FoodPhoto1);
            Data.GetFieldByName("FoodScale1", out FoodScale1);
            Data.GetFieldByName("Y_OffSet1", out Y_OffSet1);

            Data.GetFieldByName("FoodPhoto2", out FoodPhoto2);
            Data.GetFieldByName("FoodScale2", out FoodScale2);
            Data.GetFieldByName("Y_OffSet2", out Y_OffSet2);

            Data.GetFieldByName("Time", out Time);
            Data.GetFieldByName("BuyKind", out BuyKind);
            Data.GetFieldByName("BuyCost", out BuyCost);
        }
    }
}
