/*
 * Drives the main gang panel. On enable it hides the sub panels, subscribes to six client gang
 * events, requests the member list and binds the buttons by array index. When the member list
 * arrives the member labels, basic gang labels and button visibility are set in that order and the
 * apply list is requested; later events refresh the member count, basic labels, buttons,
 * contribution label or pop button. Button visibility depends on gang level and the player's
 * position, and labels come from the gang manager and the level-exp table. OnDisable removes all
 * six subscriptions.
 */
using UnityEngine;
using net_protocol;

public class GangMainUIcontroller : MonoBehaviour
{
	public GameObject ManagerUI;
	/// <summary>
	/// Fixed slots: 0 pray, 1 level up, 2 manage, 3 contribute, 4 other gangs, 5 disband or quit, 6
	/// shop, 7 building, 8 passive skill buff shop.
	/// </summary>
	public GameObject[] Btns;

	public UILabel	lblContibutionNow;

	public UILabel lblGangPrestige;
	public UILabel lblGangPrestigeValue;

	public UILabel lblName;
	public UILabel lblLevel;
	public UILabel lblPeopleCount;
	public UILabel lblMasterName;
	public UIInput GongGaoInput;
	public UILabel lblPeopleMax;
	public UILabel lblExpNeed;
	
	public GameObject MemberInfoUI;
	/// <summary>
	/// Minimum gang level for showing the buff shop button Btns[8], read from GvG config row 1 on
	/// each enable.
	/// </summary>
	int					m_buffLevel = 0;


	public GameObject			PopBtn;
	public GangButtonPopList	ChooseBtn;

	public UILabel				QuitOrDisBand;
	public GameObject			m_passiveSkill;

	void OnEnable()
	{
		m_buffLevel = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.BuffLevel);

		Helper.SetGameObjVisible (ManagerUI, false);
		Helper.SetGameObjVisible (MemberInfoUI, false);
		Helper.SetGameObjVisible (PopBtn, false);
		Singleton<Client>.Instance.GangMemberList += OnDo_SetCurMemberlist;
		Singleton<Client>.Instance.GangRefreshMemberList += OnDO_RefreshMemberList;
		Singleton<Client>.Instance.GangRefreshBasicInfo += OnDO_SetBasicInfo;
		Singleton<Client>.Instance.GangMainBtnInfoRefresh += RefrshMainBtns;

		Singleton<Client>.Instance.GangPassiveSkillUpdateSucc += RefreshGangMoney;
		
		// The member list is requested on each enable; the panel is filled only when
		// GangMemberList is raised.
		CClientSendMessage.SendGetGangMemberList (Client.gangManager.CurGang.gang_id);


		Singleton<Client>.Instance.GangMessageList += setPops;

