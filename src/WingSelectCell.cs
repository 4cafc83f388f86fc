using System;
using UnityEngine;

/// <summary>
/// One wing in the wing list: its name in the given NGUI colour and a mark when it is the chosen
/// one; a click passes its id (-1 for a wing not reached) to the handler given in SetData.
/// </summary>
public class WingSelectCell : MonoBehaviour
{
    public UILabel m_Name;
    public GameObject m_Selected;

    private int mWingId;
    private string mName = string.Empty;
    private Action<int> mClickHandle;

    public int WingId
    {
        get { return mWingId; }
    }

    public void SetData(int wingId, string name, string color, bool selected, Action<int> handle)
    {
        mWingId = wingId;
        mName = name;
        mClickHandle = handle;
        RefreshData(selected, color);
    }

    public void RefreshData(bool selected, string color)
    {
        m_Name.text = string.Format("[{0}]{1}[-]", color, mName);
        m_Selected.SetActive(selected);
    }

    void OnClick()
    {
        if (mClickHandle != null)
        {
            mClickHandle(mWingId);
        }
    }
}
