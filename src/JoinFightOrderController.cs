/*
 * Fills a grid with one order-number cell per fight slot, numbered 1 to MaxFight from GvGConfig
 * row 1, then asks the UIGrid to reposition them.
 */
using UnityEngine;

public class JoinFightOrderController : MonoBehaviour
{
    public GameObject m_cellPrefab;
    public GameObject m_cellParent;

    void Start()
    {
        int maxFight = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.MaxFight);
        for (int i = 1; i <= maxFight; i++)
        {
            GameObject go = NGUITools.AddChild(m_cellParent, m_cellPrefab);
            FighterOrderNumberController dl = go.GetComponentsInChildren<FighterOrderNumberController>(true)[0];
            if (dl != null) dl.SetData(i, this.gameObject);
        }

        m_cellParent.GetComponent<UIGrid>().repositionNow = true;
    }
}
