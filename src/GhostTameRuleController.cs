/*
 * Builds the tame-rule list: Start turns every readable GhostColor record into a row made from a
 * prefab under ParentGo, showing colored text for a quality range, a skill, a percentage range and
 * a count. The rows are kept in Cells under keys starting at 1. ShouldCellVisible switches rows on
 * or off by whether they fall inside the panel's clip area. OnCloseRule only hides this object, so
 * the rows built in Start stay and show again when it is reopened.
 */
using UnityEngine;
using System.Collections.Generic;

public class GhostTameRuleController : MonoBehaviour {

    public GameObject ParentGo;
    public UIPanel panel;
    /// <summary>
    /// Keys are record index + 1 and values are the row objects. A null record leaves its key
    /// unused, so keys can have gaps.
    /// </summary>
    Dictionary<int, GameObject> Cells = new Dictionary<int, GameObject>();

    void Start () 
    {
        InitRuleList ();
	}

    void Update () 
    {
	}

    void InitRuleList()
    {
        // The loop visits every record, so each GhostColor record gets a
        // row.
        for (int i=0; i<CDataMgr.GhostColor.GetRecordCount(); i++)
        {
            WDBSheetLine line = CDataMgr.GhostColor.GetDataByNumber(i);
            if(null != line)
            {
                // The quality level picks both the color tag and the skill color name from
                // WDB_GhostColor.
                int TameQuality = line.GetData<int>(WDB_GhostColor.Quality);
               string qualityName = WDB_GhostColor.GetGhostTameColor(TameQuality); 
               // MinQuality and MaxQuality are divided by 10 with integer division: 155 and 300
               // give "15~30". The text is wrapped in NGUI color markup, [color] ... [-].
               string Quality = string.Format("[{0:s}]{1:s}{2:s}",qualityName,((line.GetData<int>(WDB_GhostColor.MinQuality))/10).ToString()+
                    "~"+(line.GetData<int>(WDB_GhostColor.MaxQuality)/10).ToString(),"[-]");
               string skill = string.Format("[{0:s}]{1:s}{2:s}",qualityName,WDB_GhostColor.GetSkillColorName(TameQuality),"[-]");               
               // Same range as Quality but with a % after each bound, e.g. "15%~30%".
               string angle = string.Format("[{0:s}]{1:s}{2:s}",qualityName,(line.GetData<int>(WDB_GhostColor.MinQuality)/10).ToString()+"%"+
                       "~"+(line.GetData<int>(WDB_GhostColor.MaxQuality)/10).ToString()+"%","[-]");             
               string accreta = string.Format("[{0:s}]{1:s}{2:s}",qualityName,WDB_GhostColor.GetGhostAccretaTotleTimes(TameQuality).ToString(),"[-]");                  
               CreateListCell(i+1,Quality,skill,angle,accreta);
            }
        }
    }

    void CreateListCell(int idx, string Quality, string skill, string angle, string accreta)
    {
        GameObject obj = (GameObject)Resources.Load("Prefab/UI/Ghost/GhostTameRuleCell", typeof(GameObject));
        if (null != obj)
        {
            Transform transform = obj.transform;
            GameObject newobj = (GameObject)GameObject.Instantiate(obj, transform.position, transform.rotation);
            if (null != newobj)
            {
                newobj.transform.parent = ParentGo.transform;
                // The row goes to y = -(idx - 3) * 35: row 1 at 70, row 3 at 0, row 5 at -70. Rows
                // are 35 units apart and keep the prefab's x.
                newobj.transform.localPosition = new Vector3(newobj.transform.localPosition.x, -(idx - 3) * 35, 0);
                newobj.transform.localScale = new Vector3(1, 1, 1);
                UIDragObject dragobj = newobj.GetComponent<UIDragObject>();
                // Dragging any row moves ParentGo, so the whole list scrolls together.
                dragobj.target = ParentGo.transform;

                GhostTameRuleCell cell = newobj.GetComponent<GhostTameRuleCell>();
                if (null != cell)
                {
                    cell.SetCellData(Quality, skill, angle, accreta);
                }
                // Add throws on a duplicate key. Keys come from the loop counter, so each is
                // different within one InitRuleList run.
                Cells.Add(idx, newobj);
            }
        }
    }

    void OnCloseRule()
    {
        gameObject.SetActive(false);
    }

    public void ShouldCellVisible()
    {
        foreach (KeyValuePair<int, GameObject> pair in Cells)
        {
            // This is the row's distance from the panel center in panel space, minus 17 and half
            // the clip height. With clipRange.w 300, a row at y -120 gives 120 - 17 - 150 = -47,
            // which is visible.
            float viewY = Mathf.Abs(panel.transform.InverseTransformPoint(pair.Value.transform.position).y) - 17 - panel.clipRange.w / 2f;
            if (viewY <= 0)
            {
                if (false == pair.Value.active)
                    pair.Value.SetActive(true);
            }
            else
            {
                // The first five keys and those at or above Cells.Count - 5 are never switched
                // off, even outside the clip. With 20 rows, keys 1 to 5 and 15 to 20 stay active.
                if (pair.Key <= 5 || pair.Key >= Cells.Count-5)
                    continue;
                else
                {
                    if (pair.Value.active)
                        pair.Value.SetActive(false);
                }
            }
        }
    }
}
