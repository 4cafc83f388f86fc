/*
 * Extends the Client singleton with static shortcuts to its shared state and a long set of Do*
 * relays that forward server-driven updates to C# events on the single instance. Most relays
 * invoke their event only when it has subscribers, and a few first store the new value on the
 * instance or hand it to FairyMgr so handlers read current data. It also drives scene changes by
 * recording the previous and next client state. Its largest part builds monster and cross lists
 * for a scene by reading the GameScene table, loading the scene's JSON file and following cross
 * links into further scenes, and it keeps several daily counter lists updated in place.
 */
using System;
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

//--------------------------------------------------------------------------
// Class	:	Client
// Desc	:	Client manage the whole game's information
//--------------------------------------------------------------------------
public partial class Client : Singleton<Client>
{
    #region public static data
    //<A Id = ContralDelegate Member Type = Public Static Agile = true Retval= false>
    public static void DoAchiChanged(AchiDataClient data)
    {
        // Relay pattern used throughout: read the event from the singleton and invoke it only when
        // at least one handler is attached, so an update with no listener is silently dropped
        // instead of throwing.
        if (Client.instance.AchiChanged != null)
        {
            Client.instance.AchiChanged(data);
        }
    }
    //</A>

    //<A Id = ContralDelegate Member Type = Public Static Agile = true Retval= false>
    public static void DoSkillDataUpdate(int skill_index)
    {
        // The skill index is passed through unchanged; validating it is left to the handlers.
        if (Client.instance.SkillDataUpdate != null)
        {
            Client.instance.SkillDataUpdate(skill_index);
        }
    }
    //</A>

    //<A Id = ContralDelegate Member Type = Public Static Agile = true Retval= false>
    public static void DoSpriteUPdate()
    {
        // Takes no payload, so handlers must read the sprite data themselves from wherever it is
        // kept.
        if (Client.instance.SpriteUPdate != null)
        {
            Client.instance.SpriteUPdate();
        }
    }

    //<A Id = ContralDelegate Member Type = Public Static Agile = true Retval= false>
    public static void DoPrivateChatPlayer( net_protocol.S2CPrivateChatPlayer msg)
    {
        if (Client.instance.PrivateChatPlayer != null)
        {
            // The whole server message object is handed over as is, so handlers share the same
            // instance.
            Client.instance.PrivateChatPlayer(msg);
        }
    }

    //<A Id = ClientBusiness Member Type = Public Static Agile = true Retval= false>
    public static List<PlayerAttr> PlayerList
    {
        // Both accessors go straight to the instance field, so the setter replaces the list
        // reference that every other reader sees.
        get { return instance.m_PlayerList; }
        set { instance.m_PlayerList = value; }
    }
    //</A>


    public static List<PlayerAttr> NetCityPlayerList
    {
        // This is the list GetPlayer searches; replacing it changes which players that lookup can
        // find.
        get { return instance.m_NetCityPlayerList; }
        set { instance.m_NetCityPlayerList = value; }
    }

    //<A Id = ClientBusiness Member Type = Public Static Agile = true Retval= false>
    public static CFriendManager FriendList
    {
        get
        {
            // Static accessor for the instance's friend manager; assigning null here leaves later
            // callers with null.
            return instance.FriendManager;
        }
        set { instance.FriendManager = value; }
    }

    //<A Id = ClientBusiness Member Type = Public Static Agile = true Retval= false>
    /// <summary>
    /// 帮派管理模块
    /// </summary>
    public static GangManager gangManager
    {
        get
        {
            // Same pass-through as FriendList, for the gang manager held on the instance.
            return instance.GangManager;
        }
        set { instance.GangManager = value; }
    }

    public static List<PBGangShopItem> GangShopList{
        get{
            // Read-only: callers can change the list's contents but cannot swap the list itself
            // through this property.
            return instance.m_GangShopItemList;
        }
    }

    public static PlayerAttr GetPlayer(long role_id)
    {
        // Linear search for the first entry whose role_id matches; returns null when none does, so
        // callers must check before use.
        PlayerAttr player = null;
        for (int i = 0; i < NetCityPlayerList.Count; i++)
        {
            if (role_id == NetCityPlayerList[i].role_id)
            {
                player = NetCityPlayerList[i];
                break;
            }
        }

        return player;
    }

    public static PVP Pvp
    {
        // Read-only view of the instance's PVP object with no lazy creation, so it may be null.
        get { return Client.instance.m_PVP; }
    }

    public static PVEMoreControl CPveMore
    {
        get
        {
            // Lazily finds the GameObject named "PVEMove" and caches its component; when the
            // object is absent the result stays null and the search is retried on the next get.
            if (null == Client.instance.m_CPveMore)
            {
                GameObject go = GameObject.Find("PVEMove");
                if (null != go)
                {
                    Client.instance.m_CPveMore = go.GetComponent<PVEMoreControl>();
                }
            }
            return Client.instance.m_CPveMore;
        }
        set
        {
            // Assigning null clears the cache and forces a fresh scene search on the next read.
            Client.instance.m_CPveMore = value;
        }
    }

    public static RoomSceneController RoomSceneControl
    {
        get
        {
            // Same lazy lookup as CPveMore, but for the object named "Room" and its
            // RoomSceneController.
            if (null == Client.instance.m_RoomSceneControl)
            {
                GameObject go = GameObject.Find("Room");
                if (null != go)
                {
                    Client.instance.m_RoomSceneControl = go.GetComponent<RoomSceneController>();
                }
            }
            return Client.instance.m_RoomSceneControl;
        }
        set
        {
            Client.instance.m_RoomSceneControl = value;
        }
    }

