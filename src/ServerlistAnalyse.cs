using System;
using System.Text;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

public class ServerNode
{
	public string server_name;
	public int server_ID;
	public string serverIp;
	public int is_new = -1;
	public int status = -1;
}

public class  ServerlistAnalyse
{
	private string mURl = string.Empty;
	public string LinkURL
	{
		get
		{
			return this.mURl;
		}
	}
	
	public string GiftInfoURL = String.Empty;
	public string mUpdateinfoURL = string.Empty;
	public string mUrllist = string.Empty;
	public bool ActiveCodeOpen = true;
	public bool DMAdvertOn;
	public bool IdentityReg;
	public bool mPresentAward;
	private System.Collections.ArrayList servers = new System.Collections.ArrayList();		
	public System.Collections.ArrayList serverList
	{
		get
		{
			return servers;
		}
		set
		{
			this.servers = value;
		}
	}
		  
	private bool mIAPForApple = false;		  
	private GameVersion mGameVersion;
	public GameVersion gameversion
	{
		get
		{
			return mGameVersion;
		}
	}
	private string mUpdatePath;
	public string updatepath
	{
		get
		{
			return mUpdatePath;
		}
	}

	public string pkgURL = string.Empty;
	public string pkgMD5 = string.Empty;
	public string pkgMarketUpdateURL = string.Empty;
	public bool IAPForApple
	{
		get
		{
			return mIAPForApple;
		}
	}

	private string platform = "windows";
	public bool Analyse(byte[] data)
	{
#if UNITY_IPHONE
		platform = "ios";
#elif UNITY_ANDROID
		platform = "android";
#endif

		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		string utf8_str = Encoding.UTF8.GetString(data);
		if (utf8_str.IndexOf("?xml") == -1)
		{
			return false;
		}
		xml.LoadXml(utf8_str);
		XmlElement root = xml.DocumentElement;
		foreach (XmlNode child in root)
		{
			if (child.Name == "serverlist")
			{
				mGameVersion = GameVersion.AnalyseVersion(child.Attributes["version"].Value);
				mUpdatePath = child.Attributes["updateserver"].Value;
				mURl = child.Attributes["linkurl"].Value;
				if (child.Attributes["urllist"] != null)
				{
					mUrllist = child.Attributes["urllist"].Value;
				}
				
				if (child.Attributes["updateinfourl"] != null)
				{
					mUpdateinfoURL = child.Attributes["updateinfourl"].Value;
				}
				if (child.Attributes["giftinfo"] != null)
					GiftInfoURL = child.Attributes["giftinfo"].Value;
				
				if ( child.Attributes["activecode"]!=null )
				{
					string value = child.Attributes["activecode"].Value;
					this.ActiveCodeOpen = value.Equals("true");
				}
				
				if ( child.Attributes["duomengadvert"] != null )
				{
					string value = child.Attributes["duomengadvert"].Value;
					if ( value.Equals("true") )
						this.DMAdvertOn = true;
					else
						this.DMAdvertOn = false;
				}

					
				if ( child.Attributes["identityReg"] != null )
				{
					string value = child.Attributes["identityReg"].Value.ToString();
					this.IdentityReg = value.Equals("true");
				}

				if (child.Attributes["presentaward"] != null)
				{
					bool.TryParse(child.Attributes["presentaward"].Value,out mPresentAward);
				}
				if ( child.Attributes["pveautofight"]!=null )
				{
					string fastPVE = child.Attributes["pveautofight"].Value;
					Client.PveAutoFight = fastPVE.Equals("true");
				}

				if (child.Attributes["securityurl"] != null)
				{
					securityUrl = child.Attributes["securityurl"].Value;
				}
				
				if (child.Attributes["iapforapple"] != null)
					if( !bool.TryParse(child.Attributes["iapforapple"].Value,out mIAPForApple) )
						mIAPForApple = false;
				
				if (child.Attributes["SupportPay"] != null)
					if( !bool.TryParse(child.Attributes["SupportPay"].Value,out mSupportPay) )
						mSupportPay = true;
				
				if (child.HasChildNodes)
				{
					for (int i = 0; i < child.ChildNodes.Count; i++)
					{
						XmlNode item = child.ChildNodes.Item(i);
						if (item.Name == "server")
						{
							ServerNode serverNode = new ServerNode();
							serverNode.server_name = item.Attributes["server_name"].Value;
							serverNode.server_ID = Convert.ToInt32(item.Attributes["server_ID"].Value);
							serverNode.is_new = Convert.ToInt32(item.Attributes["new"].Value);
							if(item.Attributes["status"] != null)
							{
								serverNode.status = Convert.ToInt32(item.Attributes["status"].Value);
							}
							serverNode.serverIp = item.Attributes["game"].Value;							
							servers.Add(serverNode);
						}
					}
				}
					
			}
			
			if (child.Name == "serverarea")
			{
				foreach (XmlElement xe in child)
				{
					ServerArea area = new ServerArea() ;
					area.serverAreaName = xe.Attributes["area_name"].Value;
					int.TryParse(xe.Attributes["time_zone"].Value, out area.timeZone);
					int.TryParse(xe.Attributes["recommend"].Value, out area.recommendedServerID);
					area.serversString = xe.Attributes["servers"].Value;
					serverAreas.Add(area);
					serverAreaNameList.Add(area.serverAreaName);
				}

			}
			else if(child.Name == "updatepkg")
			{
				if(child.HasChildNodes)
				{
					for (int i = 0; i < child.ChildNodes.Count; i++)
					{
						XmlNode item = child.ChildNodes.Item(i);
						if(item.Attributes["platform"].Value.Equals(platform))
						{
							pkgMD5 = item.Attributes["md5"].Value;
							pkgURL = item.Attributes["url"].Value;
							if (item.Attributes["marketurl"] != null)
							{
								pkgMarketUpdateURL = item.Attributes["marketurl"].Value;
							}
							break;
						}
					}
				}
			}
		}
		
		for(int i = 0 ; i < this.serverAreas.Count ; i++)
		{
			ServerArea area = this.serverAreas[i];
			area.servers =  new System.Collections.ArrayList();
			
			string[] IDs = area.serversString.Split(',');
			for(int j = 0; j < IDs.Length; j++)
			{
				int serverID = 0;
				int.TryParse(IDs[j], out serverID);
    			foreach(ServerNode serverNode in this.servers)
				{
					if(serverNode.server_ID == serverID)
					{
						area.servers.Add(serverNode);
					}
				}
			}
		}
		return true;
	}
	
