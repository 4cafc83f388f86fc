using net_protocol;
using UnityEngine;

/// <summary>
/// The list of who supports whom in the cross-server final: one row per supporter (name, server,
/// count in the row's labels) under cellParent.
/// </summary>
public class PvsSupportUI : MonoBehaviour
{
    public GameObject cellParent;
    public GameObject cellPrefab;

    public void SetData(PBSupportData data)
    {
        NGUITools.RemoveChildImmediate(cellParent.transform);
        foreach (PBSupportItem item in data.support)
        {
            GameObject cell = NGUITools.AddChild(cellParent, cellPrefab);
            UILabel[] labels = cell.GetComponentsInChildren<UILabel>(true);
            string[] texts = new string[] { item.support_name, item.server_name, item.support_num.ToString() };
            for (int i = 0; i < labels.Length && i < texts.Length; i++)
            {
                labels[i].text = texts[i];
            }
        }
        UIGrid grid = cellParent.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
