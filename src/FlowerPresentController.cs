/*
 * Runs a panel that lists granted entries from a server grant list, shows bag totals and daily
 * get/grant counters, and builds one purchase cell per row of the FlowerExpend table. OnEnable
 * subscribes four Client events and then calls InitUI, and OnDisable removes the same handlers, so
 * the panel reacts to server pushes only while active. Choosing a cell opens a confirm box, and
 * confirming sends C2S_FLOWER_GRANT for the role held in Client.CurFlowerPresentRole. A
 * PresentFlower event hides the whole panel.
 */
using net_protocol;
using UnityEngine;

public class FlowerPresentController : MonoBehaviour {

	public UILabel				Lbl_GetNum;
	public UILabel				Lbl_PresentNum;
	public UILabel				Lbl_FlowerNum;
	public UILabel				Lbl_Totle;
	public UnityEngine.GameObject	MsgParent;
	public UnityEngine.GameObject	FlowerParent;


	void OnEnable()
	{
		Singleton<Client>.Instance.GetFlowerPresent += OnGetFlowerPresent;
		Singleton<Client>.Instance.DayCountUpdate		+= OnUpdateTimes;
		Singleton<Client>.Instance.PresentFlower			+= OnPresentFlower;
		Singleton<Client>.Instance.RefreshTotleFlower	+= OnRefreshTotleFlower;

		InitUI();
	}

	void OnDisable()
	{
		Singleton<Client>.Instance.GetFlowerPresent	-= OnGetFlowerPresent;
		Singleton<Client>.Instance.DayCountUpdate		-= OnUpdateTimes;
		Singleton<Client>.Instance.PresentFlower		-= OnPresentFlower;
		Singleton<Client>.Instance.RefreshTotleFlower	-= OnRefreshTotleFlower;
	}

	void OnPresentFlower()
	{
		gameObject.SetActive(false);
	}

