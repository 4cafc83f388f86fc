using UnityEngine;

/// <summary>
/// God power chip count label.
/// </summary>
public class Chip : MonoBehaviour
{
    public UILabel Lbl_Chip;

    private int mMoney;

    public int Money
    {
        get { return mMoney; }
        set
        {
            mMoney = value;
            Lbl_Chip.text = mMoney.ToString();
        }
    }
}