    public EClientState CurrentState
    {
        get { return m_CurrentState; }
        set { m_CurrentState = value; }
    }

    public bool IsGaming()
    {
        // Only the None and Reconect states count as not gaming; every other state, including
        // loading states, returns true.
        if (EClientState.E_CS_None == m_CurrentState || EClientState.E_CS_Reconect == m_CurrentState)
            return false;
        return true;
    }

    public EClientState LastState
    {
        get { return m_LastState; }
    }

    //<A Id = ClientBusiness Member Type = Public Agile = true Retval= false>
    public void LoadLevel(string strName, EClientState state)
    {
        // The old state must be saved before overwriting it, otherwise LastState would end up
        // equal to the new state.
        m_LastState = m_CurrentState;
        m_CurrentState = state;
        Application.LoadLevel(strName);
    }
    //</A>

    //<A Id = ClientBusiness Member Type = Public Agile = true Retval= false>
    public void AsyncLoadLevel(string strName, EClientState state)
    {
		
		// State bookkeeping is done in the same order as LoadLevel so LastState reflects the state
		// before this transition.
		m_LastState = m_CurrentState;
		m_CurrentState = state;
		
        // The real destination is only recorded here; the scene actually requested below is the
        // loading scene.
        NextScene = strName;
        
        // The requested scene is always "LoadingScene", regardless of strName.
        Application.LoadLevel("LoadingScene");

        //全局销毁场景
        GameObject go = GameObject.Find("MainControl");
        // Tears down the current scene through its SceneControl when a "MainControl" object with
        // that component exists; either missing simply skips the step.
        if(go != null)
        {
            SceneControl scontrol = go.GetComponent<SceneControl>();
            if(scontrol != null)
            {
                scontrol.SceneDestroy();
            }
        }
        // Removes all city players and clears the static CityControl reference so nothing keeps
        // pointing at the old city.
        if(CityControl.mSelf != null){
            CityControl.mSelf.DestroyAllPlayer();
            CityControl.mSelf = null;
        }
    }
    //</A>

    public static void DoFairyDataUpdate(PBSpriteTrainingValue TrainingValue,bool isSaveResp)
    {
        // Passes the training values plus a flag telling handlers whether this came from a save
        // response.
        if (Client.instance.FairyDataUPdate != null)
        {
            Client.instance.FairyDataUPdate(TrainingValue,isSaveResp);
        }
    }

    public static void DoSpriteEquipUPdate(int iSkillID)
    {
        if (Client.instance.SpriteEquipUPdate != null)
        {
           Client.instance.SpriteEquipUPdate(iSkillID);
        }
    }

    /// <summary>
    /// Forwards the list of sequence numbers together with the operation kind so one event covers
    /// several angel operations.
    /// </summary>
    public static void DoGodPowerUpdate(List<int> Seq,ENUM_ANGEL_OPERATE op){
        if(Client.instance.GodPowerUpdate != null){
            Client.instance.GodPowerUpdate(Seq,op);
        }
    }

    public static void DoGodPowerEquipUpdate(){
        if (Client.instance.GodPowerEquipUpdate!=null)
        {
            Client.instance.GodPowerEquipUpdate();
        }
    }


    //<A Id = ContralDelegate Member Type = Public Static Agile = true Retval= false>
    public static void DoGodPowerMerge(net_protocol.S2CGodPowerMergeMessage msg)
    {
        if (Client.instance.GodPowerMerge != null)
        {
            Client.instance.GodPowerMerge(msg);
        }
    }

    static public string NextScene
    {
        //<A Id = ClientBusiness Member Type = Get Agile = true Retval= false>
        get
        {
            // Static wrapper over the instance's next-scene name; AsyncLoadLevel writes it before
            // switching to the loading scene.
            return instance.m_sNextScene;
        }
        //</A>

        //<A Id = ClientBusiness Member Type = Set Agile = true Retval= false>
        set
        {
            instance.m_sNextScene = value;
        }
        //</A>
    }

    //任务事件回调
    public static void DoQuestAccpetable(int questId)
    {
        // Quest relays each pass only the quest id; handlers look up anything else they need.
        if (Client.instance.QuestAcceptable != null)
        {
            Client.instance.QuestAcceptable(questId);
        }
    }
    public static void DoConditionUpdate()
    {
        if (Client.instance.ConditionUpdate != null)
        {
            Client.instance.ConditionUpdate();
        }
    }
    public static void DoQuestFinishable(int questId)
    {
        if (Client.instance.QuestFinishbale != null)
        {
            Client.instance.QuestFinishbale(questId);
        }
    }
    public static void DoQuestAccpeted(int questId)
    {
        if (Client.instance.QuestAccepted != null)
        {
            Client.instance.QuestAccepted(questId);
        }
    }
    public static void DoQuestFinished(int questId)
    {
        if (Client.instance.QuestFinished != null)
        {
            Client.instance.QuestFinished(questId);
        }
    }

    public static void DoDailyQuestFinished(int questId)
    {
        if (Client.instance.DailyQuestFinished != null)
        {
            Client.instance.DailyQuestFinished(questId);
        }
    }

