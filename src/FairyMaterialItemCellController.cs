/*
 * One material slot showing an icon, the name with owned and needed counts, and a description. It
 * also keeps the item ID and needed count so FairyHeartUI can look it up.
 */
using UnityEngine;

public class FairyMaterialItemCellController : MonoBehaviour {

    public UISprite icon;
    public UILabel desc_1;
    public UILabel desc_2;

    /// <summary>
    /// Both stay -1 until ResetData runs.
    /// </summary>
    int itemid = -1;
    int itemMaxCount = -1;
    public int GetID()
    {
        return itemid;
    }
    public int GetMaxCount()
    {
        return itemMaxCount;
    }
    public void OnSetData(CItemProto item, int currentCount, int maxCount) {
        ResetData(item, currentCount, maxCount);
    }

    public void ResetData(CItemProto item, int currentCount, int maxCount) {
        itemid = item.GetID();
        itemMaxCount = maxCount;
        icon.spriteName = item.GetIcon();
        if (currentCount >= maxCount)
        {
            desc_1.text = string.Format("{0}   {1:d}/{2:d}", item.GetColorName(), currentCount, maxCount);
        }
        else
        {
            // A short count wraps the owned number in NGUI red tags, e.g. 3 of 5 becomes "Name
            // [ff0000]3[-]/5".
            desc_1.text = string.Format("{0}   [ff0000]{1:d}[-]/{2:d}", item.GetColorName(), currentCount, maxCount);
        }
        desc_2.text = item.GetDesc();
    }
}
