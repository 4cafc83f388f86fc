/*
 * A selectable seed row. SetData fills the name, a time hint, the owned count, the cost and the
 * currency icon, and stores a click handler. RefreshData recolors the count, and a click passes
 * the seed id and current count to the handler.
 */
using UnityEngine;

public class SeedCell : MonoBehaviour
{
    public delegate void OnClickHandle(int id,int seedCount);

    public UILabel Lbl_Name;
    public UILabel Lbl_TiShi;
    public UILabel Lbl_SeedNum;
    public UILabel Lbl_CostNum;
    public UISprite Money;

    /// <summary>
    /// 种子id
    /// </summary>
    int mSeedId;
    /// <summary>
    /// 种子数量
    /// </summary>
    int mSeedNum;

    string[] CostTp = new string[] { "money", "dymond", "dymond_red" };

    OnClickHandle mHandle = null;

    public int SeedId
    {
        get
        {
            return mSeedId;
        }
    }

    public int SeedNum
    {
        get
        {
            return mSeedNum;
        }
    }

    public void SetData(int seed, string name,int time, int seedNum, int costTP, int cost,OnClickHandle handle)
    {
        mSeedId = seed;
        Lbl_Name.text = name;
        Lbl_TiShi.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7348), time);
        RefreshData(seedNum);
        Lbl_CostNum.text = cost.ToString();
        // costTP indexes CostTp, so only 0, 1 and 2 are valid.
        Money.spriteName = CostTp[costTP];
        mHandle = handle;
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="seedNum"></param>
    public void RefreshData(int seedNum)
    {
        mSeedNum = seedNum;

        // Zero shows in red and any other count in green, using NGUI color tags of the form
        // [rrggbb]...[-].
        string seedCount = mSeedNum == 0 ? string.Format("[{0}]{1}{2}","ff0000",mSeedNum,"[-]") : string.Format("[{0}]{1}{2}","00ff00",mSeedNum,"[-]");

        Lbl_SeedNum.text = seedCount;

    }

    void OnClick()
    {
        if (mHandle != null)
        {
            mHandle(mSeedId,mSeedNum);
        }
    }
}