    public static void DoDailyQuestFinishable(int questId)
    {
        if (Client.instance.DailyQuestFinishable != null)
        {
            Client.instance.DailyQuestFinishable(questId);
        }
    }

    /// <summary>
    /// Carries the quest id plus its new state and level in one call.
    /// </summary>
    public static void DoDailyQuestRefresh(int questId, int state, int level)
    {
        if (Client.instance.DailyQuestRefresh != null)
        {
            Client.instance.DailyQuestRefresh(questId, state, level);
        }
    }

    public static void DoGetDailyQuest()
    {
        if (Client.instance.GetDailyQuest != null)
        {
            Client.instance.GetDailyQuest();
        }
    }

    public static void DoDailyQuestAccepted(int questId)
    {
        if (Client.instance.DailyQuestAccepted != null)
        {
            Client.instance.DailyQuestAccepted(questId);
        }
    }

    public static void DoDailyQuestAbandon(int questId)
    {
        if (Client.instance.DailyQuestAbandon != null)
        {
            Client.instance.DailyQuestAbandon(questId);
        }
    }

    /// <summary>
    /// City relays identify the affected player by role id so one handler can serve every player
    /// shown in the city.
    /// </summary>
    public static void DoUpdateCityPrestige(long roleId, int prestige)
    {
        if (Client.instance.UpdateCityPrestige != null)
        {
            Client.instance.UpdateCityPrestige(roleId, prestige);
        }
    }

    public static void DoUpdateCityLevel(long roleId, int lv)
    {
        if (Client.instance.UpdateCityLevel != null)
        {
            Client.instance.UpdateCityLevel(roleId, lv);
        }
    }

    public static void DoUpdateCityVip(long roleId, int vipLv)
    {
        if (Client.instance.UpdateCityVip != null)
        {
            Client.instance.UpdateCityVip(roleId, vipLv);
        }
    }

    /// <summary>
    /// Passes both the old and new values so a bar can animate between them.
    /// </summary>
    public static void DoUpdateCityHpBar(float oldValue, float newValue)
    {
        if (Client.instance.UpdateCityHpBar != null)
        {
            Client.instance.UpdateCityHpBar(oldValue, newValue);
        }
    }

    public static void DoUpdateBattleName(string name)
    {
        if (Client.instance.UpdateBattleName != null)
        {
            Client.instance.UpdateBattleName(name);
        }
    }

    /// <summary>
    /// The rank type selects which ranking the row data belongs to.
    /// </summary>
    public static void DoUpdateCityRank(int type, List<S2CRankRowData> rankData)
    {
        if (Client.instance.UpdateCityRank != null)
        {
            Client.instance.UpdateCityRank(type, rankData);
        }
    }

    public static void DoUpdateCityRankStatus(long roleId, List<PBRank> ranks, int rankStatus)
    {
        if (Client.instance.UpdateCityRankStatus != null)
        {
            Client.instance.UpdateCityRankStatus(roleId, ranks, rankStatus);
        }
    }
    public static void DoEnterHall()
    {
        if (Client.instance.EnterHall != null)
        {
            Client.instance.EnterHall();
        }
    }
    public static void DoEnterPVP()
    {
        if (Client.instance.EnterPVP != null)
        {
            Client.instance.EnterPVP();
        }
    }

    public static void DoCityEnterNotify()
    {
        if (Client.instance.CityEnterNotify != null)
        {
            Client.instance.CityEnterNotify();
        }
    }

    /// <summary>
    /// Only the role id is sent; removing the player from lists is up to the handlers.
    /// </summary>
    public static void DoCityQuit(long role_id)
    {
        if (Client.instance.CityQuit != null)
        {
            Client.instance.CityQuit(role_id);
        }
    }

    /// <summary>
    /// Identifies the player, the body slot and the equipment id in one notification.
    /// </summary>
    public static void DoCityEqip(long role_id, int body_id, int eqip_id)
    {
        if (Client.instance.CityEqip != null)
        {
            Client.instance.CityEqip(role_id, body_id, eqip_id);
        }
    }

    public static void DoCitySprite(long role_id, int sprite_id)
    {
        if (Client.instance.CitySprite != null)
        {
            Client.instance.CitySprite(role_id, sprite_id);
        }
    }
    
    //是否隐藏其他玩家
    public static void DoCityHideNetPlayer(int iFlag){
        // The flag is passed untouched; its meaning is decided by the handlers.
        if(Client.instance.CityHideNetPlayer != null){
            Client.instance.CityHideNetPlayer(iFlag);
        }
    }

    public static void DoEnterPVPAsync()
    {
        if (Client.instance.EnterPVPAsync != null)
        {
            Client.instance.EnterPVPAsync();
        }
    }

    public static void DoEnterPVPUIScene()
    {
        if (Client.instance.EnterPVPUIScene != null)
        {
            Client.instance.EnterPVPUIScene();
        }
    }

    public static void DoLeaveHall()
    {
        if (Client.instance.LeaveHall != null)
        {
            Client.instance.LeaveHall();
        }
    }

    public static GuideManager GuideMgr
    {
        get { return Client.instance.m_GuideMgr; }
    }

    public static void DoConstellationGet()
    {
        if (Client.instance.ConstellationGet != null)
        {
            Client.instance.ConstellationGet();
        }
    }

    public static void DoPrestigeChanged(int prestige)
    {
        if (Client.instance.PrestigeChanged != null)
        {
            Client.instance.PrestigeChanged(prestige);
        }
    }

