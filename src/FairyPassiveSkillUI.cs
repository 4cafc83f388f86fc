/*
 * Fairy skill panel in which InSkills show passive skills and OutSkills show active skills. The
 * selected slot drives a detail area with the name, the description and upgrade costs, plus either
 * an upgrade/study button or a call-up button. SetSelectSill picks the layout through mType, and
 * RefreshSkillDesc rebuilds the detail area. Refresh redraws everything and runs on enable and on
 * each SkillDataUpdate event. Update polls the skill level-up cooldown to show the remaining time
 * and the button text. During a call-up it cycles random active skill icons in the selected slot
 * before redrawing from the client's skill data.
 */
using UnityEngine;
using System.Collections;

public class FairyPassiveSkillUI : MonoBehaviour {
	public SkillIconController[] OutSkills;

	public SkillIconController[] InSkills;
	public UILabel skill_name;

	public UILabel skill_desc;

	public UILabel money_lv_need;
	public UILabel money_lv_needC;
	
	public UILabel role_lv_need;
	public UILabel role_lv_needC;
	
	public UILabel hornor_need;
	public UILabel hornor_needC;

	public UILabel curr_hornor_need;
	public UILabel curr_hornor_needC;
	
	public UnityEngine.GameObject[] six_star;

	public UnityEngine.GameObject mSelectIcon;

	private SkillIconController mSelectSkill;

	/// <summary>
	/// NGUI colour markup that draws the formatted value red; used for requirements the role does
	/// not meet.
	/// </summary>
	public static string error_string = "[ff0000]{0}[-]";

	public UILabel remainML;

	public UILabel mSkillExpain;

	public UIButtonText upgrade_btn;

	public UIButtonText callup_btn;

	public UnityEngine.GameObject FairyCollider;

	public UILabel mStudyLabel;

	/// <summary>
	/// 0 when a passive skill is selected, and 1 for an active skill or an empty slot; it chooses
	/// the detail layout and whether Update tracks the cooldown.
	/// </summary>
	private int mType;

	private float mCallStartTime;

	private float mChangeSkillTime;

	private bool mbCall;

	private int mIndex;

	/// <summary>
	/// A call-up cycles icons for 3 seconds, swapping at most every 0.05 seconds and at most once
	/// per frame, so there are about 60 swaps at most.
	/// </summary>
	private float mCallDuringTime = 3.0f;

	private float mfInteral = 0.05f;

	private static Vector3 ACTIVEDESPOS = new Vector3(136.0f, 18.0f, 0.0f);

	private static Vector3 UNACTIVEDESPOS = new Vector3(136.0f, 18.0f, 0.0f);
	public void SetIndex(int index)
	{
		mIndex = index;
	}

	private void SetCurrentHonor()
	{
		if(Client.ClientRole != null)
		{
			curr_hornor_need.text = Client.ClientRole.honor.ToString();
		}
	}

	private void SetFairySkillIcon(RoleSkillData data)
	{
		if(data != null)
		{
			SetImage(data.GetIcon());
		}
		else
		{
			SetImage("empty_back_small");
		}
	}
	
	/// <summary>
	/// Shows the named skill icon on mSelectIcon through a material from TextureMgr. A UITexture is
	/// added on first use with depth 10 and reused afterwards. This panel's own x and y scale are
	/// reset to 1 on every call.
	/// </summary>
	private void SetImage(string dataName)
	{
		GameObject parent = mSelectIcon;
		int depth = 0;
		UnityEngine.Vector2 size = UnityEngine.Vector2.zero;
		if (parent != null)
		{ 
			size = parent.transform.localScale;
			depth = 10;
		}
		
		Vector3 ls = transform.localScale;
		ls.x = ls.y = 1;
		transform.localScale = ls;
		UITexture parentTexture = mSelectIcon.GetComponent<UITexture>();
		if (parentTexture == null)
		{
			parentTexture = mSelectIcon.AddComponent<UITexture>();
			parentTexture.depth = depth;
			parentTexture.transform.localScale = size;
		}
		parentTexture.material = Singleton<TextureMgr>.Instance.GetMaterialSkill(dataName, parentTexture);
	}

