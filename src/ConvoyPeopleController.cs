/*
 * Builds the list of convoy escorts to choose from. On Start it spawns one cell per record in the
 * ConvoyPeople table under the grid parent, hands each cell its index and this panel, and then
 * asks the grid to lay them out. The panel hides itself when closed, or when the client raises
 * ReplaceFirstPeople, which marks the start of a convoy.
 */
using UnityEngine;

public class ConvoyPeopleController : MonoBehaviour
{
    public GameObject m_cellPrefab;
    public GameObject m_cellParent;

    void Awake()
    {
        Singleton<Client>.Instance.ReplaceFirstPeople += OnBeginConvoy;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.ReplaceFirstPeople -= OnBeginConvoy;
    }

	void Start()
    { 
        int num = CDataMgr.ConvoyPeople.GetRecordCount();
        for (int i = 0; i < num; i++)
        {
            GameObject go = NGUITools.AddChild(m_cellParent, m_cellPrefab);
            PeopleCellController ctrl = go.GetComponent<PeopleCellController>();
            // The cell gets the zero-based record index (0 to num-1) and this panel's object.
            ctrl.SetData(i, this.gameObject);
        }

        UIGrid grid = m_cellParent.GetComponent<UIGrid>();
        // Triggers a single re-layout after all cells are added, not one per cell.
        grid.repositionNow = true;
    }

    void OnCloseClick()
    {
        this.gameObject.SetActive(false);
    }

    private void OnBeginConvoy(net_protocol.PBConvoyPlayer player)
    { 
        this.gameObject.SetActive(false);
    }
}