    public static void DoConstellationOpenStar(int id)
    {
        if (Client.instance.ConstellationOpenStar != null)
        {
            Client.instance.ConstellationOpenStar(id);
        }
    }

    //通知心法蒙尘集结祭坛离线经验
    public static void DoOffLineExp(long exp)
    {
        // Delivers the experience at once only when the city scene control exists and is awake;
        // otherwise the value is parked on the instance for HandleEnterGameHall.
        CityControl ccInst = CityControl.GetCitySceneControl();
        if (null != ccInst && ccInst.IsAwake)
        {
            instance.NotifyOffLineExp(exp);
        }
        else
        {
            // Overwrites rather than adds, so two deferred values before entering the hall leave
            // only the second.
            instance.m_NotifyOffLineExp = exp;
        }
    }
    #endregion
    /// <summary>
    /// monsterinfo 数组转化为pbcount
    /// </summary>
    /// <param name="moninfos"></param>
    /// <param name="monsters"></param>
    public static void MonsterInfo2PBCount(List<MonsterInfo> moninfos, out List<PBCount> monsters)
    {
        // Always returns a new list with one PBCount per entry, copying ID to id and num to count;
        // moninfos must not be null since foreach needs a list.
        monsters = new List<PBCount>();
        foreach (MonsterInfo mi in moninfos)
        {
            PBCount pc = new PBCount();
            pc.id = mi.ID;
            pc.count = mi.num;
            monsters.Add(pc);
        }
    }
    public void HandleEnterGameHall()
    {
        // Activity reminders run first, before any deferred offline work.
        ActivityMgr.RemindActivity();
        // A stored 0 means nothing is pending, so a deferred experience value of 0 is never
        // re-sent.
        if (m_NotifyOffLineExp != 0)
        {
            NotifyOffLineExp(m_NotifyOffLineExp);
            m_NotifyOffLineExp = 0;
        }
        
        // A non-zero offline hang scene id means an offline action is waiting to be reported.
        if (m_OfflineHangSceneID != 0)
        {
            List<MonsterInfo> miList;
            List<MonsterInfo> mCrossList;
            // The same id is used both as the stamp for each MonsterInfo and as the scene row to
            // read.
            bool result = FetchMonsterListBySceneID(m_OfflineHangSceneID, m_OfflineHangSceneID, out miList, out mCrossList);
            if (!result)
            {
                // On failure the pending scene is still cleared, so the offline action is dropped
                // rather than retried on the next hall entry.
                m_OfflineHangSceneID = 0;
                return;
            }
            List<PBCount> monsters;
            MonsterInfo2PBCount(miList, out monsters);
            // Sends the monster counts, then clears the id so the same action is reported only
            // once.
            CClientSendMessage.SendOfflineAction(monsters);
            m_OfflineHangSceneID = 0;
        }
    }

    private void NotifyOffLineExp(long exp)
    {
        // Private relay used by both the immediate and the deferred offline-experience paths.
        if (OfflineExp != null)
        {
            OfflineExp(exp);
        }
    }

	//stamina
	#region custom service
	public static void DoStamina(long st){
        // The local role's stamina is updated before handlers run; handlers still receive the
        // original long value.
        ClientRole.stamina = (int)st;
		if (Client.instance.StaminaUpdate!=null) {
			Client.instance.StaminaUpdate(st);
		}
	}

    public static void DoVIPLevelUpdate(long lv)
    {
        if (Client.instance.VIPLevelUpdate != null)
        {
            Client.instance.VIPLevelUpdate(lv);
        }
    }
    //(-1,-1)表示资源不够,(x,y)表示剩余次数x和y
    public static void DoAlchemy(int maxcountOfDay,int countOfDay, int money)
    {
		// Both counters are stored before the event fires so handlers can read them from the
		// instance.
		Client.instance.MaxAlchemyCountOfDay = maxcountOfDay;
		Client.instance.CurAlchemyCountOfDay = countOfDay;
		
		if (Client.instance.Alchemy != null) {
			Client.instance.Alchemy(money);
		}
	}
	
    /// <summary>
    /// 挂机8个时间点开始
    /// </summary>
    /// <param name="totalcount"></param>
    /// <param name="actioncount"></param>
    /// <param name="interval"></param>
    /// <param name="lefttime"></param>
    /// <param name="awards"></param>
    /// <param name="monster"></param>
    public static void DoHangBegin(int sceneid, int totalcount, int actioncount, int interval, int lefttime, List<PBHangAward> awards, List<PBMonsterCount> monster)
    {
        // Hang relays share one signature: scene, total and done action counts, interval,
        // remaining time, awards and monsters, forwarded unchanged.
        if (Client.instance.HangBegin != null)
        {
            Client.instance.HangBegin(sceneid,totalcount, actioncount, interval, lefttime, awards, monster);
        }
    }


    /// <summary>
    /// 挂机取消成功
    /// </summary>
    /// <param name="totalcount"></param>
    /// <param name="actioncount"></param>
    /// <param name="interval"></param>
    /// <param name="lefttime"></param>
    /// <param name="awards"></param>
    /// <param name="monster"></param>
    public static void DoHangCancel(int sceneid, int totalcount, int actioncount, int interval, int lefttime, List<PBHangAward> awards, List<PBMonsterCount> monster)
    {
        if (Client.instance.HangCancel != null)
        {
            Client.instance.HangCancel(sceneid,totalcount, actioncount, interval, lefttime, awards, monster);
        }
    }


