/*
 * Runs a four-reel slot machine screen whose progress is driven by server replies. Awake
 * subscribes to Client events and asks for the machine status, and the replies restore either an
 * idle machine or a spin already in progress. mCurGroupPos is the shared cursor: each confirmed
 * reel result stops the current GroupMoving, moves the cursor on and starts the next reel. The
 * three Check buttons raise a multiplier through OP_SLOT_ADD_INPUT, with the diamond prices in
 * mPriceData checked first. The button scripts reach OnMachineButton and OnBeginAndBuyTimes
 * through SendMessage, and the daily DC_SLOT_MACHINE count decides whether a spin is free or paid.
 */
using UnityEngine;
using net_protocol;

public class TigerMachine : MonoBehaviour
{
	/// <summary> 剩餘次數 </summary>
	public GameObject Times;
	public UILabel Award;
	public BoxCollider Trigger;
	public GameObject CossBlueDiamondy;
	/// <summary>
	/// Set when a spin starts or a running spin is restored, and cleared only in RollStop once the
	/// cursor reaches E_Stop. While it is set, OnBeginAndBuyTimes ignores clicks.
	/// </summary>
	private bool mWorking;
	public SpeedTriangle mTriangle;
	/// <summary>
	/// Current multiplier, with values 0, 2, 4 or 8. It is public so TigerVipStart can force it to
	/// 8 for VIP runs.
	/// </summary>
	public int mAddInputTimes;
	/// <summary>
	/// Set by OnMachineButton before the add request goes out, and read when the server confirms
	/// the add, to tick the box that was clicked.
	/// </summary>
	private int mAddInputBtnIdx;
	/// <summary>
	/// Reels, indexed by the int value of mCurGroupPos.
	/// </summary>
	public GroupMoving[] Groups = new GroupMoving[4];
	/// <summary>
	/// Box i is enabled while reel i+1 rolls, because OnSlotMachineNewOper enables box cursor-1
	/// after each stop.
	/// </summary>
	public TigerMachineButtonClick[] Check = new TigerMachineButtonClick[3];
	public UIPanel TigerTips;

	public TigerStartBtnController StartBtnController;

	/// <summary>
	/// Values below 4 index Groups. RollGroup starts nothing for other values.
	/// </summary>
	private EGroupPos mCurGroupPos;

	public UILabel Lbl_Input_1;
	public UILabel Lbl_Input_2;
	public UILabel Lbl_Input_3;

	public UISprite CostSprite_1;
	public UISprite CostSprite_2;
	public UISprite CostSprite_3;

	/// <summary>
	/// Cleared once the free spins run out, so OnUpdateTimes stops showing the Times label again.
	/// Nothing in this class sets it back to true.
	/// </summary>
	private bool b_showTimes = true;

	/// <summary>
	/// Replaced by each price reply. price_list entries 0 to 2 belong to Check buttons 0 to 2, and
	/// start_price applies to the start button once the free spins are used up.
	/// </summary>
	private S2CSlotMachinePrice mPriceData = new S2CSlotMachinePrice();

	/// <summary>
	/// Sent as op_code inside C2SSlotMachineNew and echoed back to OnSlotMachineNewOper. That
	/// handler's range test relies on FIRST through FOURTH being consecutive.
	/// </summary>
	private enum C2S_PCode
	{
		OP_SLOT_BEGIN = 10024,
		OP_SLOT_GET_FIRST = 10025,
		OP_SLOT_GET_SECOND = 10026,
		OP_SLOT_GET_THIRD = 10027,
		OP_SLOT_GET_FOURTH = 10028,
		OP_SLOT_ADD_INPUT = 10029,
		OP_SLOT_GET_AWARD = 10030
	}