	public List<ServerArea> serverAreas = new List<ServerArea>();
	public string currentServerAreaName = string.Empty;
	public List<string> serverAreaNameList = new List<string>();
	
	public string[] GetServerAreaNames()
	{
		return this.serverAreaNameList.ToArray();
	}
	
	public string QueryServerAreaName(int serverID)
	{
		for(int i = 0 ; i < this.serverAreas.Count ; i++)
		{
			for(int j = 0 ; j < this.serverAreas[i].servers.Count; j++)
			{
				ServerNode node = this.serverAreas[i].servers[j] as ServerNode;
				if(serverID == node.server_ID)
				{
					return this.serverAreas[i].serverAreaName;
				}
			}
		}
		
		return string.Empty;
	}
	
	public ServerArea GetServerArea(string serverAreaName)
	{
		for(int i = 0 ; i < this.serverAreas.Count ; i++)
		{
			if(serverAreas[i].serverAreaName == serverAreaName)
			{
				return this.serverAreas[i];
			}
		}
		return null;
	}
	
	public string GetMatchAreaName()
	{
		string areaName = this.serverAreas[0].serverAreaName;
		int shortestDistance = this.serverAreas[0].timeZone;
		int localTimeZone = System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Hours;
		for(int i = 0 ; i < this.serverAreas.Count ; i++)
		{
			int timeZone = serverAreas[i].timeZone;
			int dis = this.GetTimeZoneDistance(localTimeZone, shortestDistance);
			int dis2 = this.GetTimeZoneDistance(localTimeZone, timeZone);
			if( dis2 < dis)
			{
				shortestDistance = timeZone;
				areaName = serverAreas[i].serverAreaName;
			}
		}
		
		return areaName;
	}
	
	public int GetServersCount()
	{
		int serversCount = 0;
		if(this.serverAreas.Count > 0)
		{
			for(int i = 0 ; i < this.serverAreas.Count ; i++)
			{
				serversCount += this.serverAreas[i].servers.Count;
			}
		}
		else
		{
			serversCount = this.servers.Count;
		}
		
		return serversCount;
	}
	
	public bool IsSupportTimeZone()
	{
		bool isSupport = false;
		if(this.serverAreas.Count > 0)
		{
			isSupport = true;
		}
		return isSupport;
	}
	
	public ServerNode GetRecommendedServerNode(string serverAreaName)
	{
		ServerArea area = this.GetServerArea(serverAreaName);
		ServerNode node = area.GetRecommendedServerNode();
		return node;
	}
	
	public int GetTimeZoneDistance(int timeZoneA, int timeZoneB)
	{
		int distance = -1;
		if(timeZoneA * timeZoneB < 0)
		{
			int dis1 = Math.Abs(timeZoneA - timeZoneB);
			int dis2 = 25 - Math.Abs(timeZoneA - timeZoneB);
			distance = dis1 < dis2 ? dis1 : dis2;
		}
		else
		{
			distance = Math.Abs(timeZoneA - timeZoneB);
		}
		
		return distance;
	}
	
	public string securityUrl = string.Empty;
	private bool mSupportPay = true;
	public bool SupportPay
	{
		get
		{
			return mSupportPay;
		}
	}
}
