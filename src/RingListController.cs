/*
 * Builds the ring list when the client raises RefreshMagicRing. It adds one RingCell per entry in
 * MagicRingMgr.RingList, makes each cell draggable with the list as its drag target, then has the
 * UIGrid lay them out. It subscribes in Awake and unsubscribes in OnDestroy.
 */
using UnityEngine;
using net_protocol;
using System.Collections.Generic;

public class RingListController : MonoBehaviour
{
    public GameObject m_ItemCell;
    public GameObject m_RingList;

    void Awake()
    {
        Singleton<Client>.Instance.RefreshMagicRing += new Client.OnRefreshMagicRing(OnRingLoaded);
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.RefreshMagicRing -= new Client.OnRefreshMagicRing(OnRingLoaded);
    }

    void OnRingLoaded()
    {
        List<PBRing> magicRingList = Client.MagicRingMgr.RingList;
        int count = magicRingList.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject go = NGUITools.AddChild(m_RingList, m_ItemCell);
            RingCell cell = go.GetComponent<RingCell>();
            cell.SetCell(magicRingList[i]);
            UIDragObject drag = go.GetComponent<UIDragObject>();
            drag.target = m_RingList.transform;
        }
        // repositionNow makes the grid arrange the newly added children on its next update.
        m_RingList.GetComponent<UIGrid>().repositionNow = true;
    }
}
