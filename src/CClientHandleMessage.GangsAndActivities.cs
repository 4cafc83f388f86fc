/*
 * Turns server messages into client-side changes, covering rooms, gangs, timed activities,
 * diamonds, ranks and assorted notices. Each handler reads one protocol type out of the
 * CNetRecvMsg. It then either calls the scene or room controller, or updates state held on Client,
 * Client.gangManager and Client.ActivityMgr and raises the matching Client event so the UI can
 * redraw. Room handlers drop a message when no room scene controller is set. Most gang handlers do
 * nothing until the current gang's info has been loaded. Handlers for leaving a gang replace the
 * whole GangManager and send a fresh enter request. Activity handlers ignore everything while the
 * role is below the activity open level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;
public partial class CClientHandleMessage : ILogicHandleMessage
{
    #region 房间
    /// <summary>
    /// Like the other room handlers below, this passes the decoded message straight to the room
    /// scene controller; if no room scene is loaded, the message is read and then dropped.
    /// </summary>
    private void HandleRooomList(CNetRecvMsg msg)
    {
        S2CRoooms list = msg.DeSerializeProtocol<S2CRoooms>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.AddRoomList(list);
        }
    }
    private void HandlerS2CCreateRoom(CNetRecvMsg msg)
    {
        PBRooom room = msg.DeSerializeProtocol<PBRooom>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.CreateRoom(room);
        }
    }
    private void HandlerS2cRoomEnter(CNetRecvMsg msg)
    {
        S2CRooomPlayers roommsg = msg.DeSerializeProtocol<S2CRooomPlayers>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.EnterRoom(roommsg);
        }
    }
    /// <summary>
    /// Quitting delivers the same player-list message as entering and is passed to EnterRoom as
    /// well, so the controller redraws the seats from whichever list the server sends.
    /// </summary>
    private void HandlerS2cRoomQuit(CNetRecvMsg msg)
    {
        S2CRooomPlayers roommsg = msg.DeSerializeProtocol<S2CRooomPlayers>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.EnterRoom(roommsg);
        }
    }
    /// <summary>
    /// The payload carries a single long, handed to KickPlayer as the player's id.
    /// </summary>
    private void HandlerS2cKickPlayer(CNetRecvMsg msg)
    {
        PBLong plong = msg.DeSerializeProtocol<PBLong>();
        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.KickPlayer(plong.long_value);
        }
    }
    /// <summary>
    /// Ready, unready and fast enter all arrive with the full room player list, and each refreshes
    /// the seat states from that list through RefreshState.
    /// </summary>
    private void HandleS2cPlayerReady(CNetRecvMsg msg)
    {
        S2CRooomPlayers roommsg = msg.DeSerializeProtocol<S2CRooomPlayers>();

        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.RefreshState(roommsg);
        }
    }
    private void HandleS2cPlayerUnReady(CNetRecvMsg msg)
    {
        S2CRooomPlayers roommsg = msg.DeSerializeProtocol<S2CRooomPlayers>();

        if (Client.RoomSceneControl != null)
        {
            Client.RoomSceneControl.RefreshState(roommsg);
        }
    }
    private void HandleS2cPlayeFastEnter(CNetRecvMsg msg)
    {
        S2CRooomPlayers roommsg = msg.DeSerializeProtocol<S2CRooomPlayers>();

        if (Client.RoomSceneControl!=null)
        {
            Client.RoomSceneControl.RefreshState(roommsg);
        }
    }
    /// <summary>
    /// The room's fight begins with the room's players: a tower run enters the tower's scene, a
    /// gang run the room's.
    /// </summary>
    private void HandleRooomStartGame(CNetRecvMsg msg)
    {
        S2CRooomStart start = msg.DeSerializeProtocol<S2CRooomStart>();
        // The list is cleared before it is filled, so afterwards it holds just the seated players
        // of the room that is starting.
        Client.PlayerList.Clear();
        foreach (PBRooomPlayer seat in start.players)
        {
            Client.PlayerList.Add(seat.player);
        }
        // PveState is set before this message arrives. A tower run needs only the scene id, while
        // any other state enters a multi-player game by room id and scene id.
        if (Client.PveState == E_PVE_STATE.E_PVE_STATE_TOWER)
        {
            Client.CurrentScene.EnterPveTower(start.scene_id);
        }
        else
        {
            Client.CurrentScene.EnterPveMoreGame(start.room_id, start.scene_id);
        }
    }

    /// <summary>
    /// Every player of the room has loaded the fight: it begins.
    /// </summary>
    private void HandleRooomGameBegin(CNetRecvMsg msg)
    {
        // This fires after the room has started and the scene has loaded. Without a scene
        // controller the start signal is lost.
        if (GetSceneControl() != null)
        {
            GetSceneControl().StartPveMore();
        }
    }
    #endregion
    /// <summary>
    /// Opens the tower award dialog. The award data goes to the dialog inside the load callback, so
    /// it is applied once the prefab has been created, not when the message arrives.
    /// </summary>
    private void HandleTowerAward(CNetRecvMsg msg)
    {
        S2CRooomSceneAward req = msg.DeSerializeProtocol<S2CRooomSceneAward>();
        if (GetSceneControl() != null)
        {
			GetSceneControl().ShowDialog("Prefab/UI/Tower/TowerAward", delegate( GameObject gobj )
			{
				TowerAward comp = gobj.GetComponent<TowerAward>();
				if (comp != null)
				{
					comp.SetAward(req);
					// When game_end is 0 the run continues: the dialog shows no button and closes
					// itself through AutoClose after 5. Any other value shows the button and
					// leaves closing to the player.
					if (req.game_end == 0)
					{
						comp.ShowButton(false);

						AutoClose close = gobj.GetComponent<AutoClose>();
						if (close != null)
						{
							close.EnableClose(5, true);
						}
					}
					else
					{
						comp.ShowButton(true);
					}
				}
				
			});
        }
    }

    /// <summary>
    /// Each balance entry updates one diamond type. Subjects other than red or blue change neither
    /// diamond total, but they still recompute coin and still raise the changed event.
    /// </summary>
    private void HandleDiamondBalance(CNetRecvMsg msg)
    {
        S2CBalance bls = msg.DeSerializeProtocol<S2CBalance>();
        foreach (PBBalance one in bls.balance)
        {
            switch ((EDiamondTypes)one.subject)
            {
                case EDiamondTypes.E_DIAMOND_RED:
                    Client.RedDiamond = one.amount;
                    break;
                case EDiamondTypes.E_DIAMOND_BLUE:
                    Client.BlueDiamond = one.amount;
                    break;
            }

            // Coin is recomputed after every entry from both stored totals. For example, red 10
            // followed by blue 5 gives coin 10 after the first entry and 15 after the second, with
            // two change events.
            Client.ClientRole.coin = Client.RedDiamond + Client.BlueDiamond;
            Client.DoDiamondChanged(one.subject);
        }
    }

    private void HandleAwardFranchiseGain(CNetRecvMsg msg)
    {
        Client.DoAwardFranchiseGain();
    }

    /// <summary>
    /// Stores the gang and clears member info, then branches on AtGang. If set, it clears the
    /// applied list and raises the gang-get event. Otherwise it asks the server for the member
    /// list, whose reply lands in HanldeGangMemberList.
    /// </summary>
    private void HandleGangGet(CNetRecvMsg msg)
    {
        Debug.Log("handle gang get!!!!");
        PBGang gang = msg.DeSerializeProtocol<PBGang>();
        if (gang == null)
        {
            return;
        }
        Client.gangManager.SetCurGang(gang);
        Client.gangManager.ClearMemberInfo();
        // AtGang is set to true each time the manager is rebuilt after leaving, disbanding or
        // being approved, so that the gang-get event is raised here.
        if (Client.gangManager.AtGang)
        {      
            Client.gangManager.ClearAppliedList();
            Client.DoGangGet();
        }
        else
        {
            CClientSendMessage.SendGetGangMemberList(gang.gang_id);
        }
        
    }
    /// <summary>
    /// Unlike most gang handlers, this one has no loaded-info guard and does not check for a null
    /// payload before storing it as the current gang.
    /// </summary>
    private void HandleGangDataChange(CNetRecvMsg msg)
    {
        Debug.Log("handle gang info chagene");
        PBGang gang = msg.DeSerializeProtocol<PBGang>();
        Client.gangManager.SetCurGang(gang);
        Client.DoGangRefreshBasicInfo();
    }
    private void HandleGangList(CNetRecvMsg msg)
    {
        Debug.Log("handle gang list!!!!");
        S2CGangList notify = msg.DeSerializeProtocol<S2CGangList>();
        // The flag is read before InitGangList runs, so the first list to arrive raises the
        // list-opened event and every later one raises the refresh event.
        bool preinited = Client.gangManager.GangListInited;
        Client.gangManager.InitGangList(notify);
        if (!preinited)
        {
            Client.DoGangList();
        }
        else
        {
            Client.DoRefreshGangList();
        }
    }
    /// <summary>
    /// This is the reply to the member list request sent from HandleGangGet; after storing it, the
    /// member-list event is raised.
    /// </summary>
    private void HanldeGangMemberList(CNetRecvMsg msg)
    {
        S2CGangMemberList notify = msg.DeSerializeProtocol<S2CGangMemberList>();
        Client.gangManager.SetCurGangMember(notify);
        Client.DoGangMemberList();
    }
    private void HandleGangConLose(CNetRecvMsg msg)
    {
        // Contribution updates are ignored until the current gang's info has been loaded.
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        S2CGangMemberAttr notify = msg.DeSerializeProtocol<S2CGangMemberAttr>();
        if (notify == null)
        { return; }
        // The role's own record is updated only when the message is about this player and Me
        // exists; that case gets its own contribution event.
        if (Client.gangManager.IsMySelf(notify.role_id)&&Client.gangManager.Me!=null)
        {
            Client.gangManager.Me.gang_contribution = notify.contribution;
            Client.gangManager.Me.gang_contribution_aggregate = notify.contribution_aggregate;
            Client.DoGangMyContriChange();
        }
        // SetMemberCon reports whether the member list changed, and the list is redrawn only when
        // it did.
        if( Client.gangManager.SetMemberCon(notify.role_id, notify.contribution,notify.contribution_aggregate))
        {
            Client.DoGangRefreshMemberList();
        }
        Debug.Log("handle !!!!!!! buy in gang shop");
    }
    private void HandleGangDonate(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        S2CGangMemberDonateData notify = msg.DeSerializeProtocol<S2CGangMemberDonateData>();
        if (notify == null)
        { return; }
        if (Client.gangManager.IsMySelf(notify.role_id) && Client.gangManager.Me != null)
        {
            // Both figures are updated here. The member list entry below gets both figures from
            // SetMemberCon.
            Client.gangManager.Me.gang_contribution = notify.member_contribute;
            Client.gangManager.Me.gang_contribution_aggregate = notify.member_contribute_aggregate;
            Client.DoGangDonateSuccess();
        }
        // The gang-wide contribution comes from the same donation message, so the basic info panel
        // refreshes as well.
        Client.gangManager.SetCurGangContriBution(notify);   
        Client.DoGangRefreshBasicInfo();
        if( Client.gangManager.SetMemberCon(notify.role_id,notify.member_contribute,notify.member_contribute_aggregate))
        {
            Client.DoGangRefreshMemberList();
        }
        // The donation is appended only when a donate list has already been loaded. Otherwise the
        // next full list request will include it. The entry's amount is the message's offset, not
        // the member's total.
        if (Client.gangManager.HaveInitCurGangDonateList)
        {
            S2CDonateData data = new S2CDonateData();
            data.role_id = notify.role_id;
            data.amount = notify.offset;
            data.role_name = notify.role_name;
            Client.gangManager.AddDonatetoList(data);
            Client.DoGangRefreshDonateList();
        }
        Debug.Log("handle !!!!!!! ContriBute");
    }
    /// <summary>
    /// Replaces the stored donate list wholesale, unlike HandleGangDonate which appends single
    /// entries.
    /// </summary>
    private void HandleGangDonateList(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        S2CGangDonateList notify = msg.DeSerializeProtocol<S2CGangDonateList>();      
        Client.gangManager.SetDonateList(notify);
        Client.DoGangRefreshDonateList();
        Debug.Log("handle donate list");
    }
    /// <summary>
    /// Each prayer is appended to the list and the list is redrawn before the role's own figures
    /// are touched.
    /// </summary>
    private void HandleGangPray(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
       
        S2CPrayData notify = msg.DeSerializeProtocol<S2CPrayData>();
        if (notify == null)
        { return; }
        Client.gangManager.AddPraytoList(notify);
        Client.DoRefreshPrayList();
        if (Client.gangManager.IsMySelf(notify.role_id) && Client.gangManager.Me != null)
        {
            // The server sends no contribution figures with a prayer. The role's own current and
            // aggregate contribution are raised locally by 10 each.
            Client.gangManager.Me.gang_contribution += 10;
            Client.gangManager.Me.gang_contribution_aggregate += 10;
            Client.DoGangPraySuccess();
        }
        Debug.Log("handle Pray");
    }
    /// <summary>
    /// The full prayer list replaces the stored one, and the same refresh event as a single prayer
    /// is raised.
    /// </summary>
    private void HandleGangPrayList(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        S2CGangPrayList notify = msg.DeSerializeProtocol<S2CGangPrayList>();
        Client.gangManager.SetPrayList(notify);
        Client.DoRefreshPrayList();
        Debug.Log("handle Pray  List");
    }
    /// <summary>
    /// Replaces the building list. It is skipped, like the other gang detail lists, until the
    /// current gang's info is loaded.
    /// </summary>
    private void HandleGangBuildingList(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        S2CGangBuildingInitData notify = msg.DeSerializeProtocol<S2CGangBuildingInitData>();
        Client.gangManager.SetBuildingList(notify);
        Client.DoRefreshGangBuildingList();
    }
    private void HandleGangBuildingUpgrade(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        S2CGangBuildingUpgrade notify = msg.DeSerializeProtocol<S2CGangBuildingUpgrade>();
        // The gang's figure is set from the message's gang_exp before the upgraded building is
        // stored, so listeners of the upgrade event see both changes.
        Client.gangManager.SetCurGangContribution(notify.gang_exp);
        Client.gangManager.AddBuildingtoList(notify);
        Client.DoUpgradeGangBuilding(notify.building.building_category);
    }
    /// <summary>
    /// The skill record is handed to the manager and the event carries just the skill id.
    /// </summary>
    private void HandleGangSkillUpgrade(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }     
        Skill notify = msg.DeSerializeProtocol<Skill>();

        Client.gangManager.UpdateSkill(notify);
        Client.DoUpgradeGangSkill(notify.skill_id);
    }
    private void HandleGangQuit(CNetRecvMsg msg)
    {

        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        PBLong notify = msg.DeSerializeProtocol<PBLong>();
        if (notify == null)
        { return; }
        // When the departing member is this player, all gang state is dropped by swapping in a new
        // GangManager with AtGang set. The enter request then reloads gang data through
        // HandleGangGet.
        if (Client.gangManager.IsMySelf(notify.long_value))
        {
            Client.gangManager = new GangManager();
            Client.gangManager.AtGang = true;         
            CClientSendMessage.SendEnterGang();
            Debug.Log("Handle********** Quit Sucesess  Is Me");
        }
        else
        {
            // The member is looked up before removal so their name is still available for the
            // notice. The removal and refresh happen even if no such member was found.
            PBGangMember otheradd = Client.gangManager.FindMemberById(notify.long_value);
            if (otheradd != null)
            {
                Client.DoTishiCentre(0, string.Format(CDataMgr.GetText(9016), otheradd.member_role_name,0));
            }           
            Client.gangManager.RemoveGangMember(notify.long_value);
            Client.DoGangRefreshMemberList();
        }
    }
    /// <summary>
    /// The rejected applicant's id removes their entry from the application messages, after which
    /// the message list is redrawn.
    /// </summary>
    private void HandleGangRegect(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        Debug.Log("Regect susususucess!!!!");
        PBLong notify = msg.DeSerializeProtocol<PBLong>();
        if (notify == null)
        {
            return;
        }
        Client.gangManager.RemoveMessageByID(notify.long_value);
        Client.DoGangMessageList();
    }
    private void HandleGangApprove(CNetRecvMsg msg)
    {
        // Without loaded gang info the body is never read. If the gang list is loaded, the manager
        // is rebuilt, an enter request is sent and the 9038 text is shown; otherwise the message
        // is dropped.
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            if (Client.gangManager.GangListInited)
            {
                Client.gangManager = new GangManager();
                Client.gangManager.AtGang = true;              
                CClientSendMessage.SendEnterGang();
                Client.DoTishiCentre(0, CDataMgr.GetText(9038));
            }
            return;
        }
        Debug.Log("handel Approve   Sucess!!!!!!");
        PBGangMember notify = msg.DeSerializeProtocol<PBGangMember>();
        if (notify == null)
        {
            return;
        }
        // With gang info loaded, the approved member is added and the member list redrawn for
        // every viewer.
        Client.gangManager.AddGangMember(notify);
        Client.DoGangRefreshMemberList();
        // Only a viewer whose position is at least 8 also updates the application list. The
        // approved entry is removed locally and the apply list is requested again from the server.
        if (Client.gangManager.Me != null && Client.gangManager.Me.gang_position >= 8)
        {
            if (Client.gangManager.GangMessageList == null || Client.gangManager.GangMessageList.member == null)
            { return; }
            Client.gangManager.GangMessageList.member.Remove(notify);
            Client.DoGangMessageList();
            CClientSendMessage.SendGangApplyList();
        }
      
       
    }
    /// <summary>
    /// Stores the new position, then redraws the list for everyone. Notices follow only for the
    /// appointed player and for Me at position 9, the value HandleGangGiveUp gives a new leader.
    /// </summary>
    private void HandleGangAppoint(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        PBGangMember notify = msg.DeSerializeProtocol<PBGangMember>();
        if (notify == null)
        { return; }
        Client.gangManager.SetMemberPosition(notify);
        Client.DoGangRefreshMemberList();
        // The appointed player sees the 9039 text for position 8 and the 9040 text for anything
        // else, then the main gang button refreshes.
        if (Client.gangManager.IsMySelf(notify.member_role_id))
        {
            if (notify.gang_position == 8)
            {
                Client.DoTishiCentre(0, CDataMgr.GetText(9039));
            }
            else
            {
                Client.DoTishiCentre(0, CDataMgr.GetText(9040));
            }
            Client.DoGangMainBtnInfoRefresh();
        }
        if (Client.gangManager.Me != null && Client.gangManager.Me.gang_position == 9)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(9010));
        }
        Debug.Log("handle appointpont!!!!!!");
        
    }
    /// <summary>
    /// Three cases are possible. If the gang list is loaded but no current gang info is, the 9009
    /// text is shown and nothing is stored. If gang info is loaded and the entry is accepted into
    /// the message list, the list is redrawn.
    /// </summary>
    private void HandleGangApply(CNetRecvMsg msg)
    {
        PBGangMember notify = msg.DeSerializeProtocol<PBGangMember>();
        if (notify == null)
        {
            return;
        }
        if (Client.gangManager.GangListInited && !Client.gangManager.HaveInitCurGangInfo)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(9009));
            return;
        }
        if (Client.gangManager.HaveInitCurGangInfo && Client.gangManager.AddMessageToList(notify))
        {
            if (Client.gangManager.AtGang)
            {
                Client.DoGangMessageList();
                // The notice joins the applicant's name with the first seven characters of the
                // 9009 text, and it is shown only when AtGang is set.
                Client.DoTishiCentre(0, notify.member_role_name+CDataMgr.GetText(9009).Substring(0,7));
            }
            return;
        }
       
    }
    /// <summary>
    /// Disbanding resets gang state without checking any loaded flag. It swaps in a new GangManager
    /// with AtGang set, sends the enter request and shows the 9018 text.
    /// </summary>
    private void HandleGangDisband(CNetRecvMsg msg)
    {
        Debug.Log("DisBand Sunnsesssss!!!!!!");
        Client.gangManager = new GangManager();
        Client.gangManager.AtGang = true;       
        CClientSendMessage.SendEnterGang();
        Client.DoTishiCentre(0, CDataMgr.GetText(9018));
    }
    /// <summary>
    /// Creating a gang sets it as current, adds it to the gang list and clears the applied list
    /// without waiting for a member list. The gang-get event then fires directly, with no AtGang
    /// check.
    /// </summary>
    private void HandleGangCreate(CNetRecvMsg msg)
    {
        Debug.Log("create Sunnsesssss!!!!!!");
        PBGang notify = msg.DeSerializeProtocol<PBGang>();
        Client.gangManager.SetCurGang(notify);
        Client.gangManager.ClearMemberInfo();
        Client.gangManager.AddGangToList(notify);
        Client.gangManager.ClearAppliedList();
        Client.DoGangGet();
    }
    /// <summary>
    /// Login, logout and level-up are gated on AtGang rather than on loaded gang info. If the id is
    /// not in the member list, the message has no effect.
    /// </summary>
    private void HandleGangMemberLogin(CNetRecvMsg msg)
    {
        if (!Client.gangManager.AtGang)
        { return; }
        PBLong notify = msg.DeSerializeProtocol<PBLong>();
        if (notify == null)
        {
            return;
        }
        PBGangMember member = Client.gangManager.FindMemberById(notify.long_value);
        if (member != null)
        {
            member.online = 1;
            Client.DoGangRefreshMemberList();
        }
    }
    private void HandleGangMemberLogout(CNetRecvMsg msg)
    {
        if (!Client.gangManager.AtGang)
        { return; }
        PBLong notify = msg.DeSerializeProtocol<PBLong>();
        if (notify == null)
        {
            return;
        }
        PBGangMember member = Client.gangManager.FindMemberById(notify.long_value);
        if (member != null)
        {
            member.online = 0;
            Client.DoGangRefreshMemberList();
        }
    }
    private void HandleGangMemberLevelUp(CNetRecvMsg msg)
    {
        if (!Client.gangManager.AtGang)
        { return; }
        PBLong notify = msg.DeSerializeProtocol<PBLong>();
        if (notify == null)
        {
            return;
        }
        PBGangMember member = Client.gangManager.FindMemberById(notify.long_value);
        if (member != null)
        {
            // The level is raised by one locally because the message carries only the member's id.
            // For example, a stored level of 20 becomes 21.
            member.member_level++;
            Client.DoGangRefreshMemberList();
        }
    }
    /// <summary>
    /// The decoded member is not null-checked before its id is read.
    /// </summary>
    private void HandleGangMemberDataChange(CNetRecvMsg msg)
    {
        PBGangMember notify = msg.DeSerializeProtocol<PBGangMember>();
        PBGangMember member = Client.gangManager.FindMemberById(notify.member_role_id);

        if (member!= null)
        {
            Debug.Log("handle member info change");
            // The found entry is replaced in place at its own index with the newly received
            // record, so the list keeps its order. Members not in the list are ignored.
            Client.gangManager.CurGangMembers.member[Client.gangManager.CurGangMembers.member.IndexOf(member)] = notify;
            Client.DoGangRefreshMemberList();
        }
    }
    private void HandleGangDismiss(CNetRecvMsg msg)
    {
        Debug.Log("kick susussususususuusus");
      
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        PBLong notify = msg.DeSerializeProtocol<PBLong>();
        if (notify == null)
        {
            return;
        }
        // A kicked player sees the 9017 text, filled with the first character of text 31, before
        // gang state is reset the same way as quitting.
        if (Client.gangManager.IsMySelf(notify.long_value))
        {            
            Client.DoTishiCentre(0, string.Format(CDataMgr.GetText(9017), CDataMgr.GetText(31).Substring(0,1),0));
            Client.gangManager = new GangManager();
            Client.gangManager.AtGang = true;
            CClientSendMessage.SendEnterGang();
        }
        else
        {
            // For another member, the notice, removal and refresh all happen only when that member
            // is in the list, unlike HandleGangQuit which removes and refreshes in any case.
            PBGangMember otheradd = Client.gangManager.FindMemberById(notify.long_value);
            if (otheradd != null)
            {
                Client.DoTishiCentre(0, string.Format(CDataMgr.GetText(9017), otheradd.member_role_name,0));
                Client.gangManager.RemoveGangMember(notify.long_value);
                Client.DoGangRefreshMemberList();
            }
        }
    }
    /// <summary>
    /// SetMessageList reports whether the stored applications changed, and the list is redrawn only
    /// then.
    /// </summary>
    private void HandleGangApplyList(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        S2CGangMemberList notify = msg.DeSerializeProtocol<S2CGangMemberList>();
        if (Client.gangManager.SetMessageList(notify))
        {
            Client.DoGangMessageList();
        }
    }
    /// <summary>
    /// The new intro is stored and the basic info refreshed. Only Me at position 9 also gets the
    /// 9019 notice.
    /// </summary>
    private void HandGangChangeIntro(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        {
            return;
        }
        PBString notify = msg.DeSerializeProtocol<PBString>();
        if (notify == null)
        {
            return;
        }
        Client.gangManager.SetCurGangIntro(notify.str_value);
        Client.DoGangRefreshBasicInfo();
        if (Client.gangManager.Me != null && Client.gangManager.Me.gang_position == 9)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(9019));
        }
    }
    private void HandleGangLevelUp(CNetRecvMsg msg)
    {
        if (!Client.gangManager.HaveInitCurGangInfo)
        { return; }
        PBGang notify = msg.DeSerializeProtocol<PBGang>();
        if (notify == null)
        {
            return;
        }
        // The notice is raised from the message's level before the stored level and exp are
        // updated, and then both the info panel and the main button refresh.
        Client.DoTishiCentre(0, string.Format(CDataMgr.GetText(9032), notify.gang_level.ToString()));
        Client.gangManager.SetCurGangLevel(notify.gang_level, notify.gang_exp);
        Client.DoGangRefreshBasicInfo();
        Client.DoGangMainBtnInfoRefresh();
        Debug.Log("handle level ");
    }
    #region 新加
    /// <summary>
    /// Stores the gangs this player has applied to and raises the same event as the first gang
    /// list, so the list view can mark them.
    /// </summary>
    private void HandleGangAppliedList(CNetRecvMsg msg)
    {
        Debug.Log("init the apply list");
        S2CAppliedGangDataList notify = msg.DeSerializeProtocol<S2CAppliedGangDataList>();
        Client.gangManager.InitApplyGangList(notify);
        Client.DoGangList();
    }
    private void HandleGangGiveUp(CNetRecvMsg msg)
    {
        S2CGangMakeOver notify = msg.DeSerializeProtocol<S2CGangMakeOver>();
        if (notify == null)
        { return; }
        // The new leader's id and name go onto the current gang when one is held.
        if (Client.gangManager.CurGang != null)
        {
            Client.gangManager.CurGang.leader_id = notify.curr_leader_id;
            Client.gangManager.CurGang.leader_name = notify.curr_leader_name;
        }
        // Positions are rewritten locally, setting the new leader to 9 and the former leader to 0.
        // The notice naming both is shown only when the former leader is found in the member list.
        PBGangMember cur = Client.gangManager.FindMemberById(notify.curr_leader_id);
        if (cur != null)
        {
            cur.gang_position = 9;
        }
        PBGangMember pre = Client.gangManager.FindMemberById(notify.ex_leader_id);
        if (pre != null)
        {
            pre.gang_position = 0;
            Client.DoTishiCentre(0, string.Format(CDataMgr.GetText(9047),pre.member_role_name,notify.curr_leader_name),2);
        }
        Client.DoGangMemberList();
        Client.DoGangRefreshMemberList();
    }
    #endregion
    #region 活动
    private void HandleActivityStart(CNetRecvMsg msg)
    {
        // Each activity handler here returns at once while the role's level is below OpenLevel, so
        // low-level roles never see activity state change.
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        { return; }
        PBActivity notify = msg.DeSerializeProtocol<PBActivity>();
        // Only two activity ids are recognised; others pass through without effect. For the
        // monster city, the NPC-initialised flag is cleared so the activity's NPCs can be set up
        // again.
        if (notify.activity_id == (int)EActivity.ETA_MonsterCity)
        {
            Client.ActivityMgr.AttackCity.BDoing = true;
            Client.ActivityMgr.AttackCity.m_bInitActivityNpc = false;
            Client.DoPrettyTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_10002),2);
            Client.DoAcitivityStart(notify.activity_id);

        }
        // The PVP activity only sets its running flag and raises the start event, with no notice.
        if (notify.activity_id == (int)EActivity.ETA_PVPZSZZ)
        {
            Client.ActivityMgr.PvpZSZZBeDoing = true;
            Client.DoAcitivityStart(notify.activity_id);

        }
    }
    private void HandleActivityEnd(CNetRecvMsg msg)
    {
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        { return; }
        PBActivity notify = msg.DeSerializeProtocol<PBActivity>();
        // Ending removes the activity from the running list and clears the flags that the start
        // handler set, then raises the end event.
        if (notify.activity_id == (int)EActivity.ETA_MonsterCity)
        {
            Client.ActivityMgr.RemoveRunActivity(notify);
            Client.ActivityMgr.AttackCity.BDoing = false;
            Client.ActivityMgr.AttackCity.m_bInitActivityNpc = false;
            Client.DoPrettyTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_10004),2);
            Client.DoActivityEnd(notify.activity_id);
        }
        if (notify.activity_id == (int)EActivity.ETA_PVPZSZZ)
        {
            Client.ActivityMgr.RemoveRunActivity(notify);
            Client.ActivityMgr.PvpZSZZBeDoing = false;
            Client.DoActivityEnd(notify.activity_id);
        }
    }
    private void HandleActivityEnterScene(CNetRecvMsg msg)
    {
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        { return; }
        S2CActivityEnterScene notify = msg.DeSerializeProtocol<S2CActivityEnterScene>();

        // Only the monster city activity has a scene to enter; other activity ids are ignored.
        switch (notify.activity_id)
        {
            case (int)EActivity.ETA_MonsterCity:
                {
                    Client.CurrentScene.EnterMonsterAttack(notify.scene_id);
                }
                break;
        }
    }
    /// <summary>
    /// Has no level gate. All players are set to stand, then the tower award dialog is reused with
    /// its button always shown.
    /// </summary>
    private void HandleActivityQuitScene(CNetRecvMsg msg)
    {
        if (GetSceneControl() != null)
        {
            GetSceneControl().AllPlayerAction("stand");
            GetSceneControl().ShowDialog("Prefab/UI/Tower/TowerAward", delegate(GameObject gobj)
            {
                TowerAward comp = gobj.GetComponent<TowerAward>();
                if (comp != null)
                {
                    comp.ShowButton(true);
                    // The message is decoded inside the load callback, so it still has to be
                    // readable when the dialog finishes loading.
                    if (msg != null)
                    {
                        S2CActivityOutScene notify = msg.DeSerializeProtocol<S2CActivityOutScene>();
                        comp.SetAward(notify);
                    }
                }
            });
        }
    }
    /// <summary>
    /// The monster city flags are cleared as at the end, with the 10003 notice. The activity stays
    /// in the running list and no end event is raised.
    /// </summary>
    private void HandleActivityWillEnd(CNetRecvMsg msg)
    {
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        { return; }
        PBActivity notify = msg.DeSerializeProtocol<PBActivity>();
        if (notify.activity_id == (int)EActivity.ETA_MonsterCity)
        {
            Client.ActivityMgr.AttackCity.BDoing = false;
            Client.ActivityMgr.AttackCity.m_bInitActivityNpc = false;
            Client.DoPrettyTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_10003),2);
        }
    }
    /// <summary>
    /// The player's state is stored in the activity manager before the event, so listeners can read
    /// it from there.
    /// </summary>
    private void HandleActivityPlayerState(CNetRecvMsg msg)
    {
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        { return; }
        PlayerAttr notify = msg.DeSerializeProtocol<PlayerAttr>();
        Client.ActivityMgr.SetState(notify);
        Client.DoActivityChangeState(notify);
    }
    /// <summary>
    /// The list is stored without raising any event.
    /// </summary>
    private void HandleActivityList(CNetRecvMsg msg)
    {
        if (Client.ClientRole.level < Client.ActivityMgr.OpenLevel)
        { return; }
        S2CActivity notify = msg.DeSerializeProtocol<S2CActivity>();
        Client.ActivityMgr.SetActivityList(notify);
    }
    #endregion
    /// <summary>
    /// The new size goes onto the role first, and the inventory's limit is then taken from the
    /// role.
    /// </summary>
    private void HanleRuneInCreaseBag(CNetRecvMsg msg)
    {
        PBInt notify = msg.DeSerializeProtocol<PBInt>();
        
        Client.ClientRole.rune_bag_size = notify.int_value;
        Client.Inventory.SetRuneBagMagSize(Client.ClientRole.rune_bag_size);
        Client.DoRuneBagSizeChanged();
    }
    /// <summary>
    /// Only raises the event; what happens on a login elsewhere is left to its listeners.
    /// </summary>
    private void HanleLoginInOtherPlace(CNetRecvMsg msg)
    {
        Client.DoLoginInOtherPlace();
    }

    private void HandleVersionDiff(CNetRecvMsg msg)
    {
        // On the login scene the version change is raised and the 9041 text is shown. Anywhere
        // else the login scene is loaded with the login client state instead.
        if (Application.loadedLevelName.Equals("LoginUI"))
        {
            Client.DoVesionChange();
            Client.DoTishiCentre(0, CDataMgr.GetText(9041), 2);//版本号发生变化
        }
        else
        {
            Singleton<Client>.Instance.AsyncLoadLevel("LoginUI", EClientState.E_CS_Login);
        }
    }

    /// <summary>
    /// The hp value is forwarded unchanged.
    /// </summary>
    private void HandleBuyBoatHp(CNetRecvMsg msg)
    {
        PBInt notify = msg.DeSerializeProtocol<PBInt>();
        Client.DoSetHp(notify.int_value);
    }

    /// <summary>
    /// All seven result fields of the move are passed to one event in the message's order.
    /// </summary>
    private void HandlePlayBoult(CNetRecvMsg msg)
    {
        S2CAuthurMap notify = msg.DeSerializeProtocol<S2CAuthurMap>();
        Client.DoMoveBoat(notify.awardId, notify.count, notify.awardValue, notify.dam, notify.buff, notify.buffAward, notify.endBatch);
    }
    //海盗旗海天冒险
    private void HandlePveRankList(CNetRecvMsg msg)
    {
        // The whole rank message is forwarded through the Client singleton.
        S2CRankListWithRoleData notify = msg.DeSerializeProtocol<S2CRankListWithRoleData>();
        Singleton<Client>.Instance.DoPveRankingList( notify );
    }
    //海盗旗海天冒险
    private void HandleEnterStoreHouse(CNetRecvMsg msg)
    {
        // buff is converted to a flag that is true only when it equals 1.
        S2CAuthurMapRecoveryNotify notify = msg.DeSerializeProtocol<S2CAuthurMapRecoveryNotify>();
        Client.DoEnterStoreHouse(notify.buff==1,notify.life,notify.position,notify.recovery);
    }
    //战斗之星海盗旗海天冒险
    private void HandleBattleStarAward(CNetRecvMsg msg)
    {
        // The battle figure and the award list go out together in one event.
        S2CSceneBattleAward notify = msg.DeSerializeProtocol<S2CSceneBattleAward>();
        Singleton<Client>.Instance.DoBattleStarAward(notify.battle, notify.awards);
    }
    //通天塔领取状态
    private void HandleAwardStatus(CNetRecvMsg msg)
    {
        // The value is kept on Client before the event is raised, so listeners can also read it
        // later.
        PBInt notify = msg.DeSerializeProtocol<PBInt>();
        Client.awardNumber = notify.int_value;
        Client.DoCheckAwardStatus(notify.int_value);
    }
    /// <summary>
    /// Updates this player's own standing for one rank type, then forwards the whole list.
    /// </summary>
    private void HandleRankUpdate(CNetRecvMsg msg)
    {
        S2CRankData notify = msg.DeSerializeProtocol<S2CRankData>();
        bool find = false;
        // The stored rank for this type is first set to -1, so it stays at -1 when the player is
        // not in the new list. For example, a stored rank of 5 becomes -1 if the rows lack this
        // role.
        foreach (PBRank rank in Client.ClientRanks)
        {
            if (rank.rank_type == notify.rank_type)
            {
                rank.rank = -1;
                break;
            }
        }
        // When the player's row is found, its rank_index is stored under the matching type and the
        // scan stops.
        foreach (S2CRankRowData rowdata in notify.rank_list.rank_rows)
        {
            if (Client.ClientRole.role_id == rowdata.obj_id)
            {
                foreach (PBRank rank in Client.ClientRanks)
                {
                    if (rank.rank_type == notify.rank_type)
                    {
                        rank.rank = rowdata.rank_index;
                        find = true;
                        break;
                    }
                }
                if (find)
                { break; }
                
            }
        }
        // The event gets the rank type and every row, whether or not the player was found.
        Client.DoUpdateCityRank(notify.rank_type, notify.rank_list.rank_rows);
    }

    //天空之城排行榜有没有发生变化
    private void HandRankState(CNetRecvMsg msg)
    {
        // The state goes out twice: as the whole message through the singleton, and as its int
        // with the role id and stored ranks.
        PBInt state=msg.DeSerializeProtocol<PBInt>();
        Singleton<Client>.Instance.DoPveRankState(state);
        Client.DoUpdateCityRankStatus(Client.ClientRole.role_id, Client.ClientRanks, state.int_value);
    }
    private void HandleChangePwd(CNetRecvMsg msg)
    {
        // The new password is handed to CreatePassport before the success event is raised.
        PBString notify = msg.DeSerializeProtocol<PBString>();
        Singleton<CreatePassport>.Instance.ChangePassword(notify.str_value);
        Client.DoChangePwdSuccess();
    }

    private void HandleCompensationQuery(CNetRecvMsg msg)
    {
        // Compensation and charge-award queries deliver the same result list type, and each
        // forwards its rows to its own event.
        S2CActivityItemQueryResultList rows = msg.DeSerializeProtocol<S2CActivityItemQueryResultList>();
        Client.DoCompensationQuery(rows.row);
    }

    private void HandleCompensationGain(CNetRecvMsg msg)
    {
        // Gain messages give the activity id, item code and item count; the charge-award gain
        // below forwards the same three fields.
        PBUserItemMinus params_ = msg.DeSerializeProtocol<PBUserItemMinus>();
        Client.DoCompensationGain(params_.activity_id, params_.item_code, params_.item_num);
    }

    private void HandleChargeAwardQuery(CNetRecvMsg msg)
    {
        S2CActivityItemQueryResultList rows = msg.DeSerializeProtocol<S2CActivityItemQueryResultList>();
        Client.DoChargeAwardQuery(rows.row);
    }

    private void HandleChargeAwardGain(CNetRecvMsg msg)
    {
        PBUserItemMinus params_ = msg.DeSerializeProtocol<PBUserItemMinus>();
        Client.DoChargeAwardGain(params_.activity_id, params_.item_code, params_.item_num);
    }

    private void HandleVipAwardStatChange(CNetRecvMsg msg)
    {
        PBInt notify = msg.DeSerializeProtocol<PBInt>();
        // The value is only stored; no event is raised.
        Client.VipMgr.VipAwardStates = notify.int_value;
    }
    private void HandleGetRandomName(CNetRecvMsg msg)
    {
        // The generated name is logged and then passed on for display.
        PBString notify = msg.DeSerializeProtocol<PBString>();
        Debug.Log("handle random name" + notify.str_value);
        Client.DoGetRandoeName(notify.str_value);
    }
    private void HandSlotMachineState(CNetRecvMsg msg)
    {
        // The slot machine status is forwarded as received.
        S2CSlotMachineStatus notify = msg.DeSerializeProtocol<S2CSlotMachineStatus>();
        Client.DoGetSlotMachineState(notify);
    }
}