	/// <summary>
	/// The handlers are attached before the status request goes out, so its reply finds them.
	/// InitUI resets the visuals before any reply can change them.
	/// </summary>
	void Awake()
	{
		// register game event delegate
		Singleton<Client>.Instance.GetSlotMachineState += OnGetSlotMachineState;
		Singleton<Client>.Instance.GetSlotMachinePrice += OnGetSlotMachinePrice;
		Singleton<Client>.Instance.SlotMachineNewOper += OnSlotMachineNewOper;
		Singleton<Client>.Instance.SlotMachineNewAward += OnSlotMachineNewAward;
		Singleton<Client>.Instance.DayCountUpdate += OnUpdateTimes;
		Singleton<Client>.Instance.DayCountReset += UpdateTimes;

		InitUI ();
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_SLOT_MACHINE_STATUS);
	}

	/// <summary>
	/// Removes every handler added in Awake, so the Client singleton stops calling into this
	/// destroyed object.
	/// </summary>
	void OnDestroy()
	{ 
		Singleton<Client>.Instance.GetSlotMachineState -= OnGetSlotMachineState;
		Singleton<Client>.Instance.GetSlotMachinePrice -= OnGetSlotMachinePrice;
		Singleton<Client>.Instance.SlotMachineNewOper -= OnSlotMachineNewOper;
		Singleton<Client>.Instance.SlotMachineNewAward -= OnSlotMachineNewAward;
		Singleton<Client>.Instance.DayCountUpdate -= OnUpdateTimes;
		Singleton<Client>.Instance.DayCountReset -= UpdateTimes;
	}

	private void InitUI()
	{
		// These six frames are shared by the three check-box animations and the start-button
		// animation.
		string[] _name = new string[] {"ui_fang_01","ui_fang_02","ui_fang_03","ui_fang_04","ui_fang_05","ui_fang_06"};
		for (int num = 0; num < 3; num++) 
			InitSpriteAnimation(Check[num].SpriteAnimation, _name);
		
		InitSpriteAnimation (StartBtnController.SpriteAnimation, _name);

		Award.text = CDataMgr.GetText (EClientText.E_CT_7034) + "X 0";
		UpdateTimes ();
		TigerTips.gameObject.SetActive (false);

		// All three boxes start disabled and unticked until a spin enables them.
		for (int i = 0; i < 3; i++)
		{
			ChangeCheckBoxState (i,false);
			ChangeCheckBoxOKState (i,false);
		}

		for (int i = 0; i < 4; i++)
		{
			Groups [i].InitGroupPosition ();
			Groups [i].InitSpriteCell ();
		}
	}

	/// <summary>
	/// A price type of 1 gets the "dymond" sprite and any other type gets "dymond_red".
	/// </summary>
	private void OnGetSlotMachinePrice(S2CSlotMachinePrice data)
	{
		if (data == null)
			return;
		
		mPriceData = data;
		Lbl_Input_1.text = mPriceData.price_list [0].value.ToString ();
		Lbl_Input_2.text = mPriceData.price_list [1].value.ToString ();
		Lbl_Input_3.text = mPriceData.price_list [2].value.ToString ();
		CostSprite_1.spriteName = mPriceData.price_list [0].type == 1 ? "dymond" : "dymond_red";
		CostSprite_2.spriteName = mPriceData.price_list [1].type == 1 ? "dymond" : "dymond_red";
		CostSprite_3.spriteName = mPriceData.price_list [2].type == 1 ? "dymond" : "dymond_red";

		if(CossBlueDiamondy.active)
		{
			CossBlueDiamondy.GetComponentsInChildren<UILabel>(true)[0].text = data.start_price.value.ToString();
			CossBlueDiamondy.GetComponentsInChildren<UISprite>(true)[0].spriteName = (data.start_price.type == 1) ? "dymond" : "dymond_red";
		}
		CossBlueDiamondy.SetActive(false);

		if(Client.QueryDayCountByType(DayCountEnum.DC_SLOT_MACHINE)<=0)
		{
			b_showTimes = false;
			UpdateTimesLable();
		}

	}

	/// <summary>
	/// A status other than 1 restores an idle machine. Otherwise data.slot holds the results of
	/// reels already stopped. For example, with slot.Count 2, first_add 1 and second_add 0, box 1
	/// is enabled, box 0 is ticked, addCount is 1, so the multiplier becomes 2, and reel 2 starts
	/// rolling.
	/// </summary>
	private void OnGetSlotMachineState(S2CSlotMachineStatus data)
	{
		if (data.status != 1)
		{
			mCurGroupPos = EGroupPos.E_First;
			ChangeHandleState (false);
			// With the cursor at E_First, this points the triangle at reel 0.
			TriangleStopPsiotion ((int)mCurGroupPos);
			StartBtnController.SetEnable(true);
			PlaySpriteAnimation(StartBtnController.SpriteAnimation,true);
		}
		else
		{
			mWorking = true;
			StartBtnController.SetEnable(false);
			int addCount = 0;
			if(data.slot.Count<4)
			{
				ChangeCheckBoxState((data.slot.Count-1), true);
			}
			if (data.first_add == 1)
			{
				addCount ++;
				ChangeCheckBoxState (0,false);
				if(data.slot.Count==2)
				{
					ChangeCheckBoxState(1,true);
				}
				ChangeCheckBoxOKState (0,true);
			}
			else if(data.slot.Count==1)
			{
				ChangeCheckBoxState (0,true);
			}
			if (data.second_add == 1) 
			{
				addCount++;
				ChangeCheckBoxState(1,false);
				if(data.slot.Count==3)
				{
					ChangeCheckBoxState(2,true);
				}
				ChangeCheckBoxOKState (1,true);
			}
			if (data.third_add == 1) 
			{
				addCount ++;
				ChangeCheckBoxState(2,false);
				ChangeCheckBoxOKState (2,true);
			}

			// The i < 4 guard keeps the index inside Groups even if the server sends extra
			// entries.
			for (int i = 0; i < data.slot.Count; i ++) 
			{
				if(i < 4)
				{ 
					// 此为推送的消息
					// 参考显示
					Groups[i].Notice = gameObject;
					Groups[i].SendMessage("ReferenceSlotCount",data.slot[i],SendMessageOptions.DontRequireReceiver);
				}
			}

			// 当前开始的滚轴
			mCurGroupPos = (EGroupPos)data.slot.Count;
			RollGroup ();

			mAddInputTimes = 0;
			// Maps 1, 2 and 3 adds to multipliers 2, 4 and 8, and leaves 0 adds at 0.
			mAddInputTimes = addCount==1?2:mAddInputTimes;
			mAddInputTimes = addCount==2?4:mAddInputTimes;
			mAddInputTimes = addCount==3?8:mAddInputTimes;
			UpdateAddInput(mAddInputTimes);

			ChangeHandleState (true);
			// Passes 4, the same value used when a new spin begins and in RollStop's non-final
			// branch.
			TriangleStopPsiotion (4);
		}
	}

	/// <summary>
	/// Notice is set to this object before BeginRoll. A cursor of 4 or more starts nothing.
	/// </summary>
	private void RollGroup()
	{
		if ((int)mCurGroupPos < 4) 
		{
			Groups [(int)mCurGroupPos].Notice = gameObject;
			Groups [(int)mCurGroupPos].BeginRoll ();
		}
	}

	/// <summary> 初始化动画 </summary>
	private void InitSpriteAnimation(BoultAnimation ani,string[] spriteName)
	{
		// Hides the animation object, then assigns each name in turn while setting the scale to
		// 102 by 36.
		if(ani.gameObject.active)
			ani.gameObject.SetActive(false);
		
		for(int i=0; i<spriteName.Length; i++)
		{
			Vector3 scale = ani.transform.localScale;
			scale.x = 102f;
			scale.y = 36f;
			ani.transform.localScale = scale;
			ani.SetSpriteName(spriteName[i]);//设置动画的帧
		}
	}

	/// <summary> 设定动画状态 </summary>
	private void PlaySpriteAnimation(BoultAnimation ani,bool state)
	{
		// Activates the object before Play, and stops the animation before deactivating the
		// object.
		if(state)
		{
			if(!ani.gameObject.active)
				ani.gameObject.SetActive(true);
			ani.Play();
		}
		else
		{
			ani.Stop ();
			if (ani.gameObject.active) 
			{
				ani.gameObject.SetActive (false);
			}
		}
	}

	/// <summary> 金币不足点击 确定时的调用 </summary>
	public void PlayBuyBtnAnimation(bool state)
	{
		PlaySpriteAnimation (StartBtnController.SpriteAnimation, state);
	}

	/// <summary> 更新次数 </summary>
	private void UpdateTimes()
	{
		OnUpdateTimes (DayCountEnum.DC_SLOT_MACHINE);
	}

	/// <summary> 显示文本框内容 </summary>
	public void UpdateAwardNew(int awTyp,long awVau,int addCount)
	{
		// With no multiplier, or for the type-1 value 10000, only the total is shown. Otherwise
		// the base is derived back from the total: awVau 400 with addCount 4 shows "100X4="
		// followed by the award text. The division is on integers.
		if (mAddInputTimes == 0 || (awTyp == 1 && awVau == 10000)) 
		{
			Award.text = CDataMgr.GetText (EClientText.E_CT_7035) + BuildAwardNewStr (awTyp, awVau);
		} 
		else 
		{
			int orignal = (int)awVau / addCount;
			Award.text = CDataMgr.GetText (EClientText.E_CT_7035) + string.Format ("{0:d}", orignal) + "X" + string.Format ("{0:d}", addCount) + "=" + BuildAwardNewStr (awTyp, awVau);
		}
	}

	/// <summary>
	/// This overwrites the Award label, replacing any award text shown there.
	/// </summary>
	public void UpdateAddInput(int mNum)
	{
		Award.text = (CDataMgr.GetText(7045) + " X " + string.Format("{0:d}", mNum));
	}

	/// <summary>
	/// Replaces the remaining-times label with the start-price panel.
	/// </summary>
	private void UpdateTimesLable()
	{
		Times.SetActive(false);
		CossBlueDiamondy.SetActive(true);
	}

	/// <summary> 更新剩余次数 </summary>
	private void OnUpdateTimes(DayCountEnum daycount)
	{
		// Events for other counters are ignored. A count of zero swaps in the price panel.
		// Otherwise the count is formatted into text 306, but only while b_showTimes is set.
		if (daycount == DayCountEnum.DC_SLOT_MACHINE) 
		{
			if(Client.QueryDayCountByType(DayCountEnum.DC_SLOT_MACHINE)==0)
			{
				UpdateTimesLable();
				return;
			}

			if( b_showTimes )
			{
				Times.SetActive(true);
				Times.GetComponentsInChildren<UILabel>(true)[0].text = string.Format(CDataMgr.GetText(306),Client.QueryDayCountByType(DayCountEnum.DC_SLOT_MACHINE));
			}
		}
	}

	/// <summary> 当前指针变化状态 </summary>
	private void TriangleStopPsiotion(int pos)
	{
		mTriangle.SendMessage("StopTriangle", pos, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary> 滚轴滚动到位 </summary>
	private void OnStopGroupMove()
	{
		// 参考 mCurGroupPos 当前的滚轴位置
		// 他自己的状态
		if (Groups [(int)mCurGroupPos].RollState == GroupMoving.State.Loop) 
		{
			switch (mCurGroupPos) 
			{
			case EGroupPos.E_First:
				SendMsgToServer((int)C2S_PCode.OP_SLOT_GET_FIRST);
				break;
			case EGroupPos.E_Second:
				SendMsgToServer((int)C2S_PCode.OP_SLOT_GET_SECOND);
				break;
			case EGroupPos.E_Third:
				SendMsgToServer((int)C2S_PCode.OP_SLOT_GET_THIRD);
				break;
			case EGroupPos.E_Forth:
				SendMsgToServer((int)C2S_PCode.OP_SLOT_GET_FOURTH);
				break;
			}
		}
	}

	private void OnClickTips()
	{
		TigerTips.gameObject.SetActive (false);
	}

	/// <summary>
	/// Handles three kinds of op. For a reel result, it stops the reel on the given slot, moves to
	/// the next reel, and slides the enabled box along. For BEGIN, it resets everything for a new
	/// spin. For ADD_INPUT, it doubles the multiplier.
	/// </summary>
	private void OnSlotMachineNewOper(int slot, int op)
	{ 
		// 停止变化
		if (op >= (int)C2S_PCode.OP_SLOT_GET_FIRST && op <= (int)C2S_PCode.OP_SLOT_GET_FOURTH) 
		{
			// 滚轴暂停滚动
			Groups [(int)mCurGroupPos].StopRoll ();

			// 滚轴停止显示变化
			Groups[(int)mCurGroupPos].SendMessage("StopTargetUISprite",slot,SendMessageOptions.DontRequireReceiver);
		
			// 防止变化完成时，用户点击开始出现问题
			ChangeHandleState (false);

			// 显示指针变化
			TriangleStopPsiotion ((int)mCurGroupPos);

			// After the fourth reel the cursor reaches 4. No reel is then started, and the box
			// calls below turn off box 2 and skip index 3.
			mCurGroupPos = mCurGroupPos + 1;
			if((int)mCurGroupPos<4)
			{
				RollGroup();
				// The triangle follows whichever reel is now rolling.
				if(mTriangle.MovingRoll!=null)
					mTriangle.MovingRoll=null;
				mTriangle.MovingRoll=Groups[(int)mCurGroupPos];
			}

			// Out-of-range indices such as -1 and 3 are silently ignored by ChangeCheckBoxState.
			ChangeCheckBoxState((int)mCurGroupPos-2,false);
			ChangeCheckBoxState((int)mCurGroupPos-1,true);
		} 
		else if (op == (int)C2S_PCode.OP_SLOT_BEGIN) 
		{
			// 重新滚动
			mCurGroupPos = EGroupPos.E_First;
			RollGroup ();

			StartBtnController.SetEnable(false);
			PlaySpriteAnimation(StartBtnController.SpriteAnimation,false);

			mAddInputTimes = 0;
			UpdateAddInput (mAddInputTimes);

			TriangleStopPsiotion(4);
			ChangeHandleState (true);

			for(int i=0;i<3;i++)
				ChangeCheckBoxOKState(i,false);
		} 
		else if (op == (int)C2S_PCode.OP_SLOT_ADD_INPUT) 
		{
			// 加价计算
			if(mAddInputTimes==0)
			{
				mAddInputTimes = 2;
			}
			else
			{
				mAddInputTimes = mAddInputTimes * 2;
			}

			UpdateAddInput(mAddInputTimes);

			if(mAddInputBtnIdx == 0)
			{
				ChangeCheckBoxState(0,false);
				ChangeCheckBoxOKState(0,true);
			}
			if(mAddInputBtnIdx == 1)
			{
				ChangeCheckBoxState(1,false);
				ChangeCheckBoxOKState(1,true);
			}
			if(mAddInputBtnIdx == 2)
			{
				ChangeCheckBoxState(2,false);
				ChangeCheckBoxOKState(2,true);
			}
		}
	}

	/// <summary>
	/// The server counts adds as 1, 2 and 3, and these become multipliers 2, 4 and 8. Any other
	/// value, such as 0, passes through unchanged.
	/// </summary>
	private void OnSlotMachineNewAward(int awardType, long awardValue, int addCount)
	{
		// 客户端的预估是从 2 开始( 推送: 1为一次 2为 二次 3为三次 )
		if (addCount == 1) 
		{
			addCount = 2;
		} 
		else if (addCount == 2) 
		{
			addCount = 4;
		} 
		else if (addCount == 3) 
		{
			addCount = 8;
		}

		UpdateAwardNew (awardType, awardValue,addCount);
	}

	/// <summary>
	/// With free spins left, BEGIN is sent at once. Otherwise a type-1 price may be paid from blue
	/// and red diamonds combined, while a type-5 price may be paid from red only. If funds are
	/// short, the player goes to CashController and no request is sent.
	/// </summary>
	void OnBeginAndBuyTimes()
	{
		if(mWorking) return;

		if(Client.QueryDayCountByType(DayCountEnum.DC_SLOT_MACHINE)<=0)
		{
			if(mPriceData.start_price.type==1 && Client.BlueDiamond + Client.RedDiamond < mPriceData.start_price.value)
			{
				CashController.goToCash(gameObject);
				return;
			}
			else if(mPriceData.start_price.type==5 && Client.RedDiamond < mPriceData.start_price.value)
			{
				CashController.goToCash(gameObject);
				return;
			}

			b_showTimes = false;

			UpdateTimesLable();
		}
		SendMsgToServer((int)C2S_PCode.OP_SLOT_BEGIN);
		// This is set after sending, so repeated clicks are ignored until RollStop clears it.
		mWorking = true;
	}

	/// <summary>
	/// Every slot action shares one network opcode, and op_code selects the action.
	/// </summary>
	private void SendMsgToServer(int m_Msg)
	{
		C2SSlotMachineNew message = new C2SSlotMachineNew ();
		message.op_code = m_Msg;
		Client.NetWork.SendNetMessage<C2SSlotMachineNew>(NetOpcodes_C2SEnum.C2S_SLOTMACHINE_NEW,message);
	}

	/// <summary>
	/// t is the local x of the clicked button, as sent by TigerMachineButtonClick. It is matched
	/// against each Check's x, so the buttons need distinct x positions. A price that is not
	/// affordable opens cash and cancels the add.
	/// </summary>
	private void OnMachineButton(float t)
	{
		if (t == Check [0].transform.localPosition.x) 
		{
			mAddInputBtnIdx = 0;

			if(mPriceData.price_list[0].type==1 && Client.BlueDiamond + Client.RedDiamond < mPriceData.price_list[0].value)
			{
				CashController.goToCash(gameObject);
				return;
			}
			else if(mPriceData.price_list[0].type==5 && Client.RedDiamond < mPriceData.price_list[0].value)
			{
				CashController.goToCash(gameObject);
				return;
			}
		} 
		if (t == Check [1].transform.localPosition.x) 
		{
			mAddInputBtnIdx = 1;

			if(mPriceData.price_list[1].type==1 && Client.BlueDiamond + Client.RedDiamond < mPriceData.price_list[1].value)
			{
				CashController.goToCash(gameObject);
				return;
			}
			else if(mPriceData.price_list[1].type==5 && Client.RedDiamond < mPriceData.price_list[1].value)
			{
				CashController.goToCash(gameObject);
				return;
			}
		} 
		if (t == Check [2].transform.localPosition.x) 
		{
			mAddInputBtnIdx = 2;

			if(mPriceData.price_list[2].type==1 && Client.BlueDiamond + Client.RedDiamond < mPriceData.price_list[2].value)
			{
				CashController.goToCash(gameObject);
				return;
			}
			else if(mPriceData.price_list[2].type==5 && Client.RedDiamond < mPriceData.price_list[2].value)
			{
				CashController.goToCash(gameObject);
				return;
			}
		}
		SendMsgToServer((int)C2S_PCode.OP_SLOT_ADD_INPUT);
	}

	/// <summary>
	/// When the cursor has reached E_Stop, the spin ends: boxes and handle are locked and the start
	/// button is re-enabled. Otherwise the handle is unlocked for the next reel.
	/// </summary>
	private void RollStop()
	{
		if (mCurGroupPos == EGroupPos.E_Stop) 
		{
			mWorking=false;

			for(int i=0;i<3;i++)
				ChangeCheckBoxState(i,false);
			ChangeHandleState(false);

			// 结束时,因位置索引从0开始所以 - 1
			TriangleStopPsiotion((int)mCurGroupPos-1);

			StartBtnController.SetEnable(true);
			PlaySpriteAnimation(StartBtnController.SpriteAnimation,true);
		} 
		else 
		{
			TriangleStopPsiotion (4);
			ChangeHandleState (true);
		}
	}

	/// <summary>
	/// Indices outside 0 to 2 are ignored, which lets callers pass cursor-relative values without
	/// checking them.
	/// </summary>
	private void ChangeCheckBoxState(int idx,bool boxState)
	{
		if (idx < 0 || idx >= 3)
			return;

		Check [idx].SetEnable (boxState);
		PlaySpriteAnimation (Check[idx].SpriteAnimation, boxState);
	}

	private void ChangeCheckBoxOKState(int _idx,bool bOK)
	{
		if (_idx < 0 || _idx >= 3)
			return;
		
		Check [_idx].okSprite.gameObject.SetActive (bOK);
	}

	/// <summary>
	/// The handle accepts input only while its Trigger collider is enabled.
	/// </summary>
	private void ChangeHandleState( bool m_state)
	{
		Trigger.enabled = m_state;
	}

	/// <summary>
	/// Each of types 0 to 3 appends the value followed by its own text. Any other type yields no
	/// text.
	/// </summary>
	public static string BuildAwardNewStr(int awType, long awValue)
	{
		string text = string.Empty;
	
		if (awType == 0)
		{
			text = text + string.Format("{0:d}", awValue) + CDataMgr.GetText(4031);
		}
		else if (awType == 1)
		{
			text = text + string.Format("{0:d}", awValue) + CDataMgr.GetText(3004);
		}
		else if (awType == 2)
		{
			text = text + string.Format("{0:d}", awValue) + CDataMgr.GetText(7006);
		}
		else if(awType == 3)
		{
			text = text + string.Format("{0:d}", awValue) + CDataMgr.GetText(3005);
		}
	
		return text;
	}

	/// <summary>
	/// Type 3 shows the item's name looked up by param1, with no count. Every other listed type
	/// shows param1 followed by its text. Types not listed give no text.
	/// </summary>
	public static string BuildStrByAAward(PBAward aw)
	{
		string text = string.Empty;
	
		if (aw.type == 1)
		{
			text = text + string.Format("{0:d}", aw.param1) + CDataMgr.GetText(3003);
		}
		else if (aw.type == 2)
		{
			text = text + string.Format("{0:d}", aw.param1) + CDataMgr.GetText(3004);
		}
		else if (aw.type == 4)
		{
			text = text + string.Format("{0:d}", aw.param1) + CDataMgr.GetText(3005);
		}
		else if (aw.type == 3)
		{
			text += (CDataMgr.Item.GetData((int)aw.param1, CItemTableField.ItemName));
		}
		else if(aw.type == 5)
		{
			text = text + string.Format("{0:d}", aw.param1) + CDataMgr.GetText(4031);
		}
		else if(aw.type == 6)
		{
			text = text + string.Format("{0:d}", aw.param1) + CDataMgr.GetText(7006);
		}
		else if(aw.type == 7)
		{
			text = text + string.Format("{0:d}", aw.param1) + CDataMgr.GetText(6005);
		}
		else if (aw.type == 8)
		{
			text = text + string.Format("{0:d}", aw.param1) + CDataMgr.GetText(43);
		}
		else if (aw.type == 10)
		{
			text = text + string.Format("{0:d}", aw.param1) + CDataMgr.GetText(3183);
		}
		return text;
	}
}
