/*
 * Lists gangs in a table view so the player can pick one and apply to join it. The list is copied
 * from the gang manager's dictionary on enable and again whenever the client raises
 * RefreshGangList, and the table pulls rows through the two data source methods, which reuse
 * pooled cells or build new ones from the prefab. Clicking a cell stores its gang ID and moves the
 * highlight sprite onto it. The join button then sends an application for that ID and marks it
 * applied in every cell and in the manager.
 */
using UnityEngine;
using System.Collections.Generic;

using net_protocol;

public class GangInfoGetControler : MonoBehaviour, ILKUITableViewDataSourceInterface
{
	public GameObject	GangJoinButton;				//申请加入按钮
	public GangTableView	gangTableView;				//TABLEview
	public GameObject			gangSelectedBgSprite;		//选择背景
	public GameObject			gangInfoPerfab;				//Gang信息的模板；
	
	/// <summary>
	/// Zero means nothing is selected. OnJoinGang refuses to send while it is zero, and each cell
	/// compares its gang to it to know whether it is the selected one.
	/// </summary>
	private long					mCurGangID;					//选择的公会ID；
	List<PBGang>		gangList = new List<PBGang>();
	
	/// <summary>
	/// Set when a page request goes out and cleared by OnDoGetExtraGanginfo, so only one page
	/// request is outstanding at a time.
	/// </summary>
	bool					mIsRequestNextPage = false;	//请求稍后页数据
	int						mPageNum = 1;				//请求的页数

	void Awake()
	{
		gangTableView.dataSource = this;

		Button.SetDelegateToButton (GangJoinButton, delegate() {	OnJoinGang();	});
	}

	void OnEnable()
	{
		// Filled before ReloadData so the row count is right; OnDisable empties it, so enabling
		// again does not duplicate rows.
		gangList.AddRange (Client.gangManager.GangDictionList.Values);
		gangTableView.ReloadData ();

		Helper.SetGameObjVisible (gangSelectedBgSprite, false);

		mPageNum = 1;
		mIsRequestNextPage = false;
		mCurGangID = 0;
		mPageNum = 1;

		Singleton<Client>.Instance.RefreshGangList += OnDoGetExtraGanginfo;
	}

	void OnDisable()
	{
		gangList.Clear();
		Singleton<Client>.Instance.RefreshGangList -= OnDoGetExtraGanginfo;
	}

	void OnDoGetExtraGanginfo()
	{
		mIsRequestNextPage = false;

		// Rebuilt from the manager rather than appended, so the rows mirror whatever the manager
		// holds now.
		gangList.Clear();
		gangList.AddRange(Client.gangManager.GangDictionList.Values);
		gangTableView.UpdateTableViewAtCurrentIndex();
	}

	//Request Next page Data;
	private void ReqestNextPageData()
	{
		if (mIsRequestNextPage)
		{
			return;
		}

		mIsRequestNextPage = true;
		// Incremented before sending, so the first request after OnEnable asks for page 2.
		mPageNum++;
		CClientSendMessage.SendGangGetList(mPageNum);
		Client.DoTishiCentre(0, CDataMgr.GetText(9048), 0);
	}

	//Show Selected Background Sprite; 
	public void OnShowSelectedBg(GangInfoController giCon)
	{
		Helper.SetGameObjVisible (gangSelectedBgSprite, true);
		Transform _curGangObj = giCon.transform;
		// Places the highlight at the cell's local x and y, raised 3 units, keeping its own z.
		gangSelectedBgSprite.transform.localPosition = new Vector3(_curGangObj.localPosition.x, _curGangObj.localPosition.y + 3f, gangSelectedBgSprite.transform.localPosition.z);
	}

	//Selected Gang;
	public void OnClickToSelected(GangInfoController giCon)
	{
		Helper.SetGameObjVisible (gangSelectedBgSprite, true);
		OnShowSelectedBg (giCon);
		mCurGangID = giCon.gangID;
	}

	//Join To Gang;
	void OnJoinGang()
	{
		Debug.Log ("join to gang!!:" + mCurGangID);

		if (mCurGangID == 0)
		{
			Client.DoTishiCentre (0, CDataMgr.GetText (9031), 0);
			
			return;//没有选中公会
		}
		CClientSendMessage.SendGangApply (mCurGangID);
		SetGangInFoApplied (mCurGangID);
	}
	
	//Send To Jion Gang;
	private void SetGangInFoApplied(long id)
	{
		// Reaches every object under the table that has ChangedToApplied; DontRequireReceiver
		// avoids errors for objects without it.
		gangTableView.BroadcastMessage("ChangedToApplied", id, SendMessageOptions.DontRequireReceiver);
		Client.gangManager.AddGangInApplyList(id);
	}
	
	public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
	{
		//基础CELL属性配置
		LKUITableViewCell cell = tableView.GetUnactivedCell ("GangItem");
		PBGang gi = gangList[index];
		
		if (cell == null)
		{
			// No free pooled "GangItem" cell, so a new one is made from the prefab.
			cell = (Instantiate (gangInfoPerfab) as GameObject).GetComponent<LKUITableViewCell>();	
		}
		
		if (cell != null)
		{
			GangInfoController giCon = cell.GetComponent<GangInfoController>();
			giCon.index = index;

			// Every call resets the applied and selected flags, so a reused cell keeps no state
			// from its previous row.
			giCon.SetData(gi, Client.gangManager.HaveApplyThisGang(gi.gang_id), mCurGangID == gi.gang_id);
			giCon.ParentController = this;
		}
		
		return cell;
	}
	
	public int NumberOfRowsForTableView(LKUITableView tableView)
	{
		
		return gangList.Count;
	}	
}