    /// <summary>
    /// 挂机执行ect。。直到挂机剩余时间done
    /// </summary>
    /// <param name="actioncount"></param>
    /// <param name="interval"></param>
    /// <param name="lefttime"></param>
    /// <param name="awards"></param>
    /// <param name="monster"></param>
    public static void DoHangAction(int sceneid, int totalcount,int actioncount, int interval, int lefttime, List<PBHangAward> awards, List<PBMonsterCount> monster)
    {
        // Same payload as DoHangBegin, raised for each hang step.
        if (Client.instance.HangAction != null)
        {
            Client.instance.HangAction(sceneid, totalcount, actioncount, interval, lefttime, awards, monster);
        }
    }


    /// <summary>
    /// 挂机加速成功
    /// </summary>
    /// <param name="sceneid"></param>
    /// <param name="totalcount"></param>
    /// <param name="actioncount"></param>
    /// <param name="interval"></param>
    /// <param name="lefttime"></param>
    /// <param name="awards"></param>
    /// <param name="monster"></param>
    public static void DoHangAccelerate(int sceneid, int totalcount, int actioncount, int interval, int lefttime, List<PBHangAward> awards, List<PBMonsterCount> monster)
    {
        if (Client.instance.HangAccelerate != null)
        {
            Client.instance.HangAccelerate(sceneid, totalcount, actioncount, interval, lefttime, awards, monster);
        }
    }

    /// <summary>
    /// 执行离线挂机
    /// </summary>
    /// <param name="sceneid"></param>
    /// <param name="totalcount"></param>
    /// <param name="actioncount"></param>
    /// <param name="interval"></param>
    /// <param name="lefttime"></param>
    /// <param name="awards"></param>
    /// <param name="monster"></param>
    public static void DoHangOfflineAction(int sceneid, int totalcount, int actioncount, int interval, int lefttime, List<PBHangAward> awards, List<PBMonsterCount> monster)
    {
        // Used for offline hang results; identical forwarding to the other hang relays.
        if (Client.instance.HangOfflineAction != null)
        {
            Client.instance.HangOfflineAction(sceneid, totalcount, actioncount, interval, lefttime, awards, monster);
        }
    }

	#endregion

