/*
 * Runs VIP auto-play. A click asks the server for the cost, and DisplayCost confirms it and starts
 * a run of CPlayerConfig.VipPlayTigerNum spins once both diamond counts suffice. SetTigerUI(true)
 * starts the reels one second apart, and the fourth start sends the first VipSingleStart. Each
 * award reply then sends another after two seconds while isContinue holds and playNum stays above
 * zero. m_Block stays enabled from the start until four TigerStopRoll events arrive.
 */
using UnityEngine;
using System.Collections;

public class TigerVipStart : MonoBehaviour
{
	/// <summary>
	/// The multiplier passed with VIP awards, matching the 8 that SetTigerUI sets.
	/// </summary>
	private const int maxAddCount = 8;
	public TigerMachine Target;
	public Collider m_Block;
	private int stopCount;
	private int beginCount;
	private int playNum;
	
	public delegate void callback(int index);

	void Awake()
	{
		Singleton<Client>.Instance.TigerStopRoll += DisplayMessage;
		Singleton<Client>.Instance.VipSingleStart += DisplayAward;
		Singleton<Client>.Instance.ShowTigerVipCost += DisplayCost;
	}
	
	void OnDestroy()
	{
		Singleton<Client>.Instance.TigerStopRoll -= DisplayMessage;
		Singleton<Client>.Instance.VipSingleStart -= DisplayAward;
		Singleton<Client>.Instance.ShowTigerVipCost -= DisplayCost;
	}
	
	/// <summary>
	/// The block is cleared on every enable. Players without the Gambling privilege get the button
	/// hidden, and other players see a label filled with the spin count.
	/// </summary>
	void OnEnable()
	{
		m_Block.enabled = false;
		// 若玩家VIP功能处于打开状态，则可购买
		if(Client.VipMgr.Vip.Gambling>0)
		{
			gameObject.SetActive(true);
			string text = string.Format(CDataMgr.GetText(EClientText.E_CT_3065),CPlayerConfig.VipPlayTigerNum);
			gameObject.GetComponentsInChildren<UILabel>(true)[0].text = text;
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
	
	void OnClick()
	{
		if(Client.VipMgr.Vip.Gambling>0)
		{
			CClientSendMessage.SendTigerVipCost();
		}
	}

	void DisplayCost(int blueNumber,int redNumber)
	{
		MessageBox mMessageBox = new MessageBox();
		string text = string.Empty;
		if(blueNumber>0)
		{
			text += string.Format("{0:d}{1}",blueNumber,CDataMgr.GetText(EClientText.E_CT_7006));
		}
		if(redNumber>0)
		{
			text += string.Format("[ff0000]{0:d}{1}[-]",redNumber,CDataMgr.GetText(EClientText.E_CT_3073));
		}
		string message = string.Format(CDataMgr.GetText(EClientText.E_CT_3066),CPlayerConfig.VipPlayTigerNum,text);
		mMessageBox.Show(message, gameObject, delegate{
			// The blue count is checked first and fails with a single-button message. A red
			// shortfall goes to cash. Only when both suffice are the counters reset and the run
			// started.
			if(Client.BlueDiamond<blueNumber)
			{
				MessageBox mBox = new MessageBox();
				mBox.ShowSingleBtn(CDataMgr.GetText(EClientText.E_CT_3371),gameObject);
			}
			else if(Client.RedDiamond<redNumber)
			{
				CashController.goToCash(gameObject);
			}
			else
			{
				stopCount=0;
				beginCount=0;
				playNum = CPlayerConfig.VipPlayTigerNum;
				m_Block.enabled = true;
				SetTigerUI(true);
			}
		}, null);
	}
	
	void DisplayAward(int type, long count, bool isContinue)
	{
		// A zero award ends the run.
		if(count==0)
		{
			SetTigerUI(false);
		}
		else
		{
			Target.UpdateAwardNew(type,count,maxAddCount);
			if(isContinue&&playNum>0)
			{
				// WaitAndRoll(1, ...) waits 2 seconds before requesting the next spin.
				StartCoroutine(WaitAndRoll(1,delegate(int param){
					CClientSendMessage.SendVipSingleStart();
					playNum--;
				}));
			}
			else
			{
				SetTigerUI(false);
			}
		}
	}
	
	private void SetTigerUI(bool state)
	{
		gameObject.GetComponent<UIImageButton>().enable=!state;
		Target.StartBtnController.SetEnable(!state);
		Target.PlayBuyBtnAnimation(!state);
		if(state)
		{
			Target.mAddInputTimes = 8;
			Target.UpdateAddInput(8);
			for(int i=0;i<Target.Groups.Length;i++)
			{
				// Reels start after 1, 2, 3 and 4 seconds. When beginCount reaches 4, the first
				// spin request is sent.
				StartCoroutine(WaitAndRoll(i,delegate(int param){
					Target.Groups [param].BeginRoll ();
					beginCount++;
					if(beginCount == 4)
					{
						CClientSendMessage.SendVipSingleStart();
						playNum--;
					}
				}));
			}
			for(int i=0;i<Target.Check.Length;i++)
			{
				// Passing i+1 ticks boxes 0 to 2 at 2, 3 and 4 seconds. The callback subtracts 1
				// to get back the box index.
				StartCoroutine(WaitAndRoll(i+1,delegate(int param){
					Target.Check[param-1].okSprite.gameObject.SetActive (true);
				}));
			}
		}else{
			Target.mAddInputTimes=0;
			Target.UpdateAddInput(0);
			for(int i=0;i<Target.Groups.Length;i++)
			{
				// MessageFlag is cleared before StopRoll on every reel.
				Target.Groups[i].MessageFlag = false;
				Target.Groups[i].StopRoll ();
			}
			for(int i=0;i<Target.Check.Length;i++)
			{
				Target.Check[i].okSprite.gameObject.SetActive (false);
			}
		}
	}
	
	/// <summary>
	/// Waits 1 + index seconds, then calls cb with the same index.
	/// </summary>
	private IEnumerator WaitAndRoll(int index,callback cb){
		yield return new WaitForSeconds (1+index);
		cb(index);
	}
	
	/// <summary>
	/// The block is lifted on the fourth stop since DisplayCost last reset stopCount.
	/// </summary>
	void DisplayMessage()
	{
		if((++stopCount)==4)
			m_Block.enabled=false;
	}
	
	/// <summary>
	/// Only types 0 to 3 give a suffix, using the same texts as BuildAwardNewStr.
	/// </summary>
	public string BuildStrByAward(int awardType)
	{
		string text = string.Empty;
		
		switch(awardType)
		{
		case 0:
			text = CDataMgr.GetText(4031);
			break;
		case 1:
			text = CDataMgr.GetText(3004);
			break;
		case 2:
			text = CDataMgr.GetText(7006);
			break;
		case 3:
			text = CDataMgr.GetText(3005);
			break;
		}
		return text;
	}
}
