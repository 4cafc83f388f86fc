/*
 * Holds one resource city's server data plus its display fields. Setting CityData ignores null,
 * derives CityState from the status and turns an OCCUPIED city with unionId -1 into LOCK. It then
 * sorts the bid list by amount, highest first.
 */
using System;
using net_protocol;

public class ModelGvgResCity : ModelBaseEx {

    /// <summary>
    /// 城池数据
    /// </summary>
    PBMaterialTerritory mCityData = new PBMaterialTerritory();
    /// <summary>
    /// 城池名称
    /// </summary>
    public string BuName;
    /// <summary>
    /// 城池状态
    /// </summary>
    public GvgCityState CityState = GvgCityState.LOCK;
    /// <summary>
    /// 城池类型
    /// </summary>
    public int Kind;
    /// <summary>
    /// 城池坐标
    /// </summary>
    public string BuPos;
    /// <summary>
    /// 城池小图标
    /// </summary>
    public string Icon;

    /// <summary>
    /// 抢矿图标缩放
    /// </summary>
    public string IconScale;
    ////收益时间
    public string MoneyTime;
    public string WarTime;
    //下次收益数量
    public int Money;//所占股份收益矿石数
    public float Money_1;//文理收益矿石数（万分比万里之路已经改成了数值）

    public PBMaterialTerritory CityData
    {
        get
        {
            return mCityData;
        }
        set
        {
            if (value != null)
            {
                mCityData = value;
                CityState = (GvgCityState)mCityData.status;
                if (mCityData.unionId == -1 && CityState == GvgCityState.OCCUPIED)
                {
                    CityState = GvgCityState.LOCK;
                }

                SortBid();
            }
        }
    }

    void SortBid()
    {
        if (mCityData != null && mCityData.bidList != null && mCityData.bidList.Count > 1)
        {
            // Comparing p1 with p0 gives descending order; lists of 0 or 1 entries are left as
            // they are.
            mCityData.bidList.Sort((p0, p1) => p1.amount.CompareTo(p0.amount));
        }
    }

    /// <summary>
    /// After this, CityData returns null until a new value is set.
    /// </summary>
    public void DestroyAll()
    {
        if (mCityData != null)
        {
            mCityData = null;
        }
    }
}