    #region monster list
    public static bool FetchMonsterListBySceneID(int scene, int sceneid,out List<MonsterInfo> miList,out List<MonsterInfo> mCrossList)
    {
        // Both outputs are created up front, so callers get empty lists even when the method
        // returns false.
        miList = new List<MonsterInfo>();
        mCrossList = new List<MonsterInfo>();

        // sceneid selects the GameScene row; scene is only copied into each MonsterInfo, which
        // lets linked scenes report under the original scene.
        WDBSheetLine gsline= CDataMgr.GameScene.GetData(sceneid);
        if (gsline == null)
        {
            return false;
        }

        // The row's "UseSence" column names the scene data file; a missing column aborts with
        // false.
        int ifield = -1;
        if (!CDataMgr.GameScene.GetFieldByName("UseSence", out ifield)) {
            return false;
        }

        // Example: a UseSence value of "forest" makes the file path "Data/Scenes/forest".
        string strKey = gsline.GetData(ifield).ToString();

        // ToString runs on the load result directly, so this null check only helps if that
        // conversion returns null.
        string strSceneInfo = Singleton<DataLoader>.Instance.Load("Data/Scenes/" + strKey).ToString();
        if (strSceneInfo == null)
        {
            return false;
        }

        // An unparseable file yields false with both lists still empty.
        JSONObject jSceneInfo = JSONConvert.DeserializeObject(strSceneInfo);
        if (jSceneInfo == null)
        {
            return false;
        }

        // Expected layout: an object whose "scene_segments" array holds segments, each with its
        // own "monsters" array; a missing key is not guarded.
        JSONArray scene_segments = JSONConvert.DeserializeArray(jSceneInfo["scene_segments"].ToString());
        
        for (int i = 0; i < scene_segments.Count; i++)
        {
            JSONObject segment = JSONConvert.DeserializeObject(scene_segments[i].ToString());
            
            JSONArray monsters = JSONConvert.DeserializeArray(segment["monsters"].ToString());
            for (int j = 0; j < monsters.Count; j++)
            {
                JSONObject m = JSONConvert.DeserializeObject(monsters[j].ToString());
                // Entries whose "type" is "cross" are links rather than monsters and go to the
                // cross list.
                if (m != null && m.ContainsKey("type") && m["type"].ToString() == "cross")
                {
                    // Cross entries are recorded once per id before any link is followed.
                    ParseCrossObj(mCrossList, m, scene);
                    // A positive result means this cross leads to another scene whose monsters
                    // belong to this one too.
                    int nexsid = GetNextSceneId(m);
                    if (nexsid > 0)
                    {
                        // Recursion appends into the same two lists and keeps the original scene
                        // stamp; example: scene 10 with 3 of monster 101 and a cross linking to
                        // scene 11 yields 101 with num 3 plus everything from 11, all marked scene
                        // 10.
                        FetchMonsterListByChuanSongSceneID(scene, nexsid, miList, mCrossList);
                    }
                }
                else
                {
                    // Anything not a cross, including entries without "type", is parsed as a
                    // monster group.
                    ParseMonsterObj(miList, m, scene);
                }
            }
        }

        // True means the scene file was read, even if it contained no monsters.
        return true;
    }
    public  static bool FetchMonsterListByChuanSongSceneID(int scene, int sceneid, List<MonsterInfo> miList, List<MonsterInfo> mCrossList)
    {
        // Reassigning a null parameter here only affects this call; results reach the caller only
        // through lists it passed in.
        if (miList == null) {
            miList = new List<MonsterInfo>();
        }

        if (mCrossList == null) {
            mCrossList = new List<MonsterInfo>();
        }

        // Same lookup and parse steps as FetchMonsterListBySceneID, but it fills the given lists
        // instead of creating outputs.
        WDBSheetLine gsline = CDataMgr.GameScene.GetData(sceneid);
        if (gsline == null)
        {
            return false;
        }

        int ifield = -1;
        if (!CDataMgr.GameScene.GetFieldByName("UseSence", out ifield))
        {
            return false;
        }

        string strKey = gsline.GetData(ifield).ToString();

        string strSceneInfo = Singleton<DataLoader>.Instance.Load("Data/Scenes/" + strKey).ToString();
        if (strSceneInfo == null)
        {
            return false;
        }

        JSONObject jSceneInfo = JSONConvert.DeserializeObject(strSceneInfo);
        if (jSceneInfo == null)
        {
            return false;
        }

        JSONArray scene_segments = JSONConvert.DeserializeArray(jSceneInfo["scene_segments"].ToString());

        for (int i = 0; i < scene_segments.Count; i++)
        {
            JSONObject segment = JSONConvert.DeserializeObject(scene_segments[i].ToString());

            JSONArray monsters = JSONConvert.DeserializeArray(segment["monsters"].ToString());
            for (int j = 0; j < monsters.Count; j++)
            {
                JSONObject m = JSONConvert.DeserializeObject(monsters[j].ToString());
                if (m != null && m.ContainsKey("type") && m["type"].ToString() == "cross")
                {
                    ParseCrossObj(mCrossList, m, scene);
                    int nexsid = GetNextSceneId(m);
                    if (nexsid > 0)
                    {
                        // The return value is ignored, so a linked scene that fails to load just
                        // contributes nothing.
                        FetchMonsterListByChuanSongSceneID(scene, nexsid, miList, mCrossList);
                    }
                }
                else
                {
                    ParseMonsterObj(miList, m, scene);
                }
            }
        }

        // Returns true once the whole linked scene, including its own links, has been walked.
        return true;
    }
    public static int GetNextSceneId(JSONObject jMonsterObj)
    {
        // Only "cross" entries with a positive id are considered; anything else yields 0, which
        // callers read as no link.
        if (jMonsterObj != null && jMonsterObj != null && jMonsterObj.ContainsKey("type") && jMonsterObj["type"].ToString() == "cross")
        {
            int cid = int.Parse(jMonsterObj["id"].ToString());
            if (cid > 0)
            {
                int ctype = GetCrossType(cid);
                // Only cross type 5 carries a "next_scene" value; other types return 0.
                if (ctype == 5)
                {
                    // int.Parse throws if "next_scene" is not a plain integer.
                    return int.Parse(jMonsterObj["next_scene"].ToString());
                }
            }
        }
        return 0;
    }
    public static int GetCrossType(int id)
    {
        // Returns the CrossType column of the MCross row for this id.
        if (id > 0)
        {
            if (CDataMgr.MCross != null)
            {
                int nfield = 0;
                WDBSheetLine data = CDataMgr.MCross.GetData(id);
                
                if (data != null && CDataMgr.MCross.GetFieldByName("CrossType", out nfield))
                {
                    // Parsed with int.Parse, so a non-numeric cell throws instead of returning 0.
                    return int.Parse(data.GetData(nfield).ToString());
                }
            }
        }
        // 0 covers non-positive ids, a missing table, a missing row and a missing column alike.
        return 0;
    }
    public static void ParseCrossObj(List<MonsterInfo> list, JSONObject jMonsterObj, int sceneid)
    {
        if (jMonsterObj == null) {
            return;
        }

        // The "id" key is required; its absence or a non-numeric value is not guarded.
        int cid = int.Parse(jMonsterObj["id"].ToString());
        if (cid > 0)
        {
            // Duplicate cross ids are skipped, so each cross appears once with num 1 no matter how
            // often it occurs.
            MonsterInfo mi = GetMonsterCountByID(list, cid);
            if (mi == null)
            {
                if (list == null)
                {
                    list = new List<MonsterInfo>();
                }
                // Unlike monsters, cross entries get no name lookup.
                mi = new MonsterInfo();
                mi.ID = cid;
                mi.num = 1;
                mi.sceneid = sceneid;

                list.Add(mi);
            }
        }
    }

