/*
 * Keeps two activity lists. m_ActivityList is built from the CDataMgr.Activity table and sorted by
 * Sort. mActivityList holds the running activities received from the server as PBActivity entries.
 * SetActivityList replaces the running list and arms a one-shot flag, so the next RemindActivity
 * shows a centred notice for each running activity found in the static table. Activity ID 6 in the
 * server list switches on the MonsterAttackCity state reached through Client.ActivityMgr.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// Orders Activity objects in ascending Sort order for ArrayList.Sort. Equal Sort values compare as
/// 0, and that sort is not stable, so ties have no fixed order.
/// </summary>
public class ActivityComparer : IComparer
    	 {
         int IComparer.Compare(object arg0, object arg1)
        {
            int result = 0;
            Activity left = (Activity)arg0;
            Activity right = (Activity)arg1;
            if (left.Sort == right.Sort)
            {
                result = 0;
            }
            else if (left.Sort > right.Sort)
            {
                result = 1;
            }
            else if (left.Sort < right.Sort)
            {
                result = -1;
            }
           
            return result;
        }
   }
 public class Activity
{
	public int ID;
	public bool Show;
	public string Name;
	public int Sort;
	public string Desc;
	public string LvExplanation;
	public int Lv;
	public string time;
	public string award;
	public string Icon;
	public Activity()
	{		
	}
}
/// <summary>
/// State for the city-attack event; MonsterID reads -1 until it is assigned.
/// </summary>
public class MonsterAttackCity
{
	public bool m_bDoing;
	public bool m_bInitActivityNpc;
	private int mMonsterID=-1;
	public MonsterAttackCity()
	{		
	}
	public bool BDoing
	{
		set{m_bDoing= value;}
		get{ return m_bDoing;}
	}
	public bool BInitActivityNpc
	{
		set{m_bInitActivityNpc = value;}
		get{return m_bInitActivityNpc;}
	}
	public int MonsterID
	{
		set{mMonsterID = value;}
		get{return mMonsterID;}
	}
}
public class ActivityManager
{
	//pvp镇守丝瓜活动是否进行中
	private bool mPvpZSZZBeDoing = false;
	/// <summary>
	/// Set by SetActivityList and cleared by RemindActivity, so reminders appear once for each list
	/// received.
	/// </summary>
	private bool mFirstEnterScene = false;
	
	private int mOpenLevel = 9;
	public int OpenLevel
	{
		get
		{
			return mOpenLevel;
		}
		set
		{
			mOpenLevel = value;
		}
	}
	private ArrayList m_ActivityList = new ArrayList();
	public ArrayList ActivityList
	{
		get
		{
			return m_ActivityList;
		}
	}
	/// <summary>
	/// Builds a new list on each call, holding only entries with Show set. They stay in Sort order
	/// because Init sorted the source.
	/// </summary>
	public List<Activity> GetShowActivityList()
	{
		int iCountNum = m_ActivityList.Count;
		List<Activity> m_ActList = new List<Activity>();
		for(int i= 0;i < iCountNum; i++)
		{
			Activity Tem_ac = m_ActivityList[i] as Activity;
			if(Tem_ac.Show)
			{
				m_ActList.Add(Tem_ac);
			}
		}
		return m_ActList;
	}
	
	private MonsterAttackCity mAttackCity = new MonsterAttackCity();
	public MonsterAttackCity AttackCity 
	{
		get
		{
			return mAttackCity;
		}
		set
		{
			mAttackCity = value;
		}
	}
	public bool PvpZSZZBeDoing
	{
		get
		{
			return mPvpZSZZBeDoing;
		}
		set
		{
			mPvpZSZZBeDoing = value;
		}
	}
	/// <summary>
	/// Starts empty; SetActivityList swaps in whatever list object the server message carries.
	/// </summary>
	private List<PBActivity> mActivityList = new List<PBActivity>();
	public void SetActivityList(S2CActivity activitylist)
	{
		mActivityList = activitylist.activity;
		mFirstEnterScene = true;
		for(int i=0; i<mActivityList.Count; i++)
		{
			// If any running activity has ID 6, the attack-city state is marked as in progress and
			// its NPC-initialised flag is cleared; only the first match matters.
			if(mActivityList[i].activity_id == 6)
			{
				Client.ActivityMgr.AttackCity.BDoing = true;
				Client.ActivityMgr.AttackCity.m_bInitActivityNpc = false;
				break;
			}
		}
	}
	public bool HasRunActivity(int activityId)
	{
		bool result = false;
		for(int i=0; i<mActivityList.Count; i++)
		{
			if(mActivityList[i].activity_id == activityId)
			{
				result = true;
				break;
			}
		}
		return result;
	}
	public int RunActivityCount()
	{
		// Guards against a server message that carried a null list.
		if (mActivityList != null)
			return mActivityList.Count;
		else
			return 0;
	}
	public void RemoveRunActivity(PBActivity ac)
	{
		// Matches by activity_id rather than by reference. The count is re-read on each pass
		// because removal shortens the list.
		for(int i=0; i<RunActivityCount(); i++)
		{
			if(mActivityList[i].activity_id == ac.activity_id)
				mActivityList.Remove(mActivityList[i]);
		}
	}
	private Activity GetActivity(int activityid)
	{
		Activity activity = null;
		// Linear search by ID; returns null when no table entry matches.
		for(int i=0; i<m_ActivityList.Count; i++)
		{
			Activity tmpActivity = m_ActivityList[i] as Activity;
			if(tmpActivity.ID == activityid)
			{
				activity = tmpActivity;
				break;
			}
		}
		return activity;
	}
	public void RemindActivity()
	{
		if (mFirstEnterScene)
		{
			if (mActivityList != null)
			{
				// Running activities with no matching table entry produce no notice.
				for(int i=0; i<mActivityList.Count; i++)
				{
					PBActivity tmp = mActivityList[i];
					Activity ac = GetActivity(tmp.activity_id);
					if(ac != null)
					{
						// The client text template is filled with the activity's name as its first
						// format argument.
						string text = CDataMgr.GetText(EClientText.E_CT_10009);
						text = string.Format(text, ac.Name);
						Client.DoPrettyTishiCentre(0,text,2);
					}
					
				}
			}
			mFirstEnterScene = false;
		}
	}
	public void SetState(PlayerAttr attr)
	{
		// Updates only the first city player whose role_id matches; does nothing if none match.
		for(int i=0; i<Client.NetCityPlayerList.Count; i++)
		{
			if(Client.NetCityPlayerList[i].role_id == attr.role_id)
			{
				Client.NetCityPlayerList[i].state = attr.state;
				break;
			}
		}
	}
	public void Init()
	{
		// Rows that come back null are skipped. Show becomes true only when the Show column equals
		// 1. The list is sorted once, after all rows are loaded.
		for (int i = 0; i < CDataMgr.Activity.GetRecordCount(); ++i)
        {
            WDBSheetLine line = CDataMgr.Activity.GetDataByNumber(i);
            if (line != null)
            {
                Activity sdata = new Activity();
                sdata.ID = (int)line.GetData(CActivityTableField.ID);
                sdata.Name = (string)line.GetData(CActivityTableField.Name);

                sdata.Sort = (int)line.GetData(CActivityTableField.sort);
                sdata.Desc =(string) line.GetData(CActivityTableField.Desc);
                sdata.LvExplanation = (string)line.GetData(CActivityTableField.LvExplanation);
                sdata.Lv = (int)line.GetData(CActivityTableField.Lv);
				sdata.time = (string)line.GetData(CActivityTableField.time);
				sdata.award = (string)line.GetData(CActivityTableField.award);
				sdata.Icon = (string)line.GetData(CActivityTableField.Icon);
				int show = line.GetData<int>(CActivityTableField.Show);
				sdata.Show = show == 1;
                m_ActivityList.Add(sdata);
            }
        }
		ActivityComparer compa = new ActivityComparer();
		m_ActivityList.Sort(compa);
	}

}
