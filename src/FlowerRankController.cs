/*
 * Runs a two-page flower panel: page 0 lists the player's grant messages and two selection
 * toggles, and page 1 shows the flower ranking. OnEnable fills the bag total, requests the flower
 * list with value 1 and the rank list, and subscribes seven Client events that OnDisable removes
 * again. Incoming lists rebuild row objects from prefabs under MsgParent or RankParent. Message
 * cells are also kept in mMsgList so friend updates and page turns can redraw them. The toggles
 * form a two-bit mask in mCurSelState that changes only when the server reports it back.
 */
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

public class FlowerRankController : MonoBehaviour {
	
	public UIPageController			PageContro;
	public UIRadioLableButton 		FirstBtn;
	public UIRadioLableButton 		SecondBtn;
	public			GameObject		MsgParent;
	public 			GameObject		RankParent;
	public 			UILabel			Lbl_GetNum;
	public			UILabel			Lbl_PresentNum;
	public			UILabel			Lbl_FlowerNum;
	public			UILabel			Lbl_TiShi;
	public			UILabel			Lbl_RankNum;
	public			UILabel			Lbl_Flower;
	public			UILabel			Lbl_Totle;
	public 			UIImageButton 	SortBtn;
	public			UISprite		SelOne;
	public			UISprite		SelTwo;
	
	/// <summary>
	/// Holds the cells created by the last flower list, in row order; OnDisable sets it to null and
	/// OnEnable creates it again.
	/// </summary>
	List<FlowerMyMsgCell> mMsgList = new List<FlowerMyMsgCell>();
	
	/// <summary>
	/// Bit 1 drives SelOne and bit 2 drives SelTwo; the value comes from the list's forbid_flag or
	/// from a RefreshFlowerSel push.
	/// </summary>
	private int mCurSelState 	= 0;
	private int mCurPage		= 0;  
	
	/// <summary>
	/// Holds the latest rank reply, which OnSortBtn and page turns reuse without sending a new
	/// request.
	/// </summary>
	S2CRankListWithRoleData mRankData = new S2CRankListWithRoleData();