	public void SetSelectSill(SkillIconController controler)
	{
		mSelectSkill = controler;
		// Selecting any slot stops the icon cycling in Update.
		mbCall = false;
		// An empty slot counts as active, so the call-up layout is shown.
		if(mSelectSkill.SkillData == null)
		{
			mType = 1;
		}
		else if(isPassiveSkill(mSelectSkill.SkillData.GetID()))
		{
			mType = 0;
		}
		else
		{
			mType = 1;
		}
		RefreshSkillDesc();

		SetFairySkillIcon(mSelectSkill.SkillData);

		if(mSelectSkill.SkillData == null)
		{
			return;
		}

		// For an unlocked skill, the study hint is cleared and upgrade is disabled once GotLimited
		// is true. For a locked skill, the upgrade button is shown only if a matching skill book
		// is in the bag.
		if(!mSelectSkill.SkillData.isLock)
		{
			mStudyLabel.text = string.Empty;
			(upgrade_btn.gameObject.GetComponent("UIImageButton") as UIImageButton).enable = !mSelectSkill.SkillData.GotLimited();
		}
		else
		{
			SetSKUButtonEnable();
		}
	}

	private void OnEnable()
	{
		Singleton<Client>.Instance.SkillDataUpdate += OnSkillDataUpdate;
		InitSixStar();
		Refresh();
		// Preselects the first passive slot; DontRequireReceiver avoids an error when no handler
		// exists.
		InSkills[0].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
		FairyCollider.gameObject.SetActive(false);
	}

	private void OnDisable()
	{
		Singleton<Client>.Instance.SkillDataUpdate -= OnSkillDataUpdate;
		// Cleared so that nothing reads a stale selection while the panel is closed.
		mSelectSkill = null;
	}

	private bool isPassiveSkill(int skillid)
	{
		if(Client.RoleSkills.FairySkillPassiveData.ContainsKey(skillid))
		{
			return true;			
		}
		return false;
	}
	private void Refresh()
	{
		SetCurrentHonor();
		RefreshPassiveSkill();
		RefreshActiveSkill();
		RefreshSkillDesc();
	}

	private void InitSixStar()
	{
		foreach(GameObject go in six_star)
		{
			go.SetActive(false);
		}
	}

	private void SetName()
	{
		if(mSelectSkill == null)
		{
			return ;
		}

		if(mSelectSkill.SkillData == null)
		{
			return;
		}
		skill_name.gameObject.SetActive(true);
		skill_name.text = (string)mSelectSkill.SkillData.GetData(WDB_SkillTableField.Skill_Name);
		
		// Quality 3 or any unlisted value keeps the active colour; 4 is blue, 5 purple and 6 gold.
		int skillQualtiy = mSelectSkill.SkillData.GetSkill_Quality();
		skill_name.color = CItemData.ActiveColor;
		if(skillQualtiy == 3)
		{
			skill_name.color = CItemData.ActiveColor;
		}
		if (skillQualtiy == 4)
		{
			skill_name.color = CItemData.BlueColor;
		}
		else if (skillQualtiy == 5)
		{
			skill_name.color = CItemData.PurpleColor;
		}
		else if (skillQualtiy == 6)
		{
			skill_name.color = CItemData.GoldColor;
		}
	}

	private void SetDesc()
	{
		if(mSelectSkill == null)
		{
			return ;
		}

		if(mSelectSkill.SkillData == null)
		{
			return;
		}

		if(mType == 0)
		{
			skill_desc.gameObject.transform.localPosition = UNACTIVEDESPOS;
		}
		else
		{
			skill_desc.gameObject.transform.localPosition = ACTIVEDESPOS;
		}
		skill_desc.gameObject.SetActive(true);
		skill_desc.text = (string)mSelectSkill.SkillData.GetData(WDB_SkillTableField.Desc);
	}