		Button.SetDelegateToButton (Btns[8], delegate(){ GangPassiveSkill();});
		Button.SetDelegateToButton (Btns[7], delegate(){ GangBuilding(); });
		Button.SetDelegateToButton (Btns[6], delegate(){ MiBao(); });
		// Buttons 5, 4 and 2 also call choose, which collapses the ChooseBtn pop list after their
		// action.
		Button.SetDelegateToButton (Btns[5], delegate(){ SendDisBandORQuit(); choose(5); });
		Button.SetDelegateToButton (Btns[4], delegate(){ SendOtherGang(); choose(4); });
		Button.SetDelegateToButton (Btns[3], delegate(){ SendContriButeGang(); });
		Button.SetDelegateToButton (Btns[2], delegate(){ SendManage();choose(2); });
		Button.SetDelegateToButton (Btns[1], delegate(){ LevelUp(); });
		Button.SetDelegateToButton (Btns[0], delegate(){ Enterpray();});
		Button.SetDelegateToButton (PopBtn , delegate(){ SendManage();});
		
	}
	
	void OnDo_SetCurMemberlist()
	{
		// The member panel becomes visible only once member data is in, and the apply list is
		// requested after the buttons are set.
		Helper.SetGameObjVisible (MemberInfoUI, true);
		SetLabelsDataAboutMembers();
		SetBasicLabel();
		RefrshMainBtns();
		CClientSendMessage.SendGangApplyList();

	}
	
	void OnDO_RefreshMemberList()
	{
		MemberInfoUI.GetComponent<UISliderPage>().PushPrefabInPage();
		lblPeopleCount.text = Client.gangManager.CurGangMembers.member.Count.ToString();
	}

	void OnDO_SetBasicInfo()
	{
		SetBasicLabel ();
	}

	void OnDisable()
	{
		Singleton<Client>.Instance.GangMemberList -= OnDo_SetCurMemberlist;
		Singleton<Client>.Instance.GangRefreshMemberList -= OnDO_RefreshMemberList;
		Singleton<Client>.Instance.GangRefreshBasicInfo -= OnDO_SetBasicInfo;
		Singleton<Client>.Instance.GangMessageList -= setPops;
		Singleton<Client>.Instance.GangMainBtnInfoRefresh -= RefrshMainBtns;

		Singleton<Client>.Instance.GangPassiveSkillUpdateSucc -= RefreshGangMoney;
	}

	void RefreshGangMoney(int skillID, int skillLevel)
	{
		// The skill parameters are ignored; only gang_exp is shown again in the contribution
		// label.
		PBGang	gangInfo = Client.gangManager.CurGang;

		if (gangInfo != null)
		{
			lblContibutionNow.text = gangInfo.gang_exp.ToString();
		}
	}

	void SetLabelsDataAboutMembers()
	{
		// If any of these four is missing, no label is touched.
		if (Client.gangManager.Me == null 
		    || Client.gangManager.CurGangMembers == null
		    || Client.gangManager.Master == null
		    || Client.gangManager.CurGangMembers.member == null )
		{return;}
		lblPeopleCount.text = Client.gangManager.CurGangMembers.member.Count.ToString();
		lblMasterName.text = Client.gangManager.Master.member_role_name;

		int PrestigeValue =0;
		if (Client.gangManager.CurGang!= null) PrestigeValue = Client.gangManager.CurGang.king_prestige;

		// The prestige caption and value show only for a positive king_prestige; zero or a missing
		// CurGang blanks both.
		if (PrestigeValue > 0)
		{
			lblGangPrestige.text = CDataMgr.GetText(EClientText.E_CT_3275);
			lblGangPrestigeValue.text = PrestigeValue.ToString();
		}
		else
		{
			lblGangPrestige.text = string.Empty;
			lblGangPrestigeValue.text = string.Empty;
		}

		// The main position sees text 8219, others 8218, matching the disband or quit split in
		// SendDisBandORQuit.
		if (Client.gangManager.Me.gang_position == PBGangPosition._GANG_POSITION_MAIN)
		{
			QuitOrDisBand.text = CDataMgr.GetText(8219);
		}
		else
		{
			QuitOrDisBand.text = CDataMgr.GetText(8218);
		}
	}

	void MiBao()
	{
		//Do EnterShop;
		Client.DoEnterShop ();
	}

	void GangBuilding()
	{
		Client.DoEnterGangBuilding ();
	}

	void GangPassiveSkill()			//公会buff商店
	{
		m_passiveSkill.SetActive (true);
	}
	void SetBasicLabel()
	{
		if(Client.gangManager.CurGang!=null)
		{
			lblName.text = Client.gangManager.CurGang.gang_name;
			lblContibutionNow.text = Client.gangManager.CurGang.gang_exp.ToString();
			lblLevel.text = Client.gangManager.CurGang.gang_level.ToString();
			GongGaoInput.text = Client.gangManager.CurGang.intro;
			lblPeopleMax.text = Client.gangManager.CurGang.member_total.ToString();
			// The row number is gang_level - 1, so a level 3 gang reads row 2; column 2 is shown
			// as exp needed and column 3 as the member cap.
			string expNeed = CDataMgr.GangLevelExp
				.GetDataByNumber(Client.gangManager.CurGang.gang_level-1)
					.GetData(2).ToString();

			
			// "-1" in the exp column shows "--" and hides the level-up button.
			if(expNeed=="-1")
			{
				lblExpNeed.text = "--";
				Helper.SetGameObjVisible(Btns[1],false);
				lblPeopleMax.text = CDataMgr.GangLevelExp.
					GetDataByNumber(Client.gangManager.CurGang.gang_level-1).GetData(3).ToString();
			}
			else
			{
				lblExpNeed.text = CDataMgr.GangLevelExp.
					GetDataByNumber(Client.gangManager.CurGang.gang_level-1).GetData(2).ToString();
				lblPeopleMax.text = CDataMgr.GangLevelExp.
					GetDataByNumber(Client.gangManager.CurGang.gang_level-1).GetData(3).ToString();
			}
		}
	}

	void SetBtnsVisbleByPosition()
	{
		if (Client.gangManager.Me == null) {return;}
		switch (Client.gangManager.Me.gang_position)
		{
		case  PBGangPosition._GANG_POSITION_MAIN:
			Helper.SetGameObjVisible(Btns[2],true);
			// The max level is column 1 of the last table row; the level-up button shows only
			// below it, so if that row holds 10, a level 10 gang hides it.
			int count = CDataMgr.GangLevelExp.GetRecordCount();
			int maxLevel = CDataMgr.GangLevelExp.GetDataByNumber<int>(count-1, 1);
			Helper.SetGameObjVisible(Btns[1],Client.gangManager.CurGang.gang_level<maxLevel);

			// Only the main position can edit the announcement input.
			GongGaoInput.enabled = true;
			
			break;
		case PBGangPosition._GANG_POSITION_ASSISTANT:
			// Other positions force the pop button hidden.
			Helper.SetGameObjVisibleIfNot(PopBtn , false);
			Helper.SetGameObjVisible(Btns[1],false);
			Helper.SetGameObjVisible(Btns[2],true);
			GongGaoInput.enabled = false;
			break;
		case PBGangPosition._GANG_POSITION_MEMBER:
			Helper.SetGameObjVisibleIfNot(PopBtn , false);
			Helper.SetGameObjVisible(Btns[2],false);
			Helper.SetGameObjVisible(Btns[1],false);
			GongGaoInput.enabled = false;
			break;
		}
	}

	void RefrshMainBtns()
	{
		// Shop from level 2, building from level 3, buff shop from m_buffLevel; position rules are
		// applied after, which may hide Btns[1] again.
		Helper.SetGameObjVisible(Btns[6],Client.gangManager.CurGang.gang_level > 1);
		Helper.SetGameObjVisible(Btns[7],Client.gangManager.CurGang.gang_level > 2);
		Helper.SetGameObjVisible(Btns[8],Client.gangManager.CurGang.gang_level >= m_buffLevel);
		SetBtnsVisbleByPosition ();
		choose (2);
		ChooseBtn.Reset ();
	}
	
	void SendDisBandORQuit()
	{
		if (Client.gangManager.Me == null) {return;}// 还没有拿到自己的列表 ，有时候打开UIpanel的时候 列表还没请求回来
		MessageBox	mb = new MessageBox ();
		if (Client.gangManager.Me.gang_position == PBGangPosition._GANG_POSITION_MAIN)
		{
			// Disbanding needs two confirmations, this box and then ConfirmDisBand's, before
			// SendGangDisBand; quitting needs one.
			mb.Show(
				CDataMgr.GetText(9004),
				this.gameObject,
				delegate() { ConfirmDisBand ();}, 
				null);
		}
		else
		{
			mb.Show (CDataMgr.GetText(9003), this.gameObject, delegate() { CClientSendMessage.SendGangQuit (); }, null);
		}
	}

	void ConfirmDisBand()
	{
		MessageBox mb = new MessageBox ();
		mb.Show (CDataMgr.GetText(9005), this.gameObject, delegate() { CClientSendMessage.SendGangDisBand ();}, null);
	}

	void SendOtherGang()
	{
		// The manager's list is cleared before page 1 is requested, so the other-gangs list starts
		// empty.
		Client.gangManager.ClearGangList ();
		CClientSendMessage.SendGangGetList (1);
	}

	void SendManage()
	{
		Helper.SetGameObjVisible (ManagerUI, true);
	}
	void SendChangeGonggao()
	{
		Debug.Log("sendsend");
		CClientSendMessage.SendGangChangeIntro(GongGaoInput.text);
	}

	void SendContriButeGang()
	{
		Client.DoEnterContriBute();
	}

	void Enterpray()
	{
		Client.DoEnterPray();
	}
	void setPops()
	{
		// Pending messages show the pop button only for the main position; otherwise it is hidden.
		if(Client.gangManager.GangMessageList.member.Count!=0
		   && Client.gangManager.Me != null
		   && Client.gangManager.Me.gang_position == PBGangPosition._GANG_POSITION_MAIN)
		{
			Helper.SetGameObjVisible(PopBtn,true);
		}
		else
		{
			Helper.SetGameObjVisible(PopBtn,false);
		}
	}
	void LevelUp()
	{
		CClientSendMessage.SendGangLevelUp();
	}
	void On_DoLevelUp()
	{

	}
	void choose(int buttonIndex)
	{
		GameObject button = Btns[buttonIndex];
		if (button == null) {return;}
		UILabel label = button.GetComponentsInChildren<UILabel> (true) [0];
		if (label != null) {
		}
		// A null button entry returns before this collapse.
		ChooseBtn.PuckerOff ();
	}
}
