/*
 * Builds the room view for a PvS match from Client.PvStrideMgr state. On enable it subscribes to
 * room events, spawns seat prefabs and picks which label set to show; on disable it unsubscribes,
 * destroys the seats and resets the time labels. In the integral-battle state it creates 2 or 4
 * seats by match type, counts elapsed minutes and seconds upward, and every 0.2 seconds gives
 * seats not marked self a random picture. Otherwise it creates two seats from the left and right
 * room players, shows the win tally and counts the shared pvsRankTimeCount down once per second.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using net_protocol;

public class PvSRoomController : MonoBehaviour 
{

	public UILabel Lbl_RoomTitle;
	
	public UILabel Lbl_RankBlance;
	public UILabel Lbl_RankRule;
	public UILabel Lbl_RankTime;
	public UILabel Lbl_RankTimeTitle;

	public UILabel Lbl_IntegralTime;
	public UILabel Lbl_IntegralTimeNum;
	public UILabel Lbl_IntegralTimeTitle;

	public UILabel Lbl_Tishi;

	/// <summary>
	/// Gates all work in Update; it is set true only when InitRoomUI finds its data, so missing
	/// data leaves both timers idle.
	/// </summary>
	bool bShowTime				= false;
	/// <summary>
	/// Shared by both timers: accumulates frame time and resets to 0 each time a full second has
	/// passed.
	/// </summary>
	float mDelta				= 0.0f;
	/// <summary>
	/// Realtime of the last portrait refresh, compared in Update against the 0.2 second interval.
	/// </summary>
	float mUpTime				= 0.0f;

	/// <summary>
	/// Seat controllers in creation order; the enter and leave handlers act on the first one not
	/// marked self.
	/// </summary>
	List<PvsRoomSeatController> mRoomPlayers = new List<PvsRoomSeatController>();
	/// <summary>
	/// Integral timer digits: index 0 holds minutes and index 1 holds seconds.
	/// </summary>
	int[] mTimeNum = new int[2];

	void OnDestroy()
	{
		ClearPlayers();
		if (mRoomPlayers != null)
		{
			mRoomPlayers.Clear();
			mRoomPlayers = null;
		}
		if (mTimeNum != null)
		{
			mTimeNum = null;
		}
	}
	
	/// <summary>
	/// Subscribes before InitRoomUI, so seats and labels are rebuilt on every enable.
	/// </summary>
	void OnEnable()
	{
		Singleton<Client>.Instance.PlayerEnterPvsRoom += OnPlayerEnterPvsRoom;
		Singleton<Client>.Instance.PlayerLeavePvsRoom += OnPlayerLeavePvsRoom;
		Singleton<Client>.Instance.PvsRankOrderChange += OnPvsRankOrderChange;
		bShowTime = false;
		InitRoomUI();
	}

	void OnDisable()
	{
		Singleton<Client>.Instance.PlayerEnterPvsRoom -= OnPlayerEnterPvsRoom;
		Singleton<Client>.Instance.PlayerLeavePvsRoom -= OnPlayerLeavePvsRoom;
		Singleton<Client>.Instance.PvsRankOrderChange -= OnPvsRankOrderChange;
		bShowTime = false;
		ClearPlayers();
		// Time labels are reset only when their objects are active.
		if (Lbl_IntegralTimeNum != null && Lbl_IntegralTimeNum.gameObject.active)
		{
			Lbl_IntegralTimeNum.text = "00:00";
		}
		if (Lbl_RankTime != null && Lbl_RankTime.gameObject.active)
		{
			Lbl_RankTime.text = "00:00:00";
		}
	}

	/// <summary>
	/// Fills the first seat not marked self with whichever room side is not the local role, then
	/// stops the loop. If both sides differ from the local role, the right side is written last and
	/// replaces the left.
	/// </summary>
	void OnPlayerEnterPvsRoom()
	{
		if (mRoomPlayers != null)
		{
			for (int idx = 0; idx < mRoomPlayers.Count; idx++)
			{
				if (!mRoomPlayers[idx].bSelf)
				{
					if (Client.PvStrideMgr.PvsRankRoomPlayers.left != null
					    && Client.PvStrideMgr.PvsRankRoomPlayers.left.role_id != Client.ClientRole.role_id)
					{
						string area = Client.PvStrideMgr.PvsRankRoomPlayers.left.server_name;
						string name = Client.PvStrideMgr.PvsRankRoomPlayers.left.name;
						string level = Client.PvStrideMgr.PvsRankRoomPlayers.left.level.ToString();
						SetSeatData(mRoomPlayers[idx], false, area, name, level,Client.PvStrideMgr.PvsRankRoomPlayers.left.occupation);
					}
					if (Client.PvStrideMgr.PvsRankRoomPlayers.right != null
					    && Client.PvStrideMgr.PvsRankRoomPlayers.right.role_id != Client.ClientRole.role_id)
					{
						string area = Client.PvStrideMgr.PvsRankRoomPlayers.right.server_name;
						string name = Client.PvStrideMgr.PvsRankRoomPlayers.right.name;
						string level = Client.PvStrideMgr.PvsRankRoomPlayers.right.level.ToString();
						SetSeatData(mRoomPlayers[idx], false, area, name, level,Client.PvStrideMgr.PvsRankRoomPlayers.right.occupation);
					}
					break;
				}
			}
		}
	}

	void SetSeatData(PvsRoomSeatController player, bool bSelf, string area, string name, string level,int occu)
	{
		player.DisPlayInfo(true);
		player.bSelf = bSelf;
		player.SetPvsRankData(area, name, level);
		player.SetPic(occu);
	}

	/// <summary>
	/// Hides only the first seat not marked self.
	/// </summary>
	void OnPlayerLeavePvsRoom()
	{
		if (mRoomPlayers != null)
		{
			for (int idx = 0; idx < mRoomPlayers.Count; idx++)
			{
				if (!mRoomPlayers[idx].bSelf)
				{
					mRoomPlayers[idx].DisPlayInfo(false);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Destroys each seat object, skipping null entries, then empties the list.
	/// </summary>
	void ClearPlayers()
	{
		for (int idx = 0; idx < mRoomPlayers.Count; idx++)
		{
			if (mRoomPlayers[idx] != null)
			{
				GameObject.Destroy(mRoomPlayers[idx].gameObject);
			}
		}
		mRoomPlayers.Clear();
	}

	void InitRoomUI()
	{
		ClearPlayers();
		if(Client.PvStrideMgr.CurPvsState == PVS_State.Pvs_IntegralBattle)
		{
			// Returning here leaves no seats and bShowTime false, so nothing ticks.
			if( (null == Client.PvStrideMgr.Pvs_IntegralBattleData)
			    || (null == Client.PvStrideMgr.Pvs_IntegralBattleData.score_rank)
			    || (null == Client.PvStrideMgr.Pvs_IntegralBattleData.worldwar_attr)
			   )
			{
				Debug.Log("data error!!!");
				return;
			}

			DisPlayLbl(true);

			// The integral timer restarts from 00:00 on every enable.
			mTimeNum[0]	=	0;
			mTimeNum[1]	=	0;
			Lbl_IntegralTimeNum.text = "00:00";
			// PvsOne creates two seats with self on the left; PvsTwo creates four, two left with
			// the first as self and two right. Other types get no seats.
			if (Client.PvStrideMgr.CurPvsType == PvS_Type.PvS_PvsOne)
			{
                AddSeat(new Vector3(-220.0f, -13.5f, -1.0f), true, true);
                AddSeat(new Vector3(220.0f, -13.5f, -1.0f), false, false);
			}
            if (Client.PvStrideMgr.CurPvsType == PvS_Type.PvS_PvsTwo)
            {
                AddSeat(new Vector3(-320.0f, 50.0f, -1.0f), true, true);
                AddSeat(new Vector3(-150.0f, -50.0f, -1.0f), true, false);
                AddSeat(new Vector3(150.0f, -50.0f, -1.0f), false, false);
                AddSeat(new Vector3(320.0f, 50.0f, -1.0f), false, false);
            }
		}
		else
		{
			if( (null == Client.PvStrideMgr.Pvs_RankBattleData)
			    || (null == Client.PvStrideMgr.PvsRankRoomPlayers) )
			{
				Debug.Log("data error!!!");
				return;
			}

			DisPlayLbl(false);
            // Both rank seats are created with bSelf false; AddSeat marks the local role by
            // comparing role ids.
            AddSeat(new Vector3(-220.0f, -13.5f, -1.0f), true, false);
            AddSeat(new Vector3(220.0f, -13.5f, -1.0f), false, false);
			SetTimeLbl();
		}

		bShowTime	= true;
	}

	/// <summary>
	/// Writes pvsRankTimeCount as hours, minutes and seconds with no wrap on hours: 3725 shows
	/// "01:02:05" and 90000 shows "25:00:00". A negative count is first set to 0 in the manager
	/// itself.
	/// </summary>
	void SetTimeLbl()
	{
		if(Client.PvStrideMgr.pvsRankTimeCount < 0)
		{
			Client.PvStrideMgr.pvsRankTimeCount = 0;
		}

		int timeCount	= Client.PvStrideMgr.pvsRankTimeCount;
		int hour		= timeCount / 3600;
		int min			= (timeCount / 60) % 60;
		int sec			= timeCount % 60;
		string timeStr	= string.Format("{0:d2}:{1:d2}:{2:d2}", hour, min, sec);
		Lbl_RankTime.text = timeStr;
	}

	/// <summary>
	/// Redraws the count right away; bShowTime ends true, so a countdown that had stopped resumes.
	/// </summary>
	void OnPvsRankOrderChange()
	{
		bShowTime	= false;

		SetTimeLbl();

		bShowTime	= true;
	}


	/// <summary>
	/// Shows either the integral label set or the rank label set and hides the other.
	/// </summary>
	void DisPlayLbl(bool bIntegral)
	{		
		Lbl_IntegralTime.gameObject.SetActive(bIntegral);
		Lbl_IntegralTimeNum.gameObject.SetActive(bIntegral);
		Lbl_IntegralTimeTitle.gameObject.SetActive(bIntegral);

		Lbl_RankBlance.gameObject.SetActive(!bIntegral);
		Lbl_RankRule.gameObject.SetActive(!bIntegral);
		Lbl_RankTime.gameObject.SetActive(!bIntegral);
		Lbl_RankTimeTitle.gameObject.SetActive(!bIntegral);

		Lbl_Tishi.gameObject.SetActive(!bIntegral);

		if(bIntegral)		
		{
			Lbl_RoomTitle.text = CDataMgr.GetText( EClientText.E_CT_7201 );
		}
		else
		{
			Lbl_RankRule.text = CDataMgr.GetText( EClientText.E_CT_7228 );
			Lbl_RoomTitle.text = CDataMgr.GetText( EClientText.E_CT_7215 );
			int leftNum = 0;
			int rightNum = 0;
			// Safe to read here only because InitRoomUI checked PvsRankRoomPlayers for null before
			// this call.
			leftNum = Client.PvStrideMgr.PvsRankRoomPlayers.left_win_num;
			rightNum = Client.PvStrideMgr.PvsRankRoomPlayers.right_win_num;
			Lbl_RankBlance.text = string.Format("{0:d} : {1:d}", leftNum, rightNum);
		}		
	}

	/// <summary>
	/// Loads the seat prefab from Resources on each call, parents the instance to this object at
	/// unit scale and the given local position, fills it for the current state, and adds it to
	/// mRoomPlayers. If loading or instantiating fails, no seat is added.
	/// </summary>
	void AddSeat(Vector3 vPos, bool bLeft, bool bSelf)
	{
		GameObject seat = Resources.Load("Prefab/UI/Pvstride/PvsRoomSeat", typeof(GameObject)) as GameObject;

		if (seat != null)
		{
			Transform seatTrans = seat.transform;
			GameObject go = Instantiate(seat, seatTrans.position, seatTrans.rotation) as GameObject;

			if (go != null)
			{
				go.transform.parent = this.transform;
				go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				go.transform.localPosition = vPos;
				PvsRoomSeatController script = go.GetComponent<PvsRoomSeatController>();

				if (script != null)
				{
					Transform roleTrans = script.RoleTex.transform;
					Vector3 sacle = roleTrans.localScale;
					// Right-side seats mirror the role picture by negating its x scale.
					sacle.x *= bLeft ? 1.0f : -1.0f;
					roleTrans.localScale = sacle;

					if (bSelf)
					{
						// A self seat is filled only in the integral state, from the player's own
						// attributes.
						if (Client.PvStrideMgr.CurPvsState == PVS_State.Pvs_IntegralBattle)
						{
							string area		= Client.PvStrideMgr.Pvs_IntegralBattleData.worldwar_attr.playerAttr.server_name;
							string name		= Client.PvStrideMgr.Pvs_IntegralBattleData.worldwar_attr.playerAttr.name;
							string killNum	= Client.PvStrideMgr.Pvs_IntegralBattleData.worldwar_attr.score_game_winner_streak.ToString();
							string integral	= Client.PvStrideMgr.Pvs_IntegralBattleData.worldwar_attr.score.ToString();
							script.bSelf = bSelf;
					 		script.SetData(area, name, killNum, integral);
							script.SetPic(Client.PvStrideMgr.Pvs_IntegralBattleData.worldwar_attr.playerAttr.occupation);	
						}
					}
					else 
					{
						// In the integral state opponents are unknown, so they get "???" text and
						// a random picture that UpdatePlayer keeps changing.
						if (Client.PvStrideMgr.CurPvsState == PVS_State.Pvs_IntegralBattle)
						{
							script.bSelf = bSelf;
					 		script.SetData("???", "???", "???", "???");
							script.SetPic(UnityEngine.Random.Range(0, 4));
						}
						else
						{
							// 左
							if (bLeft)
							{
								if (Client.PvStrideMgr.PvsRankRoomPlayers.left != null)
								{
									script.DisPlayInfo(true);
									string area		= Client.PvStrideMgr.PvsRankRoomPlayers.left.server_name;
									string name		= Client.PvStrideMgr.PvsRankRoomPlayers.left.name;
									string level	= Client.PvStrideMgr.PvsRankRoomPlayers.left.level.ToString();
									script.bSelf = false;
									// A side that holds the local role is marked self, so the
									// enter and leave handlers skip it.
									if (Client.PvStrideMgr.PvsRankRoomPlayers.left.role_id == Client.ClientRole.role_id)
									{
										script.bSelf = true;
									}
									script.SetPvsRankData(area, name, level);
									script.SetPic(Client.PvStrideMgr.PvsRankRoomPlayers.left.occupation);
								}
								else
								{
									script.DisPlayInfo(false);
								}
							}
							// 右
							else
							{
								if (Client.PvStrideMgr.PvsRankRoomPlayers.right != null)
								{
									script.DisPlayInfo(true);
									string area		= Client.PvStrideMgr.PvsRankRoomPlayers.right.server_name;
									string name		= Client.PvStrideMgr.PvsRankRoomPlayers.right.name;
									string level	= Client.PvStrideMgr.PvsRankRoomPlayers.right.level.ToString();
									script.bSelf = false;
									if (Client.PvStrideMgr.PvsRankRoomPlayers.right.role_id == Client.ClientRole.role_id)
									{
										script.bSelf = true;
									}
									script.SetPvsRankData(area, name, level);
									script.SetPic(Client.PvStrideMgr.PvsRankRoomPlayers.right.occupation);
								}
								else
								{
									script.DisPlayInfo(false);
								}
							}
						}
					}
				}

				mRoomPlayers.Add(script);
			}	
		}
	}

	/// <summary>
	/// Both timers use smoothDeltaTime for the clock, while the portrait refresh uses real time so
	/// that it runs every 0.2 seconds.
	/// </summary>
	void Update()
	{
		if (bShowTime)
		{
			if(Client.PvStrideMgr.CurPvsState == PVS_State.Pvs_IntegralBattle)
			{
				mDelta += Time.smoothDeltaTime;
				UpdateIntegralTimeLable();

				if (Time.realtimeSinceStartup - mUpTime > 0.2f)
				{
					UpdatePlayer();
					mUpTime = Time.realtimeSinceStartup;
				}
			}
			else
			{
				mDelta += Time.smoothDeltaTime;
				UpdateRankTimeLable();
			}
		}
	}

	/// <summary>
	/// Adds a second once mDelta reaches 1, then carries 60 seconds into a minute, and resets both
	/// digits when minutes reach 99, so the label never goes past 98:59. For example, 61 ticks give
	/// minutes 1 and seconds 1.
	/// </summary>
	void UpdateIntegralTimeLable()
	{
		if(mDelta >= 1.0f)
		{
			mTimeNum[1]++;
			mDelta = 0.0f;
		}

		if(60 <= mTimeNum[1])
		{
			mTimeNum[0]++;
			mTimeNum[1] = 0;
		}

		if(99 <= mTimeNum[0])
		{
			for(int i=0; i<2; i++)
			{
				mTimeNum[i] = 0;
			}
		}

		Lbl_IntegralTimeNum.text = PvStrideManager.GetTimeStr(mTimeNum[0]) + ":" +  PvStrideManager.GetTimeStr(mTimeNum[1]);
	}

	/// <summary>
	/// Gives every seat not marked self a random picture from 0 to 3.
	/// </summary>
	void UpdatePlayer()
	{
		if (mRoomPlayers.Count > 0)
		{
			for (int idx = 0; idx < mRoomPlayers.Count; idx++)
			{
				if (!mRoomPlayers[idx].bSelf)
				{
					mRoomPlayers[idx].SetPic(UnityEngine.Random.Range(0, 4));
				}
			}
		}
	}

	/// <summary>
	/// Once per second this shows the shared count and then decrements it, so 0 is shown as
	/// "00:00:00", the count becomes -1, and the next second sets bShowTime false.
	/// </summary>
	void UpdateRankTimeLable()
	{
		if(mDelta >= 1.0f)
		{
			if(0 > Client.PvStrideMgr.pvsRankTimeCount)
			{
				bShowTime	= false;
				return;
			}
			int timeCount	= Client.PvStrideMgr.pvsRankTimeCount;
			int hour		= timeCount / 3600;
			int min			= (timeCount / 60) % 60;
			int sec			= timeCount % 60;
			string timeStr	= string.Format("{0:d2}:{1:d2}:{2:d2}", hour, min, sec);
			Lbl_RankTime.text = timeStr;

			Client.PvStrideMgr.pvsRankTimeCount--;
			mDelta = 0.0f;
		}
	}
}
