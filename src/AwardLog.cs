/*
 * Award logs appear as a vertical list of cells under m_CellList, rebuilt from scratch whenever
 * the client raises either the per-ride or the summary log event. Both handlers pass into
 * ShowLogUI. ShowLogUI destroys the previous cells tracked in the prefabs set, then instantiates
 * one AwardLogCell per award, points its drag target at the list and places it on a fixed row
 * grid. Item id 99 marks a play-count row rather than an item, and BuildStrByAward maps other ids
 * to display text. Closing the panel hides it and destroys the cells.
 */
using UnityEngine;
using System.Collections;using System.Collections.Generic;
using net_protocol;

/// <summary>
/// Log panel that rebuilds one cell per award each time the per-ride or the summary log arrives.
/// </summary>
public class AwardLog : MonoBehaviour {
    public GameObject m_CellList;
    /// <summary>
    /// Cells made by the last ShowLogUI call; ClearPrefab destroys and empties them so rebuilds
    /// never stack duplicate rows.
    /// </summary>
    HashSet<GameObject> prefabs = new HashSet<GameObject>();

	void Awake () {
        // Registered in Awake and removed in OnDestroy, so logs arriving while the panel is hidden
        // still rebuild its cells.
        Client.Instance.GetAuthurMapSumLog += new Client.OnGetAuthurMapSumLog(showSumLogUI);
        Client.Instance.GetAuthurMapLog += new Client.OnGetAuthurMapLog(showLogUI);
	}

    void OnDestroy()
    {
        Client.Instance.GetAuthurMapSumLog -= new Client.OnGetAuthurMapSumLog(showSumLogUI);
        Client.Instance.GetAuthurMapLog -= new Client.OnGetAuthurMapLog(showLogUI);
    }

	// Use this for initialization
	void Start () {
	
	}
    void showLogUI(List<S2CAuthurMapAward> awards)
    {
        ShowLogUI(awards, 1);
    }

    void showSumLogUI(List<S2CAuthurMapAward> awards)
    {
        ShowLogUI(awards, 0);
    }

    /// <summary>
    /// type 1 is the per-ride log, 0 the summary; it picks the text of the play-count rows.
    /// </summary>
    void ShowLogUI(List<S2CAuthurMapAward> awards, int type)
    {
        // Clearing first means each event fully replaces the list; an empty awards list leaves the
        // panel blank.
        ClearPrefab();
        int index = 0;
        foreach (var item in awards)
        {
            // The prefab asset is looked up once per award; each AddChild call makes a new
            // instance parented to m_CellList.
            GameObject obj = (GameObject)Resources.Load("Prefab/UI/AwardLogCell", typeof(GameObject));
            GameObject objExcep = NGUITools.AddChild(m_CellList, obj);
            AwardLogCell AwardCel = objExcep.GetComponent<AwardLogCell>();
            // -1 tells AwardLogCell.SetData this is an ordinary award row; for id 99 the
            // item_count goes in as the play count, which selects the play-count text instead.
            long playCount = -1;
            if (item.item_id == 99)
                playCount = item.item_count;
            AwardCel.SetData(BuildStrByAward(item.item_id), item.item_count, playCount, type);

            UIDragObject logDrag = objExcep.GetComponent<UIDragObject>();
            // Dragging any cell moves the whole list transform.
            logDrag.target = m_CellList.transform;

            Vector3 scale = objExcep.transform.localScale;
            // Forces unit scale on the new child.
            scale.Set(1, 1, 1);
            objExcep.transform.localScale = scale;
            Vector3 pos = objExcep.transform.localPosition;
            pos.x = 0;
            // Rows step 35 units down from y = 70: index 0 sits at 70, 1 at 35, 2 at 0, 3 at -35.
            pos.y = 70 - index * 35;
            pos.z = 0;
            objExcep.transform.localPosition = pos;
            prefabs.Add(objExcep);
            ++index;
        }
    }

    /// <summary>
    /// Maps award type ids 0 to 9 to text-table entries. Type 5 and any id outside 0 to 9,
    /// including the 99 play-count rows, give an empty string.
    /// </summary>
    public string BuildStrByAward(int awardType)
    {
        string strLable = string.Empty;
        switch (awardType)
        {
            case 0:
                {
                    strLable = CDataMgr.GetText(3004);
                    break;
                }
            case 1:
                {
                    strLable = CDataMgr.GetText(7006);
                    break;
                }
            case 2:
                {
                    strLable = CDataMgr.GetText(3067);
                    break;
                }
            case 3:
                {
                    strLable = CDataMgr.GetText(3068);
                    break;
                }
            case 4:
                {
                    strLable = CDataMgr.GetText(3069);
                    break;
                }
            case 5:
                {
                    strLable = string.Empty;
                    break;
                }
            case 6:
                {
                    strLable = CDataMgr.GetText(3005);
                    break;
                }
            case 7:
                {
                    strLable = CDataMgr.GetText(3101);
                    break;
                }
            case 8:
                {
                    strLable = CDataMgr.GetText(3428);
                    break;
                }
            case 9:
                {
                    strLable = CDataMgr.GetText(3443);
                    break;
                }
            default:
                break;
        }
        return strLable;
    }

    /// <summary>
    /// Hides the panel and destroys its cells, so reopening shows nothing until the next log event
    /// rebuilds the list.
    /// </summary>
    void OnCloseLog()
    {
        gameObject.SetActive(false);
        ClearPrefab();
    }
    /// <summary>
    /// Clearing the set right after the Destroy calls keeps a later rebuild from destroying the
    /// same objects again.
    /// </summary>
    void ClearPrefab()
    {
        foreach (GameObject obj in prefabs)
        {
            Destroy(obj);
        }
        prefabs.Clear();
    }
}