	private void SetNeed()
	{
		
		if(mSelectSkill == null)
		{
			return ;
		}

		if(mSelectSkill.SkillData == null)
		{
			return;
		}
		
		money_lv_need.gameObject.SetActive(true);
		money_lv_needC.gameObject.SetActive(true);
		role_lv_need.gameObject.SetActive(true);
		role_lv_needC.gameObject.SetActive(true);
		hornor_need.gameObject.SetActive(true);
		hornor_needC.gameObject.SetActive(true);

		// A limited skill shows "--" for every cost.
		if(mSelectSkill.SkillData.GotLimited())
		{
			role_lv_need.text = "--";
			money_lv_need.text = "--";
			hornor_need.text = "--";
		}
		else
		{
			// The role level shown is the larger of the unlock level and the next level's need,
			// e.g. 30 and 25 give 30. Each requirement turns red when it is unmet or when there is
			// no client role.
			int roleLv = System.Math.Max(mSelectSkill.SkillData.GetUnLockLevel(), mSelectSkill.SkillData.GetSelfRoleLevelNeeded());
			string rltmp = string.Format(CDataMgr.GetText(EClientText.E_CT_1005), roleLv);
			if(Client.ClientRole != null && Client.ClientRole.level >= roleLv)
			{
				role_lv_need.text = rltmp;
			}
			else
			{
				role_lv_need.text = string.Format(FairyPassiveSkillUI.error_string, rltmp);
			}
			
			int levelNeedMoney = mSelectSkill.SkillData.GetNextLevelMoney();
			if(Client.ClientRole != null && Client.ClientRole.money >= levelNeedMoney)
			{
				money_lv_need.text = levelNeedMoney.ToString();
			}
			else
			{
				money_lv_need.text = string.Format(FairyPassiveSkillUI.error_string, levelNeedMoney);
			}
			
			int levelNeedHonor = mSelectSkill.SkillData.GetNextLevelHonor();
			if(Client.ClientRole != null && Client.ClientRole.honor >= levelNeedHonor)
			{
				hornor_need.text = levelNeedHonor.ToString();
			}
			else 
			{
				hornor_need.text = string.Format(FairyPassiveSkillUI.error_string, levelNeedHonor);
			}
		}

	}

	private void RefreshSkillDesc()
	{
		// Everything is hidden first. The passive layout then shows costs, cooldown and upgrade,
		// while the active layout shows only the name, the description and the call-up button.
		skill_name.gameObject.SetActive(false);
		skill_desc.gameObject.SetActive(false);
		
		money_lv_need.gameObject.SetActive(false);
		money_lv_needC.gameObject.SetActive(false);
		
		role_lv_need.gameObject.SetActive(false);
		role_lv_needC.gameObject.SetActive(false);
		
		hornor_need.gameObject.SetActive(false);
		hornor_needC.gameObject.SetActive(false);

		if(mType == 0)
		{
			mSkillExpain.gameObject.SetActive(true);
			callup_btn.gameObject.SetActive(false);
			upgrade_btn.gameObject.SetActive(true);	
			if(mSelectSkill != null && mSelectSkill.SkillData != null && !mSelectSkill.SkillData.isLock)
			{
				remainML.gameObject.SetActive(true);
			}
			else
			{
				remainML.gameObject.SetActive(false);
			}
			SetNeed();
			SetName();
			SetDesc();
		}
		else
		{
			SetName();
			SetDesc();
			mSkillExpain.gameObject.SetActive(false);
			callup_btn.gameObject.SetActive(true);
			remainML.gameObject.SetActive(false);
			upgrade_btn.gameObject.SetActive(false);	
		}
	}

	private void RefreshPassiveSkill()
	{
		int index = 0;
		// Slots and stars are filled in the dictionary's enumeration order, so the number of
		// passive skills must not exceed InSkills or six_star. Each unlocked skill lights its
		// star.
		foreach(System.Collections.DictionaryEntry entry in Client.RoleSkills.FairySkillPassiveData)
		{
			RoleSkillData data = (RoleSkillData)entry.Value;
			InSkills[index].SetIcon(data);
			if(!data.isLock)
			{
				six_star[index].SetActive(true);
			}
			index++;
		}
	}

	private void SkillStudy()
	{
		// Uses the first item from FindItemFunction(506) whose Para1 equals the selected skill ID;
		// nothing happens when none matches.
		System.Collections.ArrayList volumns = Client.Inventory.FindItemFunction(506);
		foreach (CItem volumn in volumns)
		{
			int skillid = (int)volumn.GetData(CItemTableField.Para1);
			if(skillid == mSelectSkill.SkillData.GetID())
			{
				ItemOperator.UseItem(volumn, false, true);
				break;
			}
		}
	}

