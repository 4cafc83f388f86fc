/*
 * Item slot that shows an item and its stack count. After a click passes the ToolTips check, it
 * reports its stored position to the handler.
 */
using UnityEngine;

public class MagicBoxItemCell : ItemCellData {

    private int mPos;
    public int Pos
    {
        get { return mPos; }
        set { mPos = value; }
    }

    public delegate void OnItemClickHandle(int pos);
    private event OnItemClickHandle mHandle;

    /// <summary>
    /// Only this overload sets the position and click handler. The other overload keeps whatever
    /// was set before.
    /// </summary>
    public void SetData(int pos, CItem item, int count, OnItemClickHandle handle)
    {
        mPos = pos;
        mHandle = handle;
        SetItemProto(item);

        UILabel countLabel = gameObject.GetComponentsInChildren<UILabel>(true)[0];
        if (countLabel != null)
        {
            // A count of zero or less leaves the label empty.
            countLabel.text = count <= 0 ? string.Empty : count.ToString();
        }   
    }
    public void SetData(CItem item, int count)
    {
        SetItemProto(item);

        UILabel countLabel = gameObject.GetComponentsInChildren<UILabel>(true)[0];
        if (countLabel != null)
        {
            countLabel.text = count <= 0 ? string.Empty : count.ToString();
        }
    }
    void OnClick()
    {
        // When ToolTips returns false, the click handler is not called.
        bool viewToolTips = ToolTips();
        if (!viewToolTips) return;

        if (mHandle != null)
        {
            mHandle(mPos);
        }
    }

    void OnDestroy()
    {
        nw = null;
        m_Image = null;
    }
}
