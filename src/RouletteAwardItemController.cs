/*
 * Shows one award-level row. SetData sets the level, the claim button state and the item rewards,
 * OnObtainGift sends a claim request, and the client's award event disables the button on the row
 * whose level matches.
 */
using UnityEngine;
using System.Collections.Generic;

//拉兹罗抽奖封号面板
public class RouletteAwardItemController : MonoBehaviour
{
	public UIImageButton									m_obtainBtn;
	public GameObject										m_awardPrefab;
	public GameObject										m_awardParent;
	public UILabel											m_btnLabel;
	public UILabel											m_levelLabel;
	private int												m_level = 0;

	void Awake()
	{
		Singleton<Client>.Instance.GetRouletteAward += new Client.OnGetRouletteAward(RestBtn);
	}
	
	void OnDestroy()
	{
		Singleton<Client>.Instance.GetRouletteAward -= new Client.OnGetRouletteAward(RestBtn);
	}

	//设置面板数据
	public void SetData(int level, int btnFlag, List<net_protocol.PBAward> awards)
	{
		m_level = level;
		m_levelLabel.text = string.Format("{0:d}{1}", m_level, CDataMgr.GetText(EClientText.E_CT_3246));
		// Flag 2 shows the E_CT_3029 text and disables the button; otherwise the button is enabled
		// only when the score reaches the level, so level 50 with score 30 stays disabled.
		if(btnFlag == 2)
		{
			m_btnLabel.text = CDataMgr.GetText(EClientText.E_CT_3029);
			m_obtainBtn.enable = false;
		}
		else
		{
			m_btnLabel.text = CDataMgr.GetText(EClientText.E_CT_3030);
			if(Client.RouletteMgr.MyScore >= level)
			{
				m_obtainBtn.enable = true;
			}
			else
			{
				m_obtainBtn.enable = false;
			}
		}
		
		ClearData();
		foreach(net_protocol.PBAward t_info in awards)
		{
			// Only type 3 awards become cells, with param1 as the item id and param2 as the count.
			if(t_info.type == 3)
			{
				AddItem((int)t_info.param1, t_info.param2);
			}
		}

		UIGrid uiGrid = m_awardParent.GetComponent<UIGrid>();
		uiGrid.repositionNow = true;
	}
	
	//清空面板
	void ClearData()
	{
		ItemCellProto[] items = m_awardParent.GetComponentsInChildren<ItemCellProto>(true);
		for(int i = 0;i < items.Length;++i)
		{
			// Removed at once so the grid reposition below sees only the new cells.
			GameObject.DestroyImmediate(items[i].gameObject);
		}
	}

	void AddItem(int itemId, int count)
	{
		if(itemId > 0)
		{
			GameObject gameObj = NGUITools.AddChild(m_awardParent, m_awardPrefab);
			ItemCellProto itemProto = gameObj.GetComponent<ItemCellProto>();
			itemProto.SetItemProto(itemId);
			if(count > 0)
			{
				itemProto.SetItemCountAdColor(count);
			}
		}
	}

	//领取奖品
	void OnObtainGift()
	{
		if (m_level > 0)
		{
			CClientSendMessage.SendRouletteAwardGet(m_level);
		}
	}

	void RestBtn(int level)
	{
		// Every row listens to the same event, so the level check picks out the claimed row.
		if(m_level == level)
		{
			m_obtainBtn.enable = false;
			m_btnLabel.text = CDataMgr.GetText(EClientText.E_CT_3029);
			TextTip.Add("Prefab/UI/TextTip", m_obtainBtn.gameObject, CDataMgr.GetText(7087), Color.green, Vector3.zero);
		}
	}
}