    public int GetPVPAsyncScene()
    {
        if (CDataMgr.GameScene != null)
        {
            // The dictionary is keyed 0, 1, 2 in insertion order, so it works as an indexable list
            // of candidate scene ids.
            Dictionary<int, int> mapDict = new Dictionary<int, int>();
            for (int i = 0; i < CDataMgr.GameScene.GetRecordCount(); ++i)
            {
                WDBSheetLine data = CDataMgr.GameScene.GetDataByNumber(i);
                int nfield = 0;
                // The column index is looked up again for every row; rows where it fails are
                // skipped.
                if (null != data &&
                    CDataMgr.GameScene.GetFieldByName("SceneType", out nfield))
                {
                    int nSceneType = int.Parse(data.GetData(nfield).ToString());
                    // Only rows with SceneType 3 are candidates, and nfield is reused for the
                    // SceneID column.
                    if (nSceneType == 3 &&
                        CDataMgr.GameScene.GetFieldByName("SceneID", out nfield))
                    {
                        int sceneID = int.Parse(data.GetData(nfield).ToString());
                        if (sceneID > 0)
                        {
                            // Example: matching rows with SceneID 2001 and 2005 give keys 0 and 1.
                            mapDict.Add(mapDict.Count, sceneID);
                        }
                    }
                }
            }

            // The integer Range excludes its upper bound, so with two entries the index is 0 or 1.
            int nRandomIndex = UnityEngine.Random.Range(0, mapDict.Count);
            if (mapDict.Count > 0)
            {
                return mapDict[nRandomIndex];
            }
        }

        // 1001 is returned when the table is missing or no row qualifies.
        return 1001;
    }

    public static void ParseMonsterObj(List<MonsterInfo> list, JSONObject jMonsterObj,int sceneid)
    {
        if (jMonsterObj == null) {
            return;
        }

        // The "id" value may list several monster ids joined by '*'.
        string strmonsterno = jMonsterObj["id"].ToString();
        int monnum = 0;
        
        // Without "num", or with num 0 or below, nothing is added.
        if (jMonsterObj.ContainsKey("num"))
        {
            monnum = int.Parse(jMonsterObj["num"].ToString());
        }

        // Ids are used round-robin until num monsters are assigned; example: id "101*102" with num
        // 5 gives 101 three and 102 two.
        string[] montotal = strmonsterno.Split('*');
        if (monnum > 0)
        {
            if (list == null)
            {
                list = new List<MonsterInfo>();
            }

            // j walks the id array and wraps to 0 when it runs past the end.
            int j = 0;
            while (monnum > 0)
            {
                if (j >= montotal.Length)
                {
                    j = 0;
                }

                // A non-numeric id part throws from int.Parse.
                int monsterid = int.Parse(montotal[j]);
                if (monsterid > 0)
                {
                    // Existing entries for the same id are reused, so counts accumulate across
                    // segments and linked scenes.
                    MonsterInfo mi = GetMonsterCountByID(list, monsterid);
                    if (mi == null)
                    {
                        mi = new MonsterInfo();
                        mi.sceneid = sceneid;
                        mi.ID = monsterid;
                        mi.num = 0;
                        mi.name = QueryMonsterName(mi.ID);
                        list.Add(mi);
                    }
                    // Both counters move together, so the loop ends after exactly num assignments
                    // unless an invalid id breaks out.
                    mi.num++;
                    monnum--;
                }
                else
                {
                    // A zero or negative id stops parsing; counts already added for this entry are
                    // kept.
                    Debug.LogError("monst id is zero");
                    break;
                }
                j++;
            }//while
        }
    }

    public static MonsterInfo GetMonsterCountByID(List<MonsterInfo> monlist, int monid)
    {
        // Returns the first entry with the matching ID, or null for a null list or no match.
        if (monlist != null)
        {
            foreach (MonsterInfo mi in monlist)
            {
                if (mi.ID == monid)
                {
                    return mi;
                }
            }
        }

        return null;
    }

    public static bool IncMonsterCountByID(List<MonsterInfo> monlist, int monid,int num)
    {
        // Adds num to the first match only and reports whether one was found; a null list throws.
        foreach (MonsterInfo mi in monlist)
        {
            if (mi.ID == monid)
            {
                mi.num += num;
                return true;
            }
        }

        return false;
    }

    public static string QueryMonsterName(int monid)
    {
        // Empty string is returned when the monster row or its "Name" column is missing.
        WDBSheetLine gsline = CDataMgr.Monsters.GetData(monid);
        if (gsline == null)
        {
            return string.Empty;
        }
        int ifield = -1;
        if (!CDataMgr.Monsters.GetFieldByName("Name", out ifield))
        {
            return string.Empty;
        }
        // The cell value is converted with ToString as stored.
        return gsline.GetData(ifield).ToString();
    }
    #endregion
	
    /// <summary>
    /// 重置炼丹次数
    /// </summary>
    /// <param name="maxcountOfDay">每日最大炼丹次数</param>
    /// <param name="curcountOfDay">当前炼丹次数</param>
    public static void DoAlchemyReset(int maxcountOfDay, int curcountOfDay)
    {
        // Only stores the counts; unlike DoAlchemy, no event is raised.
        Client.instance.MaxAlchemyCountOfDay = maxcountOfDay;
        Client.instance.CurAlchemyCountOfDay = curcountOfDay;
    }


    public static void DoDailyCountReset(List<PBDailyCount> dlcList)
    {
        // The list reference is taken as given, so later in-place updates change the caller's list
        // too; this reset must happen before DoDailyCountUpdate, which loops over it.
        Client.Instance.m_DailyCountList = dlcList;
        if (Client.Instance.DailyCountReset != null)
        {
            Client.Instance.DailyCountReset();
        }
    }

