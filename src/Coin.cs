/*
 * Keeps the diamond count and writes it as text into Lbl_Coin each time Money is set.
 */
using UnityEngine;

/// <summary>
/// Diamond count label.
/// </summary>
public class Coin : MonoBehaviour
{
    public UILabel Lbl_Coin;

    private int mMoney;

    public int Money
    {
        get { return mMoney; }
        set
        {
            mMoney = value;
            Lbl_Coin.text = mMoney.ToString();
        }
    }
}
