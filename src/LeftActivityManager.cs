/*
 * Holds the seven-day and level award lists last received and answers queries on them.
 * CircleEffectController reads the bool overloads to decide whether to show its circle.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeftActivityManager
{
	private List<net_protocol.PBAwardElem> sevenDayAwardList = new List<net_protocol.PBAwardElem>();

	private List<net_protocol.PBAwardElem> LevelAwardList =new List<net_protocol.PBAwardElem>();

	public LeftActivityManager ()
	{}

	/**
	 * 初始化七日领取列表
	 */
	public void initSevenDayAward(List<net_protocol.PBAwardElem> list)
	{
		// The list is kept by reference, replacing the previous one.
		sevenDayAwardList = list;
	}

	/**
	 * 初始化等级领取列表
	 */ 
	public void initLevelAward(List<net_protocol.PBAwardElem> list)
	{
		LevelAwardList = list;
	}

	public bool hasAwardWithSevenDay()
	{
		return hasAward(sevenDayAwardList);
	}

	public bool hasAwardWithLevel()
	{
		return hasAward(LevelAwardList);
	}

	private bool hasAward(List<net_protocol.PBAwardElem> list)
	{
		// Returns true as soon as any element has status 1; an empty list gives false.
		for (int i=0,j=list.Count; i<j; i++)
		{
			net_protocol.PBAwardElem pbAward = list[i];
			if (pbAward.status == 1)
			{
				return true;
			}
		}
		return false;	
	}

	public int hasAwardWithSevenDay(int awardID)
	{
		return hasAward(sevenDayAwardList, awardID);
	}
	
	public int hasAwardWithLevel(int awardID)
	{
		return hasAward(LevelAwardList, awardID);
	}
	
	/// <summary>
	/// Returns the status of the first element with this award id, or 0 when none matches, so 0
	/// cannot tell a missing award from one whose status is 0.
	/// </summary>
	private int hasAward(List<net_protocol.PBAwardElem> list, int awardID)
	{
		for (int i=0,j=list.Count; i<j; i++)
		{
			net_protocol.PBAwardElem pbAward = list[i];
			if (awardID == pbAward.awardId)
			{
				return pbAward.status;
			}
		}
		return 0;	
	}
}