	void OnRefreshTotleFlower(int count)
	{
		// Lbl_Totle takes the count pushed by the event, while Lbl_FlowerNum is recomputed from
		// the bag; both use text E_CT_7330.
		Lbl_Totle.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7330), count);
	}

	void OnGetFlowerPresent(S2CGrantFlowerList data)
	{
		if(data == null)
		{
			return;
		}

		// Old rows are removed first, so a repeated list replaces the rows instead of adding to
		// them.
		if(MsgParent.transform.GetChildCount() > 0)
		{
			NGUITools.RemoveChild(MsgParent.transform);
		}

		// num counts only rows actually placed, so skipped ungranted items leave no gaps: rows go
		// at y = 80, 0, -80 and so on.
		int num = 0;
		for(int i = 0;i < data.item.Count;i++)
		{
			if(!data.item[i].grant)
			{
				continue;
			}

			var s = string.Format(CDataMgr.GetText(EClientText.E_CT_7313), data.item[i].role_friend_name_, data.item[i].flower_count, data.item[i].exp);
			string str = string.Empty;
			// log_time is handled as seconds: 1800 gives 0 hours and text E_CT_7315, 7200 gives 2
			// hours and E_CT_7316, and 90000 gives 25 hours, 1 day and E_CT_7317.
			int login_hour=data.item[i].log_time/3600; 
			int login_day=login_hour/24; 
			if(login_hour <= 0)
			{
				str = CDataMgr.GetText(EClientText.E_CT_7315);
			}
			else if(login_day <= 0)
			{
				str = string.Format(CDataMgr.GetText(EClientText.E_CT_7316), login_hour);
			}
			else
			{
				str = string.Format(CDataMgr.GetText(EClientText.E_CT_7317), login_day);
			}
			
			GameObject msgItem = (GameObject)Resources.Load("Prefab/UI/Flower/FlowerPmsgCell", typeof(GameObject));
			if(msgItem != null)
			{
				GameObject msg = NGUITools.AddChild(MsgParent, msgItem);
				msg.transform.localScale = Vector3.one;
				msg.transform.localPosition = new Vector3(0, 80 - 80 * num, -1);
				FlowerPmsgCell item = msg.GetComponent<FlowerPmsgCell>();
				if(item)
				{
					item.SetData(s, str);
				}
				UIDragObject drag = msg.GetComponent<UIDragObject>();
				if(drag != null)
				{
					drag.target = MsgParent.transform;
				}
				num++;
			}
		}

		// The bag total label is refreshed after each grant list arrives.
		SetFlowerLbl();
	}

	void OnUpdateTimes(DayCountEnum daycount)
	{
		if(daycount == DayCountEnum.FLOWER_PER_DAY_GET)
		{
			// Shows today's count against the cap from row 1 of the FlowerNum table, as NGUI
			// colour markup such as [00ff00]3[-]/10; the cap stays 0 when the table isn't loaded.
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

	void InitUI()
	{
		SetFlowerLbl();
		SetFlowerCellList();
	}

	void SetFlowerLbl()
	{
		Lbl_FlowerNum.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7330), GetTotleFlower());
	}

	int GetTotleFlower()
	{
		// Sums m_nQuantity over every main-bag slot whose item has function 515; empty slots are
		// skipped, so an empty bag gives 0.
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
		return totle;
	}

	void SetFlowerCellList()
	{
		if(FlowerParent.transform.GetChildCount() > 0)
		{
			NGUITools.RemoveChild(FlowerParent.transform);
		}

		if(CDataMgr.FlowerExpend != null)
		{
			for(int i = 0;i < CDataMgr.FlowerExpend.GetRecordCount();i++)
			{
				WDBSheetLine data = CDataMgr.FlowerExpend.GetDataByNumber(i);
				if(data == null)
				{
					continue;
				}

				int id = data.GetData<int>(WDB_FlowerExpend.ID);
				int num = data.GetData<int>(WDB_FlowerExpend.Flower);
				int costtype = data.GetData<int>(WDB_FlowerExpend.MoneyType);
				int costNum = data.GetData<int>(WDB_FlowerExpend.Expend);
				// The exp value is computed from the player's level when the cell is built and
				// stays fixed until the list is built again.
				int Flowerexp = WDB_FlowerExp.GetFlowerExp(Client.ClientRole.level, id, true);

				string icon = data.GetData<string>(WDB_FlowerExpend.Icon);

				GameObject cellItem = (GameObject)Resources.Load("Prefab/UI/Flower/FlowerCell", typeof(GameObject));
				if(cellItem != null)
				{
					GameObject cell = NGUITools.AddChild(FlowerParent, cellItem);
					cell.transform.localScale = Vector3.one;
					// Cells are laid out left to right, so the first three table rows sit at x =
					// -260, 0 and 260.
					cell.transform.localPosition = new Vector3(-260 + 260 * i, 0, 0);
					FlowerCell item = cell.GetComponent<FlowerCell>();
					if(item != null)
					{
						item.SetData(id, num, costtype, costNum, Flowerexp, icon, (_type, _num, _costTP, _costNum, _exp) => {
							MessageBox b = new MessageBox();
							string s = string.Format(CDataMgr.GetText(EClientText.E_CT_7335), _costNum.ToString() + FlowerCell.GetCostStr(_costTP), Singleton<Client>.Instance.CurFlowerPresentName, _num, _exp);
							// A cost of zero or less switches to text E_CT_7341, which leaves out
							// the cost string.
							if(_costNum <= 0)
							{
								s = string.Format(CDataMgr.GetText(EClientText.E_CT_7341), Singleton<Client>.Instance.CurFlowerPresentName, _num, _exp);
							}
							b.Show(s, gameObject, () => {
								// The bag is checked again when the player confirms, not when the
								// cell was built, so a total that has dropped to 0 shows tip
								// E_CT_7336 instead of sending.
								if(GetTotleFlower() > 0)
								{
									C2SSendFlower fl = new C2SSendFlower();
									fl.role_id_to = Singleton<Client>.Instance.CurFlowerPresentRole;
									fl.type = _type;
									Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FLOWER_GRANT, fl);
								}
								else
								{
									Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7336), 1);
								}
							},
							null
							);
							});
					}
				}
			}
		}
	}
}
