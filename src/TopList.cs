/*
 * Shows the gang PVE ranking: each enable sends a request, and the reply event rebuilds the rows
 * sorted by PveRankCompare.
 */
using System;
using System.Collections;
using net_protocol;
using UnityEngine;


/// <summary>
/// pve 排行
/// </summary>
public class TopList : MonoBehaviour  {
	public GameObject ItemPrefab;
	public Transform ItemParent;

	void Awake()
	{
		Singleton<Client>.Instance.GangPveRankList += OnGangPveRankList;
	}

	void OnDestroy()
	{
		Singleton<Client>.Instance.GangPveRankList -= OnGangPveRankList;
	}
	void OnEnable()
	{
		CClientSendMessage.SendGangPveRankList();
	}

	private void OnGangPveRankList(S2CGangPveRankList list)
	{
		// A reply without a rank list keeps the current rows.
		if (list.gangPveRank == null)
		{
			return;
		}
		// 先清空prefav
		TopItem [] items = ItemParent.GetComponentsInChildren<TopItem>(true);
		for (int i = 0; i < items.Length;++i )
		{
			GameObject.DestroyImmediate(items[i].gameObject);
		}
		ArrayList tmp = new ArrayList();
		foreach(S2CGangPveRank rank in list.gangPveRank)
		{
			tmp.Add(new CRankPve(rank.roleName, rank.leftPveCount, rank.alterPieceSum, rank.highestFloor));
		}
		tmp.Sort(new PveRankCompare());

		Vector3 pos = Vector3.zero;
		// Counted after the immediate destroy, so only children that are not TopItem rows offset
		// the first row.
		int i1 = ItemParent.GetChildCount();
		foreach (CRankPve rank in tmp)
		{
			GameObject t = NGUITools.AddChild(ItemParent.gameObject, ItemPrefab);
			pos.x = 29;
			// Rows step down 50 units from y 77, so with no other children the first three sit at
			// 77, 27 and -23.
			pos.y = 77 - i1 * 50;
			t.transform.localPosition = pos;
			TopItem p = t.GetComponent<TopItem>();
			if (p != null)
			{
				p.SetData(rank);
			}
			UIDragObject o = t.GetComponent<UIDragObject>();
			if (o != null)
			{
				o.target = ItemParent;
			}
			i1++;
		}
	}

	private void OnCancel()
	{
		this.gameObject.SetActive(false);
	}
}