	private void SetSKUButtonEnable()
	{	

		if(HasSkillBook())
		{
			upgrade_btn.gameObject.SetActive(true);
			upgrade_btn.gameObject.GetComponent<UIImageButton>().enable = true;
			mStudyLabel.text = string.Empty;
		}
		else
		{
			upgrade_btn.gameObject.SetActive(false);
			mStudyLabel.text = CDataMgr.GetText(EClientText.E_CT_3077);	
		}
	}

	private bool HasSkillBook()
	{
		bool ret = false;
		System.Collections.ArrayList volumns = Client.Inventory.FindItemFunction(506);
		foreach (CItem volumn in volumns)
		{
			int skillid = (int)volumn.GetData(CItemTableField.Para1);
			if(skillid == mSelectSkill.SkillData.GetID())
			{
				ret = true;
				break;    
			}				
		}
		return ret;
	}

	private void RefreshActiveSkill()
	{
		// All active slots are reset to the empty icon. Each active skill with a non-negative
		// skillPos is then drawn in that slot, and every active skill is marked unlocked.
		for(int i = 0; i < OutSkills.Length; i++)
		{
			OutSkills[i].SetClearIcon("empty_back_small");
		}

		foreach(System.Collections.DictionaryEntry entry in Client.RoleSkills.FairySkillActiveData)
		{
			RoleSkillData data = (RoleSkillData)entry.Value;
			data.isLock = false;
			if(data.skillPos >= 0)
			{
				OutSkills[data.skillPos].SetActiveSkillIcon(data);
			}
		}
	}

	private void Update()
	{
		if(mType == 0)
		{
			TimeWaterCup skillLvUp = Client.SysCDGroup.GetWaterCup(SystemCD2.skill_lv_up);
			if (skillLvUp != null)
			{
				if(skillLvUp.NowML > 0)
				{
					// The remaining time is rounded up to whole seconds and split into minutes and
					// seconds, e.g. 125.3 becomes 126 and is shown as 2 and 6. It is drawn red
					// while Forbid is set.
					int cdSecond  = (int)System.Math.Ceiling(skillLvUp.NowML);
					this.remainML.text = string.Format(CDataMgr.GetText(EClientText.E_CT_301), cdSecond / 60, cdSecond % 60);
					remainML.color = skillLvUp.Forbid ? UnityEngine.Color.red : UnityEngine.Color.white;
				}
				else
				{
					this.remainML.text = string.Empty;
					remainML.color = UnityEngine.Color.white;
				}
				// While the cooldown allows upgrades, the button label depends on whether the
				// skill is locked; while the cooldown forbids them, a third text replaces it.
				if (!skillLvUp.Forbid)
				{
					if(mSelectSkill != null && mSelectSkill.SkillData != null)
					{
						if(mSelectSkill.SkillData.isLock)
						{
							upgrade_btn.SetText(CDataMgr.GetText(EClientText.E_CT_1108));
							remainML.gameObject.SetActive(false);
							if(upgrade_btn.gameObject.active)
							{
								mStudyLabel.text = string.Empty;
							}
						}
						else
						{
							remainML.gameObject.SetActive(true);
							upgrade_btn.SetText(CDataMgr.GetText(EClientText.E_CT_1501));	
						}
					}
				}
				else
				{
					upgrade_btn.SetText(CDataMgr.GetText(EClientText.E_CT_303));	
				}
			}
		}
		if(mbCall)
		{
			if(Time.timeSinceLevelLoad-mCallStartTime < mCallDuringTime)
			{
				if(Time.timeSinceLevelLoad-mChangeSkillTime > mfInteral)
				{
					mChangeSkillTime = Time.timeSinceLevelLoad;
					// Random.Range with ints excludes its upper bound, so with 4 active skills the
					// index is 0, 1 or 2; with one skill, Range(0, 0) returns 0.
					int index  = Random.Range(0, Client.RoleSkills.FairySkillActiveData.Count-1);
					int i = 0;
					foreach(System.Collections.DictionaryEntry entry in Client.RoleSkills.FairySkillActiveData)
					{
						if(index == i)
						{
							RoleSkillData data = (RoleSkillData)entry.Value;
							data.isLock = false;	
							mSelectSkill.SetActiveSkillIcon(data);
							RefreshSkillDesc();
							break;
						}
						i++;		
					}
				}
			}
			else
			{
				// After the duration the cycling stops, the collider is hidden and a full Refresh
				// draws the skills the client holds.
				mbCall = false;
				FairyCollider.gameObject.SetActive(false);
				Refresh();
			}
		}
	}

