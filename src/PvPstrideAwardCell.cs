/*
 * Fills one row of a rank-band award list: it labels the band, rebuilds the item icons under
 * itemParent from the awards, and shows pointMark when point ratios are given. SetData clears the
 * old icons first, so calling it again replaces the row.
 */
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// One rank band of the cross-server award list: the ranks it covers and its item awards (type 3),
/// 82 units apart under itemParent.
/// </summary>
public class PvPstrideAwardCell : MonoBehaviour
{
    public UILabel Lbl_Rank;
    public GameObject itemParent;
    public GameObject itemPrefab;
    public GameObject pointMark;

    public void SetData(int ceil, int floor, List<PBAward> awards, List<PBWorldRankPointParam> points)
    {
        // A single rank shows alone, otherwise the band reads floor~ceil; for example, floor 4 and
        // ceil 10 give "4~10".
        Lbl_Rank.text = floor == ceil ? floor.ToString() : floor.ToString() + "~" + ceil.ToString();
        NGUITools.RemoveChildImmediate(itemParent.transform);
        int i = 0;
        foreach (PBAward award in awards)
        {
            if (award.type != 3 || award.param1 <= 0)
            {
                continue;
            }
            GameObject item = NGUITools.AddChild(itemParent, itemPrefab);
            item.transform.localPosition = new Vector3(i * 82, 0f, 0f);
            ItemCellProto proto = item.GetComponent<ItemCellProto>();
            proto.SetItemProto((int)award.param1);
            if (award.param2 > 0)
            {
                proto.SetItemCountAdColor_ab(award.param2);
            }
            // i counts only the items that were placed, so skipped awards leave no gap in the row.
            i++;
        }
        if (pointMark != null)
        {
            pointMark.SetActive(points != null && points.Count > 0);
        }
    }
}
