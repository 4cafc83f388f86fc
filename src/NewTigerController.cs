/*
 * NewTigerCellController shows one gift item with its cost, sends a claim request, and shows a tip
 * when the claim succeeds. NewTigerController fills its cells from the NewTiger sheet rows, taking
 * column 0 as the index, 1 as the cost and 2 as the item id. It also refreshes the slot machine
 * daily count label on day count events.
 */
using UnityEngine;
using net_protocol;

/// <summary>
/// 机台赠送的礼物
/// </summary>
public class NewTigerCellController : MonoBehaviour {
	public UILabel m_tigerCost;
	public UITexture  m_logo ;
	public UISprite m_diamond;
	public GameObject m_btn;
	private int mIndex;
	private CItem mItem;

	void Awake(){
		// Subscribes in Awake and unsubscribes in OnDestroy, so the shared client never calls back
		// into a destroyed cell.
		Singleton<Client>.Instance.NewTigerObtainSucc += ObtainSuccess;
	}

	void OnDestroy(){
		Singleton<Client>.Instance.NewTigerObtainSucc -= ObtainSuccess;
	}

	public void SetData(int index, int itemID, int cost){
		mIndex = index;

		mItem = new CItem();
		mItem.Init (itemID, 0, 0, string.Empty);
		
		if (m_logo != null && mItem != null) {
			m_logo.material = Singleton<TextureMgr>.Instance.GetMaterial (mItem.GetIcon (),m_logo);					
		}
		if(m_tigerCost != null && m_diamond != null){
			// A cost of 0 empties the label and hides the diamond icon, and any other cost shows
			// the number with the icon.
			if(cost == 0){
				//免费 
				m_tigerCost.text = string.Empty;
				m_diamond.enabled = false;				
			}else{
				m_tigerCost.text = cost.ToString();
				if(!m_diamond.enabled){
					m_diamond.enabled = true;
				}				
			}
		}
	}

	/// <summary>
	/// 领取
	/// </summary>
	private void OnObtainGift(){
		// Sends a request only for an index above 0, so a cell that SetData never reached sends
		// nothing.
		if(mIndex > 0){
			CClientSendMessage.SendNewTigerObtain (mIndex);
		}
	}

	/// <summary>
	/// 领取成功回调
	/// </summary>
	private void ObtainSuccess(int index){
		// Every cell gets the success event, and only the cell whose index matches shows the tip.
		if(index != mIndex || mItem == null){
			return;
		}
		string itemName = string.Format(CDataMgr.GetText(EClientText.E_CT_3415), mItem.GetColorName()); 
		TextTip.Add("Prefab/UI/TextTip", m_btn, itemName, Color.green, Vector3.zero);
	}

	void OnShowItemTips(){
		Client.DoItemTooltips (mItem, m_logo.transform.position, m_logo.transform.localScale.x / 2);
	}
}


public class NewTigerController : MonoBehaviour {

	public UILabel m_tigerCount;
	/// <summary>
	/// 机台三个赠送的物品
	/// </summary>
	public NewTigerCellController[] m_tigerGifts;

	void Awake () {
		Singleton<Client>.Instance.DayCountUpdate += OnUpdateTimes;
		Singleton<Client>.Instance.DayCountReset += UpdateTimes;
	}

	void OnDestroy () {
		Singleton<Client>.Instance.DayCountUpdate -= OnUpdateTimes;
		Singleton<Client>.Instance.DayCountReset -= UpdateTimes;
	}

	void Start(){
		//更新次数
		m_tigerCount.text = string.Format(CDataMgr.GetText(3414), Client.QueryDayCountByType (DayCountEnum.DC_SLOT_MACHINE));
		int giftCount = m_tigerGifts.Length;
		int dataCount = CDataMgr.NewTiger.GetRecordCount();
		// Rows beyond the number of cells are skipped, and cells beyond the number of rows keep no
		// data.
		for(int i = 0; i < dataCount; ++i){
			if(i < giftCount){
				NewTigerCellController tc = m_tigerGifts[i];
				WDBSheetLine data = CDataMgr.NewTiger.GetDataByNumber(i);
				if(tc != null && data != null){
					int index = data.GetData<int>(0);
					int cost = data.GetData<int>(1);
					int itemID = data.GetData<int>(2);
					tc.SetData(index, itemID, cost);
				}
			}
		}
	}

	/// <summary>
	/// 更新领取次数
	/// </summary>
	void OnUpdateTimes(DayCountEnum daycount){
		if(daycount == DayCountEnum.DC_SLOT_MACHINE){
			m_tigerCount.text = string.Format(CDataMgr.GetText(3414), Client.QueryDayCountByType (DayCountEnum.DC_SLOT_MACHINE));
		}
	}

	/// <summary>
	/// The reset event has no argument, so it is forwarded as a slot machine update.
	/// </summary>
	void UpdateTimes(){
		OnUpdateTimes (DayCountEnum.DC_SLOT_MACHINE);
	}
}
