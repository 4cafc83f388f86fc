/*
 * Holds the friend list from the server, applies add, remove and status broadcasts to it, and
 * keeps it sorted with online friends first, then higher level first.
 */
using System;
using net_protocol;
using System.Collections.Generic;



	
	public class CFriendManager
	{
		private		S2CFriendList		mFriendList = new S2CFriendList();
		private		bool				mInited = false;

		public void InitFriendList(S2CFriendList friendlist)
		{		
			// Entries are copied into a new list object instead of keeping the incoming message.
			this.mFriendList = new S2CFriendList();
			foreach(PBFriend fd in friendlist.friends)
			{
				this.mFriendList.friends.Add(fd);
				
				
			}
			
			mInited = true;

			SortFriendList();
			
		}
		public bool Inited
		{
			get{return mInited;}
			set{mInited = value;}

		}
		public S2CFriendList Friends
		{
			get{return mFriendList;}
		}
		public void Addfriend(PBFriend friend)
		{
			this.mFriendList.friends.Add(friend);
			SortFriendList();
		}


		public void HandleFriendBroadCast(PBFriendBroadcast broad)
		{
			foreach(PBFriend fd in mFriendList.friends)
			{
				if(broad.role_id == fd.roleId)
				{
					// Type 1 sets the friend online, 2 sets them offline and 3 raises their level
					// by one. Any matching broadcast triggers a refresh, but the list is not
					// re-sorted.
					switch(broad.type)
					{
					case 1:
						fd.is_online = 1;
						break;
					case 2:
						fd.is_online = 0;
						break;
					case 3:
						fd.level++;
						break;
					}
					Client.DoRefreshFriendData();
					break;
				}
			}

		}
	
		public void RemoveFriend(PBLong removereq)
		{
			foreach(PBFriend fd in mFriendList.friends)
			{
				if(removereq.long_value == fd.roleId)
				{
					// Breaking right after Remove ends the loop before it goes on over the changed
					// collection, so only the first match is removed.
					this.mFriendList.friends.Remove(fd);
					break;
				}
			}
		}
		public void SortFriendList()
		{
			if (mFriendList.friends.Count <= 1) {
				return;
			}
			CompareFriedsInfo ctcp = new CompareFriedsInfo();
			mFriendList.friends.Sort (ctcp.Compare);
		}
	}


	public class CompareFriedsInfo: System.Collections.IComparer  
	{ 
		
		
		public int Compare(object arg0, object arg1) {
			PBFriend fd0	 = (PBFriend)arg0;
			PBFriend fd1 	= (PBFriend)arg1;
			int ret = 0;
			// The arguments are reversed to give descending order: is_online 1 comes before 0, and
			// at equal status level 50 comes before 10.
			ret = fd1.is_online.CompareTo(fd0.is_online);
			if (ret == 0) {
				ret = fd1.level.CompareTo(fd0.level);
			}
			return ret;
		}
       
     
    } 
