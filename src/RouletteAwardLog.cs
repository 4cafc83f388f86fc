/*
 * Shows a roulette reward log. When the client raises its log event, the previous cells are
 * removed and one AwardLogCell is created per type 3 award. Each cell is tracked in prefabs so
 * ClearPrefab can later destroy it.
 */
using UnityEngine;
using System.Collections.Generic;

//拉兹罗抽奖记录面板
public class RouletteAwardLog : MonoBehaviour
{
	public GameObject m_CellList;
	private List<GameObject> prefabs = new List<GameObject>();

	void Awake()
	{
		Singleton<Client>.Instance.GetRouletteLog += showSumLogUI;
	}
	
	void OnDestroy()
	{
		Singleton<Client>.Instance.GetRouletteLog -= showSumLogUI;
	}

	//显示奖品记录
	void showSumLogUI(List<net_protocol.PBAward> awards)
	{
		ClearPrefab();
		
		foreach (net_protocol.PBAward item_info in awards)
		{
			if (item_info.type == 3)
			{
				// The prefab is loaded by resource path for each cell.
				GameObject t_gameObject = (GameObject)Resources.Load(
					                          "Prefab/UI/AwardLogCell", typeof(GameObject));
				GameObject prefab = NGUITools.AddChild(m_CellList, t_gameObject);
				AwardLogCell item = prefab.GetComponent<AwardLogCell>();
				item.SetItemData((int)item_info.param1, item_info.param2);
				
				UIDragObject scrollView = prefab.GetComponent<UIDragObject>();
				scrollView.target = m_CellList.transform;
				prefabs.Add(prefab);
			}
		}
		
		UIGrid uiGrid = m_CellList.GetComponent<UIGrid>();
		uiGrid.repositionNow = true;
	}

	void AddSumLine(int number)
	{
		GameObject t_gameObject = (GameObject)Resources.Load(
			                          "Prefab/UI/AwardLogCell", typeof(GameObject));
		GameObject prefab = NGUITools.AddChild(m_CellList, t_gameObject);
		AwardLogCell item = prefab.GetComponent<AwardLogCell>();
		item.SetData(string.Empty, 0, number, 1);
		
		UIDragObject scrollView = prefab.GetComponent<UIDragObject>();
		scrollView.target = m_CellList.transform;
		prefabs.Add(prefab);
	}

	void OnCloseLog()
	{
		// Hiding also drops the cells, and the next log event rebuilds them.
		gameObject.SetActive(false);
		ClearPrefab();
	}

	//清空面板
	void ClearPrefab()
	{
		// Destroy is deferred to the end of the frame, but the list is emptied now, so cells added
		// afterwards are not removed.
		foreach (GameObject item in prefabs)
		{
			GameObject.Destroy(item);
		}
		prefabs.Clear();
	}
}
