/*
 * Builds a draggable list of wing cells, one per WingWing table row, each time the panel is
 * enabled, and destroys them on disable. Rows above the current wing level are greyed and given id
 * -1. Clicking an unlocked cell stores its id in mShowId and recolours every cell. OnShowBtn sends
 * that id with C2S_WING_HIDE, OnHideBtn sends 0 with the same opcode, and the HideWing event
 * closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class WingSelectUIController : MonoBehaviour {

    public GameObject ListParent;

    public GameObject CellPrafab;

    private List<WingSelectCell> mCellList = new List<WingSelectCell>();

    private int mShowId = 0;
    void OnDestroy()
    {
        if (mCellList!=null)
        {
            mCellList.Clear();
            mCellList = null;
        }
    }

	void OnEnable () {
        Client.WingMgr.HideWing += OnHideWing;
        CreateList();
	}

    void OnDisable()
    {
        Client.WingMgr.HideWing -= OnHideWing;
        // Cell objects are destroyed on disable, so the next enable rebuilds the list from the
        // current wing state.
        if (mCellList != null)
        {
            for (int i = 0; i < mCellList.Count; ++i)
            {
                if (mCellList[i] != null)
                {
                    if (mCellList[i].gameObject != null)
                    {
                        GameObject.Destroy(mCellList[i].gameObject);
                        mCellList[i] = null;
                    }
                }
            }
            mCellList.Clear();
        }
    }

    private void CreateList()
    {
        // Resets the list parent's dragged offset before new cells are added.
        ListParent.transform.localPosition = Vector3.one;

        // Null rows are skipped but still use up their index i, which leaves a 75-unit gap in the
        // column.
        for (int i = 0; i < CDataMgr.WingWing.GetRecordCount(); ++i)
        {
            WDBSheetLine wine = CDataMgr.WingWing.GetDataByNumber(i);
            if (wine == null)
                continue;
            GameObject go = NGUITools.AddChild(ListParent, CellPrafab);
            go.transform.localScale = Vector3.one;
            // Rows are 75 units apart: row 0 at y 75, row 1 at 0, row 2 at -75.
            go.transform.localPosition = new Vector3(0, 75 - 75*i, 0);

            WingSelectCell cell = go.GetComponent<WingSelectCell>();
            if (cell != null)
            {
                int showId = wine.GetData<int>(WDB_WingWing.ID);
                string name = wine.GetData<string>(WDB_WingWing.WingName);
                string color = string.Empty;
                // A row is unlocked when its ID is at most the current wing level. At level 3, IDs
                // 1 to 3 show in e3bf8f, and ID 4 becomes grey with showId -1.
                if (showId <= Client.WingMgr.CurWing.Level)
                {
                    color = "e3bf8f";
                }
                else
                {
                    color = "686868";
                    showId = -1;
                }

                bool isShow = false;
                // Only the row whose ID equals DisPlayWing starts marked, and only while bShow is
                // set.
                if (Client.WingMgr.CurWing.bShow && Client.WingMgr.CurWing.DisPlayWing == showId)
                {
                    isShow = true;
                }

                cell.SetData( showId,name,color,isShow, (int wingid) => 
                {
                    // Clicks reporting an id of 0 or less, such as locked cells, are ignored. The
                    // chosen cell is highlighted in fff8e7, locked cells stay grey, and other
                    // unlocked cells go back to e3bf8f.
                    if (wingid > 0)
		                        {
                        mShowId = wingid;
                        foreach (var item in mCellList)
                        {
                            if (item.WingId == wingid)
                            {
                                item.RefreshData(true, "fff8e7");
                            }
                            else if (item.WingId == -1)
                            {
                                item.RefreshData(false, "686868");
                            }
                            else
                            {
                                item.RefreshData(false, "e3bf8f");
                            }
                        }
                    }
                });
            }

            // Every cell drags the shared list parent, so dragging any cell scrolls the whole
            // list. The prefab needs a UIDragObject.
            go.GetComponent<UIDragObject>().target = ListParent.transform;

            mCellList.Add(cell);
        }
    }

    private void OnShowBtn()
    {
        // Shows a centre tip and sends nothing when there is no wing level or no cell has been
        // picked. mShowId is not reset on disable, so an earlier pick still counts.
        if (Client.WingMgr.CurWing.Level <= 0)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7269), 1);
            return;
        }
        if (mShowId <= 0)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7302), 1);
            return;
        }
        net_protocol.PBInt sChange = new net_protocol.PBInt();
        sChange.int_value = mShowId;
        Client.NetWork.SendNetMessage<net_protocol.PBInt>(NetOpcodes_C2SEnum.C2S_WING_HIDE, sChange);
    }

    private void OnHideBtn()
    {
        // Hiding is only requested while the wing is currently shown; 0 is the value sent on the
        // same opcode.
        if (Client.WingMgr.CurWing.bShow)
        {
            net_protocol.PBInt sChange = new net_protocol.PBInt();
            sChange.int_value = 0;
            Client.NetWork.SendNetMessage<net_protocol.PBInt>(NetOpcodes_C2SEnum.C2S_WING_HIDE, sChange);
        }
    }

    private void OnHideWing()
    {
        gameObject.SetActive(false);
    }
}