	void OnEnable()
	{
		// OnDisable nulls both fields, so a re-enabled panel must recreate them before any handler
		// uses them.
		if(mMsgList == null)
		{
			mMsgList = new List<FlowerMyMsgCell>();
		}
		if(mRankData == null)
		{
			mRankData = new S2CRankListWithRoleData();
		}

		SetFlowerLbl();
		OnRefreshSelBtn(mCurSelState);

		// This sends value 1, while OnFlowerPresentCheck requests the same list with 0.
		var data=new PBInt();
		data.int_value=1;
		Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FLOWER_LIST, data);
		
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_RANK_FLOWER);
		
		Singleton<Client>.Instance.GetFlowerPresent 		+= OnGetFlowerPresent;	
		Singleton<Client>.Instance.DayCountUpdate		+= OnUpdateTimes;
		Singleton<Client>.Instance.GetFlowerRank			+= OnGetFlowerRank;
		Singleton<Client>.Instance.FlowerAddFriend		+= OnFlowerAddFriend;
		Singleton<Client>.Instance.FlowerPresentCheck	+= OnFlowerPresentCheck;
		Singleton<Client>.Instance.RefreshTotleFlower	+= OnRefreshTotleFlower;
		Singleton<Client>.Instance.RefreshFlowerSel		+= OnRefreshSelBtn;
	}

	void OnDisable()
	{
		Singleton<Client>.Instance.GetFlowerPresent 		-= OnGetFlowerPresent;	
		Singleton<Client>.Instance.DayCountUpdate		-= OnUpdateTimes;
		Singleton<Client>.Instance.GetFlowerRank			-= OnGetFlowerRank;
		Singleton<Client>.Instance.FlowerAddFriend		-= OnFlowerAddFriend; 
		Singleton<Client>.Instance.FlowerPresentCheck	-= OnFlowerPresentCheck;
		Singleton<Client>.Instance.RefreshTotleFlower	-= OnRefreshTotleFlower;
		Singleton<Client>.Instance.RefreshFlowerSel		-= OnRefreshSelBtn;

		// The list is cleared but the message row objects under MsgParent stay until the next
		// flower list replaces them.
		if(mMsgList != null)
		{
			mMsgList.Clear();
			mMsgList = null;
		}

		if(mRankData != null)
		{
			mRankData = null;
		}
	}

	void OnRefreshSelBtn(int state)
	{
		mCurSelState = state;
		// For example, state 3 shows both marks, state 2 shows only SelTwo, and state 0 hides
		// both.
		SelOne.gameObject.SetActive((mCurSelState & 1) == 1);
		SelTwo.gameObject.SetActive((mCurSelState & 2) == 2);
	}
	
	void OnRefreshTotleFlower(int count)
	{
		Lbl_Totle.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7330), count);
	}
	
	void OnFlowerPresentCheck()
	{
		// Requests the list with value 0 and then opens the FlowerPresent UI node.
		var data=new PBInt();
		data.int_value=0;
		Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FLOWER_LIST, data);
		
		Client.DoUINodeShow("FlowerPresent", true);
	}
	
	void OnFlowerAddFriend(PBFriend data)
	{
		if(data == null)
		{
			return;
		}

		// Each cell whose friend id matches gets a fresh item that copies its other fields, sets
		// is_friend, sets online from is_online == 1 and takes the name from the friend record.
		foreach(FlowerMyMsgCell item in mMsgList)
		{
			if(item.CellData.role_friend_id == data.roleId)
			{
				S2CGrantFlowerItem newData = new S2CGrantFlowerItem();
				newData.exp 				= item.CellData.exp;
				newData.flower_count 		= item.CellData.flower_count;
				newData.grant 			= item.CellData.grant;
				newData.is_friend 		= true;
				newData.is_online 		= data.is_online == 1 ? true : false;
				newData.log_time 		= item.CellData.log_time;
				newData.role_friend_id 	= data.roleId;
				newData.role_friend_name_ = data.role_name;

				item.SetData(newData);
			}
		}

	}	
	
	void OnGetFlowerPresent(S2CGrantFlowerList data)
	{
		if(data == null)
		{
			return;
		}

		// The server's forbid_flag overwrites the local selection mask before the rows are
		// rebuilt.
		mCurSelState = data.forbid_flag;
		OnRefreshSelBtn(mCurSelState);

		if(MsgParent.transform.GetChildCount() > 0)
		{
			NGUITools.RemoveChild(MsgParent.transform);
		}
		mMsgList.Clear();
		 
		for(int i = 0;i < data.item.Count;i++)
		{	
			GameObject msgItem = (GameObject)Resources.Load("Prefab/UI/Flower/FlowerMyMsgCell", typeof(GameObject));
			if(msgItem != null)
			{
				GameObject msg = NGUITools.AddChild(MsgParent, msgItem);
				msg.transform.localScale = Vector3.one;
				// Rows step down 80 units from y = 120, giving 120, 40, -40 and so on; only cells
				// that have a FlowerMyMsgCell component enter mMsgList.
				msg.transform.localPosition = new Vector3(0, 120 - 80 * i, 0);
				FlowerMyMsgCell item = msg.GetComponent<FlowerMyMsgCell>();
				if(item != null)
				{
					item.SetData(data.item[i]);
					mMsgList.Add(item);
				}
							
				UIDragObject drag = msg.GetComponent<UIDragObject>();
				if(drag != null)
				{
					drag.target = MsgParent.transform;
				}
							
				TransDragEvents transEvent = msg.GetComponent<TransDragEvents>();
				if(transEvent != null)
				{
					// Message rows pass their drags to page 0 of PageContro, and rank rows pass
					// theirs to page 1.
					transEvent.target = PageContro.pages[0];
				}
			}
		}
	}
	
	void OnUpdateTimes(DayCountEnum daycount)
	{
		if(daycount == DayCountEnum.FLOWER_PER_DAY_GET)
		{
			int getNum = Client.QueryDayCountByType(DayCountEnum.FLOWER_PER_DAY_GET);
			int maxNum = 0;
			if(CDataMgr.FlowerNum != null)
			{
				maxNum = CDataMgr.FlowerNum.GetData<int>(1, WDB_FlowerNum.AcceptNumber);
			}		
			Lbl_GetNum.text = string.Format("[{0}]{1}{2}", "00ff00", getNum, "[-]") + "/" + maxNum.ToString();	
		}

		if(daycount == DayCountEnum.FLOWER_PER_DAY_PRESENT)
		{
			int getNum = Client.QueryDayCountByType(DayCountEnum.FLOWER_PER_DAY_PRESENT);
			int maxNum = 0;
			if(CDataMgr.FlowerNum != null)
			{
				maxNum = CDataMgr.FlowerNum.GetData<int>(1, WDB_FlowerNum.GrantNumber);
			}		
			Lbl_PresentNum.text = string.Format("[{0}]{1}{2}", "00ff00", getNum, "[-]") + "/" + maxNum.ToString();	
		}
	}
	
	void OnGetFlowerRank(S2CRankListWithRoleData data)
	{
		if(data == null)
		{
			return;
		}

		mRankData = data;

		// A rank index of 0 or less leaves the rank label blank.
		Lbl_RankNum.text = mRankData.role_rank_index > 0 ? mRankData.role_rank_index.ToString() : string.Empty;
		Lbl_Flower.text = mRankData.role_rank_value.ToString();

		RefreshRankUI(mRankData);
		CreateRankList(data, true);
	}

	void RefreshRankUI(S2CRankListWithRoleData data)
	{
		// Shows tip E_CT_7026 only when the player's index is above 500, and blank text otherwise.
		Lbl_TiShi.text = data.role_rank_index > 500 ? CDataMgr.GetText(EClientText.E_CT_7026) : string.Empty;
	}

	void CreateRankList(S2CRankListWithRoleData data, bool bPre)
	{
		if(data == null)
		{
			return;
		}

		if(RankParent.transform.GetChildCount() > 0)
		{
			NGUITools.RemoveChild(RankParent.transform);
		}

		// Stopping the spring and zeroing the position makes a rebuilt list start at the origin,
		// not where the previous list was dragged or animating to.
		SpringPosition spring = RankParent.transform.GetComponent<SpringPosition>();
		if(spring != null)
		{
			spring.enabled = false;
		}
		RankParent.transform.localPosition = Vector3.zero;

		// When bPre is true the main rank_rows list is drawn; when false, as OnSortBtn passes,
		// rank_data_extra is drawn instead. If either path has a null link, no rows are drawn once
		// the old ones are cleared.
		if(bPre)
		{
			if(data.rank_data != null && data.rank_data.rank_list != null && data.rank_data.rank_list.rank_rows != null)
			{
				for(int i = 0;i < data.rank_data.rank_list.rank_rows.Count;i++)
				{
					AddRankCell(i, data.rank_data.rank_list.rank_rows[i]);
				}
			}
		}
		else
		{
			if(data.rank_data_extra != null && data.rank_data_extra.rank_rows != null)
			{
				for(int i = 0;i < data.rank_data_extra.rank_rows.Count;i++)
				{
					AddRankCell(i, data.rank_data_extra.rank_rows[i]);
				}
			}
		}
	}

	void AddRankCell(int index, S2CRankRowData data)
	{
		GameObject cellItem = (GameObject)Resources.Load("Prefab/UI/Flower/FlowerRankCell", typeof(GameObject));
		if(cellItem != null)
		{
			GameObject cell = NGUITools.AddChild(RankParent, cellItem);
			cell.transform.localScale = Vector3.one;
			// Rows step down 50 units from y = 115, so index 2 sits at y = 15.
			cell.transform.localPosition = new Vector3(0, 115 - 50 * index, -1);
			FlowerRankCell item = cell.GetComponent<FlowerRankCell>();
			if(item != null)
			{
				item.SetData(data.rank_index.ToString(), data.obj_id, data.obj_name, data.rank_value.ToString());
			}

			UIDragObject drag = cell.GetComponent<UIDragObject>();
			if(drag != null)
			{
				drag.target = RankParent.transform;
			}
			
			TransDragEvents transEvent = cell.GetComponent<TransDragEvents>();
			if(transEvent != null)
			{
				transEvent.target = PageContro.pages[1];
			}

		}
	}

	void SetFlowerLbl()
	{
		// Sums the quantities of main-bag items with function 515, the same sum the present panel
		// uses.
		int totle = 0;
		var bag = Client.Inventory.GetMainBag();
		for (var i = 0; i < bag.GetCapability(); ++i)
		{
			var item = bag.LookItem(i);
			if (item == null)
				continue;
			if (item.GetFunction() == 515)
				totle += item.m_nQuantity;
		}
		Lbl_FlowerNum.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7330), totle);
	}

	void OnFirstBtnActive()
	{
		mCurPage = 0;
		PageContro.SimulatorOnClickTurnPageWithoutButton(mCurPage);
		OnRefreshSelBtn(mCurSelState);
	}

	void OnSecondBtnActive()
	{
		mCurPage = 1;
		PageContro.SimulatorOnClickTurnPageWithoutButton(mCurPage);
	}

	void OnTurnPage(int page)
	{
		mCurPage = page;
		ChangePageBtnState(page);
		// Page 0 redraws each cell from its own CellData so that changes made while away show up;
		// page 1 only refreshes the rank tip.
		if(mCurPage == 0)
		{
			OnRefreshSelBtn(mCurSelState);

			if(mMsgList != null && mMsgList.Count > 0)
			{
				foreach(FlowerMyMsgCell msg in mMsgList)
				{
					msg.SetData(msg.CellData);
				}
			}
		}
		else
		{
			RefreshRankUI(mRankData);
		}
	}

	void ChangePageBtnState(int page)
	{
		FirstBtn.Set(page == 0);
		SecondBtn.Set(page == 1);
	}

	void OnFriendBtn()
	{
		Client.DoUINodeShow("Friends", true);
	}

	void OnSortBtn()
	{
		CreateRankList(mRankData, false);
	}

	void OnSel1Btn()
	{
		// Toggles bit 1 by sending the mask with that bit cleared or set: state 3 sends 2 and
		// state 2 sends 3. Nothing changes locally until the server pushes the new mask back.
		if((mCurSelState & 1) == 1)
		{
			SendSelMsg(mCurSelState & 2);
		}
		else
		{
			SendSelMsg(mCurSelState | 1);
		}
	}

	void OnSel2Btn()
	{
		// Toggles bit 2 the same way: state 3 sends 1 and state 1 sends 3.
		if((mCurSelState & 2) == 2)
		{
			SendSelMsg(mCurSelState & 1);
		}
		else
		{
			SendSelMsg(mCurSelState | 2);
		}
	}

	void SendSelMsg(int data)
	{
		var req=new PBInt();
		req.int_value=data;
		Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FLOWER_FORBID, req);
	}
}
