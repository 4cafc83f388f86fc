/*
 * Rebuilds the fairy list on enable and on each sprite update. Old cells are destroyed, and the
 * fairy IDs are copied and sorted with FairyCompare. One FairyCell is then spawned per ID under
 * m_FairyList, and the grid is told to reposition.
 */
using UnityEngine;
using System.Collections;

public class FairyListController : MonoBehaviour {

    ArrayList items = new ArrayList();

    void OnEnable()
    {
        OnFairyLoaded();
        Singleton<Client>.Instance.SpriteUPdate += OnFairyLoaded;
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.SpriteUPdate -= OnFairyLoaded;
    }

    void OnFairyLoaded()
    {
        items.Clear();

        FairyCell[] oldCells = m_FairyList.GetComponentsInChildren<FairyCell>(true);
        for (int i = 0; i < oldCells.Length; i++)
        {
            // DestroyImmediate removes the old cells now rather than at frame end, so the grid
            // reposition below does not lay them out as well.
            DestroyImmediate(oldCells[i].gameObject);
        }

        System.Collections.Generic.List<int> idList = new System.Collections.Generic.List<int>();

        idList = Client.FairyMgr.FairyList;
        int count = idList.Count;

        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                items.Add(idList[i]);
            }
        }

        FairyCompare _compare = new FairyCompare();
        items.Sort(_compare);

        for (int i = 0; i < items.Count; i++)
        {
            GameObject go = NGUITools.AddChild(m_FairyList, m_ItemCell);
            FairyCell controller = go.GetComponent<FairyCell>();
            controller.SetFairy((int)items[i]);
            UIDragObject dragObj = go.GetComponent<UIDragObject>();
            // Dragging any cell moves the whole list.
            dragObj.target = m_FairyList.transform;
        }
        m_FairyList.GetComponent<UIGrid>().repositionNow = true;
    }

    public GameObject m_ItemCell;

    public GameObject m_FairyList; 

}
