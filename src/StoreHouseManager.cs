/*
 * Holds the store house mode. isEasy chooses between the junior and senior boat, between the
 * Treasure and TreasureNew tables, and between the normal and senior diamond price. ChangeState
 * flips the mode, and the getters read it at call time.
 */
using UnityEngine;

public class StoreHouseManager
{
    /// <summary>
    /// Boat state for each mode.
    /// </summary>
    public BoatStat juniorBoat;
    public BoatStat seniorBoat;
    //是否选择的小屋冒险
    public bool isEasy = true;

    public StoreHouseManager() { }

    /// <summary>
    /// 通过index找到宝箱配置信息
    /// </summary>
    /// <param name="index">宝箱index</param>
    /// <returns></returns>
    public WDBSheetLine GetTreasureLine(int index)
    {
        WDBSheetLine info = null;
        if (isEasy)
        {
            info = CDataMgr.Treasure.GetData(index);
        }
        else
        {
            info = CDataMgr.TreasureNew.GetData(index);
        }
        return info;
    }
    //设置当前的状态
    public void ChangeState()
    {
        isEasy = !isEasy;
    }
    //获取购买小船的钻石数
    public int GetDiamondNumber()
    {
        int num = CPlayerConfig.DiamondForBuyBoatHp_senior;
        if (isEasy)
            num = CPlayerConfig.DiamondForBuyBoatHp;
        return num;
    }
    //获取当前小船的状态
    public BoatStat GetBoatStat()
    {
        // BoatStat is a struct, so callers get a copy, and changing it does not write back to
        // these fields.
        if (isEasy)
            return juniorBoat;
        else
            return seniorBoat;
    }
}