	private void OnSkillUpBtnPress()
	{
		if(mSelectSkill != null && mSelectSkill.SkillData != null)
		{
			TimeWaterCup lvUpCD = Client.SysCDGroup.GetWaterCup(SystemCD2.skill_lv_up);
			if (lvUpCD != null)
			{
				if (!lvUpCD.Forbid)
				{
					// When the cooldown allows it, a locked skill is studied from a book and an
					// unlocked one is upgraded.
					if(mSelectSkill.SkillData.isLock)
					{
						SkillStudy();
					}
					else
					{
						SkillUpgrade();
					}
				}
				else
				{
					MessageBox mb = new MessageBox();
					// The unfreeze cost in coins is the whole minutes of the rounded-up remaining
					// seconds, plus one. For example, 125.3 s gives 126 / 60 = 2, so the cost is
					// 3; 59 s gives a cost of 1.
					int minite  = (int)(System.Math.Ceiling(lvUpCD.NowML) / 60.0);
					minite++;
					mb.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_310), minite), gameObject, delegate() 
					{
						if (Client.ClientRole.coin >= minite)
						{
							CClientSendMessage.SendUnfreezeSysCD(SystemCDGroup.skill_lv_up, 0);
						}
						else
						{
							Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_5205), 2);
						}
					},
					null);
				}
			}
		}
	}

	private void SkillUpgrade()
	{
		if(mSelectSkill == null)
		{
			return ;
		}
		
		if(mSelectSkill.SkillData == null)
		{
			return ;
		}

		// Checks role level, then money, then honor, and shows the first unmet one without sending
		// a request. Nothing is checked or sent when CanIconDisplay is false or GotLimited is
		// true.
		if(mSelectSkill.SkillData.CanIconDisplay() && !mSelectSkill.SkillData.GotLimited())
		{
			if(mSelectSkill.SkillData.GetNextSkillRoleLevel() > Client.ClientRole.level)
			{
				Client.ShowSystemText(EClientText.E_CT_1100);
				return;
			}
		
			if( Client.ClientRole.money < mSelectSkill.SkillData.GetNextLevelMoney())
			{
				Client.ShowSystemText(EClientText.E_CT_1102);
				return;
			}
		
			if(Client.ClientRole.honor < mSelectSkill.SkillData.GetNextLevelHonor())
			{
				Client.ShowSystemText(EClientText.E_CT_1101);
				return;
			}

			CClientSendMessage.SendSkillUpdate(mSelectSkill.SkillData.GetID());
		}
	}

	private void OnSkillCallUp()
	{
		MessageBox mb = new MessageBox();
		// A call-up costs 10 coins after confirmation. With enough coins and a non-negative
		// mIndex, it starts the cycling timers, sends SendGenSpriteSkill with mIndex and shows
		// FairyCollider until Update ends the cycle. mIndex is 0 until SetIndex is called.
		mb.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_8015), 10), gameObject, delegate() {
				if (Client.ClientRole.coin >= 10)
				{
					if(mIndex >= 0)
					{
						mCallStartTime = Time.timeSinceLevelLoad;
						mChangeSkillTime = Time.timeSinceLevelLoad;
						mbCall = true;
						CClientSendMessage.SendGenSpriteSkill(mIndex);
						FairyCollider.gameObject.SetActive(true);
					}
				}
				else
				{
					Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_5205), 2);
				}
			},
			null);
	}

	void OnSkillDataUpdate(int skill_index)
	{
		// The updated index is ignored, and the whole panel is redrawn.
		Refresh();
	}
}