    public static void DoDailyCountUpdate(PBDailyCount dailyCount)
    {
        // Updates the first entry with the same id; an id not in the list changes nothing but the
        // event still fires.
        foreach (PBDailyCount dCount in Client.Instance.m_DailyCountList)
        {
            if (dCount.id == dailyCount.id)
            {
                dCount.count = dailyCount.count;
                break;
            }
        }

        // The numeric id is cast to DailyCountEnum for handlers without checking that it is a
        // defined value.
        if (Client.Instance.DailyCountUpdate != null)
        {
            Client.Instance.DailyCountUpdate((DailyCountEnum)dailyCount.id);
        }
    }

    public static void DoDayCountReset(List<PBDayCount> dclist)
    {
        // Replaces the whole day-count list; DoDayCountUpdate and QueryDayCountByType both read
        // this list.
        Client.Instance.m_DayCountList = dclist;
        if (Client.Instance.DayCountReset != null)
        {
            Client.Instance.DayCountReset();
        }
    }

	public static void DoDayCountUpdate(PBDayCount daycount)
	{
		// Matches on type rather than id; an unknown type updates nothing, yet the event below
		// still fires.
		foreach(PBDayCount dcount in Client.Instance.m_DayCountList)
		{
			if(daycount.type == dcount.type)
			{
				dcount.count = daycount.count;
				break;
			}
		}
		
		// The type is cast to DayCountEnum unchecked, mirroring DoDailyCountUpdate.
		if(Client.Instance.DayCountUpdate != null)
		{
			Client.Instance.DayCountUpdate((DayCountEnum)daycount.type);
		}
	}

    //更新DataCount
    public void DoUpdateDataCount(PBCount data)
    {
        // Updates mDataCountList in place by id, stopping at the first match.
        foreach (PBCount pbCount in mDataCountList)
        {
            if (pbCount.id == data.id)
            {
                pbCount.count = data.count;
                break;
            }
        }

        // Fires even when no entry matched, with the id cast to DataCountEnum.
        if (DataCountUpdate != null)
        {
            DataCountUpdate((DataCountEnum)data.id);
        }
    }

    public int QueryDataCountByEnum(DataCountEnum id)
    {
        // Returns the stored count for the enum's integer value.
        foreach (PBCount pbCount in mDataCountList)
        {
            if (pbCount.id == (int) id)
            {
                return pbCount.count;
            }
        }

        // -1 means the id is not in the list, since a real count can be 0.
        return -1;
    }

    public void DoSlotMachineNewOper(int slot,int op)
    {
        // Instance relays from here on work like the static ones but read the events on this
        // object.
        if (SlotMachineNewOper != null)
        {
            SlotMachineNewOper(slot,op);
        }
    }

    public void DoSlotMachineNewAward(int awardType, long awardValue, int addCount)
    {
        if (SlotMachineNewAward != null)
        {
            SlotMachineNewAward(awardType,awardValue,addCount);
        }
    }

    public void DoSlotMachineStart(List<int> slots, PBAward award)
    {
        if (SlotMachineStart != null)
        {
            SlotMachineStart(slots,award);
        }
    }

    public void DoPveRankingList(S2CRankListWithRoleData data)
    {
        if (PveRankList != null)
        {
            PveRankList(data);
        }
    }

    public void DoBattleStarAward(int battleId, List<PBAward> awardList)
    {
        if (BattleStarAward != null)
        {
            BattleStarAward(battleId, awardList);
        }
    }

    public void DoPveRankState(PBInt state)
    {
        // The integer state is stored before handlers run so they can read it back from the
        // instance.
        m_PveRankState = state.int_value;
        if (PveRankState != null)
        {
            PveRankState(state);
        }
    }

    #region 帮派商城
    /// <summary>
    /// 购买物品的个数
    /// </summary>
    /// <param name="edc">枚举类型</param>
    /// <returns></returns>
    public static int QueryDayCountByType(DayCountEnum edc)
    {
        // Linear search of the day-count list by type.
        foreach (PBDayCount pdc in Client.instance.m_DayCountList)
        {
            if (pdc.type == (int)edc)
            {
                return pdc.count;
            }
        }
		// -1 signals no entry for this type, distinct from a count of 0.
		return -1;		
    }
    #endregion

    #region 神将相关
    public static void DoSpriteStirpsResp(int bagid, int spriteid)
    {
        // FairyMgr is updated first so handlers of the payload-free event see the new sprite data.
        FairyMgr.HandleSpriteStirps(bagid,spriteid);
        if (Client.instance.SpriteStirpsResp != null)
        {
            Client.instance.SpriteStirpsResp();
        }
    }

    public static void DoSpriteFeed(int bagid, long exp)
    {
        FairyMgr.HandleSpriteFeed(bagid, exp);
        if (Client.instance.SpriteFeedResp != null)
        {
            Client.instance.SpriteFeedResp();
        }
    }

    public static void DoSpriteAdvance(int bagid, int spriteid, long exp, int advance_probability, int displaySprite)
    {
        // displaySprite goes only to the event, while the other values update FairyMgr beforehand.
        FairyMgr.HandleSpriteAdvance(bagid, spriteid, exp,advance_probability);
        if (Client.instance.SpriteAdvanceResp != null)
        {
            Client.instance.SpriteAdvanceResp(displaySprite);
        }
    }

    public static void DoSpriteAdvancePro(int bagid, int advance_probability)
    {
        FairyMgr.HandleSpriteAdvancePro(bagid, advance_probability);
        if (Client.instance.SpriteAdvanceProResp != null)
        {
            Client.instance.SpriteAdvanceProResp();
        }
    }
    #endregion
}
