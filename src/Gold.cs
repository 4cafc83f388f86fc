/*
 * Money label: setting Money stores the value and redraws the label. Values at or above the cut
 * limit are shown in units of ten thousand, using localized format text 5208.
 */
using UnityEngine;

public class Gold : MonoBehaviour
{
    public UILabel Lbl_Gold;

    const long MONEY = (long)1e5;
    const long TENTHOUSAND = (long)1e4;
    /// <summary>
    /// The comment says: cut when the length is above this value. The field is compared against the
    /// amount itself and is forced to 100000 in Awake.
    /// </summary>
    public long m_UpperLimitToCut;		// 长度大于此值，剪切
    private long mMoney = 500;
    public bool IsInitText = true;

    public long Money
    {
        get { return mMoney; }
        set
        {
            mMoney = value;

            SetText();
        }
    }

    void Awake()
    {
        // Awake overwrites any inspector value, so the threshold is always 100000 from then on.
        m_UpperLimitToCut = MONEY;
        if (IsInitText)
            SetText();
    }
    void SetText()
    {
        if (mMoney >= m_UpperLimitToCut)
        {
            // Integer division truncates. For example, 1234567 becomes 123 and is put into text
            // 5208, while 99999 stays below the limit and is shown as "99999".
            long wan_long = mMoney / TENTHOUSAND;
            Lbl_Gold.text = string.Format(Client.GetText(5208), wan_long);
        }
        else
        {
            Lbl_Gold.text = mMoney.ToString();
        }
    }
}
