/*
 * Turns server messages about PVE scenes, role attributes, city presence, idle play, the slot
 * machine, gems, runes, skills, friends and the guild shop into client state changes. Each handler
 * decodes its payload in one of two ways. Fixed-layout structs are read from the raw stream buffer
 * with UsStructTo.BytesToStuct, and protocol messages are read through DeSerializeProtocol. The
 * handler then updates the Client singleton's managers or cached records and fires the matching
 * Client.Do... notification so listeners see the new values. Most scene handlers first check
 * GetSceneControl() and drop the message when no scene controller exists. HandleRoomBroadcast
 * unwraps a broadcast envelope and re-dispatches the inner message through m_HandleMap.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using net_protocol;

public partial class CClientHandleMessage : ILogicHandleMessage
{

    /// <summary>
    /// Queues an object that the scene will spawn later; the struct's type field decides which
    /// queue receives it.
    /// </summary>
    private void HandlerS2CPveBeforeInit(CNetRecvMsg msg)
    {
        // Without a scene controller there is nowhere to queue the object, so the message is
        // discarded rather than buffered.
        if (GetSceneControl() == null)
            return;

        // GetBuffer hands over the MemoryStream's whole underlying array, which may be longer than
        // the written data; the stream's Position plays no part in this decode.
        UsPveBeforeInit stPveBeforeInit = (UsPveBeforeInit)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveBeforeInit));

        // Type 2 goes to the cross queue and is the only branch that passes next_scene, type 3
        // goes to the trap queue, and every other value goes to the monster queue. For example,
        // type 0 or 7 both land in AddBeforMonsterMsg.
        if (stPveBeforeInit.type == 2)
            GetSceneControl().AddCrossMsg(stPveBeforeInit.id, stPveBeforeInit.order_id, stPveBeforeInit.session, new Vector3(stPveBeforeInit.position.x, stPveBeforeInit.position.y, stPveBeforeInit.position.z), stPveBeforeInit.out_type, stPveBeforeInit.dir, stPveBeforeInit.zoom, stPveBeforeInit.next_scene);
        else if (stPveBeforeInit.type == 3)
            GetSceneControl().AddBeforTrapMsg(stPveBeforeInit.id, stPveBeforeInit.order_id, stPveBeforeInit.session, new Vector3(stPveBeforeInit.position.x, stPveBeforeInit.position.y, stPveBeforeInit.position.z), stPveBeforeInit.out_type, stPveBeforeInit.dir, stPveBeforeInit.zoom);
        else
            GetSceneControl().AddBeforMonsterMsg(stPveBeforeInit.id, stPveBeforeInit.order_id, stPveBeforeInit.session, new Vector3(stPveBeforeInit.position.x, stPveBeforeInit.position.y, stPveBeforeInit.position.z), stPveBeforeInit.out_type, stPveBeforeInit.dir, stPveBeforeInit.zoom);
    }

    private void HandlerS2CPveCross(CNetRecvMsg msg)
    {
		if ( GetSceneControl() == null )
			return;
        
		UsPveCross stPveCross = (UsPveCross)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveCross));
		
		// AddSceneCross takes session before order_id, while the Add...Msg calls in
		// HandlerS2CPveBeforeInit take order_id before session, so keep each call's own argument
		// order when editing.
		GetSceneControl().AddSceneCross(stPveCross.id, stPveCross.session, stPveCross.order_id, new Vector3(stPveCross.position.x, stPveCross.position.y, stPveCross.position.z), stPveCross.out_type, stPveCross.dir, stPveCross.zoom, stPveCross.count);
	}

    private void HandlerS2CPveClearCross(CNetRecvMsg msg)
    {
		if ( GetSceneControl() == null )
			return;
		
		UsPveClearCross stPveClearCross = (UsPveClearCross)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveClearCross));
		
		// The cross is identified by id and session, and target_session is passed as a separate
		// third value.
		GetSceneControl().SceneClearCross(stPveClearCross.id, stPveClearCross.session, stPveClearCross.target_session );
	}

    private void HandlerS2CPvePlayerDead(CNetRecvMsg msg)
    {
		if ( GetSceneControl() == null )
			return;
		
		S2CPvePlayerDead sPveDead = msg.DeSerializeProtocol<S2CPvePlayerDead>();
		
		// Only dead_type 2 removes anything; every other dead_type value leaves the scene
		// untouched.
		if ( sPveDead.dead_type == 2 )
		{
			ModelGameObject mModelGameObject = GetSceneControl().GetGameObject( sPveDead.role_id );
			// If the role has no model in the scene, nothing is removed and nothing is logged.
			if ( mModelGameObject != null )
			{
				// A model whose attack Target equals 1 is dropped from the enemy side; any other
				// Target value is dropped from the friend side, with true as the extra flag.
				if ( mModelGameObject.CComAttack.Target == 1 )
					GetSceneControl().RemoveEnemy( sPveDead.role_id );
				else
					GetSceneControl().RemoveFriend( sPveDead.role_id, true );
				
				// The role's entry on UILPlayerPanel is removed as well, so the panel does not
				// keep showing a player who has left the scene.
				GetSceneControl().RemoveUIPlayerInfo( sPveDead.role_id, GetSceneControl().UILPlayerPanel );
					
				Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CPvePlayerDead\trole_id:"+sPveDead.role_id+"dead_type:"+sPveDead.dead_type);
			}
		}
	}
	
	private void HandlerS2CPveGameSceneMainAi ( CNetRecvMsg msg )
	{
		// Unlike the other scene handlers, the payload is decoded before the null check because
		// both branches need a decision.
		S2CPveGameSceneMainAi sMainAi = msg.DeSerializeProtocol<S2CPveGameSceneMainAi>();
		
		if ( GetSceneControl() == null )
		{
			// With no scene controller yet, the handler only raises IsPveMoreServer on the current
			// scene and discards main_ai and curr_order.
			Client.CurrentScene.IsPveMoreServer = true;
		}
		else
		{
			// With a controller, the main AI value and the current order are handed over directly.
			GetSceneControl().PveMoreMainAi( sMainAi.main_ai, sMainAi.curr_order );
		}
	}
	
	private void HandlerS2CPveGameInitScene(CNetRecvMsg msg)
	{
		if (GetSceneControl() == null)
			return;
		
		UsPveGameInitScene stSceneInit = (UsPveGameInitScene)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveGameInitScene));
		// A negative order_id skips initialisation entirely, while 0 is accepted and initialises
		// order 0.
		if (stSceneInit.order_id >= 0)
		{
			Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CPveGameInitScene\torderid:"+stSceneInit.order_id);
			GetSceneControl().InitScene(stSceneInit.order_id);
		}
	}
	
	private void HandlerS2CPveAddMonster(CNetRecvMsg msg)
	{
		if ( GetSceneControl() == null )
			return;
		
		UsPveAddMonster stMonsterInit = (UsPveAddMonster)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveAddMonster));
		
		// A session of 0 or below means no usable monster, so the message is ignored without a log
		// line.
		if ( stMonsterInit.session > 0 )
		{
			// The wire position is copied field by field into a Unity Vector3 before it is queued.
			Vector3 stMonsterPos = new Vector3();
			stMonsterPos.x = stMonsterInit.position.x;
			stMonsterPos.y = stMonsterInit.position.y;
			stMonsterPos.z = stMonsterInit.position.z;
			
			Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CPveAddMonster\tsession:"+stMonsterInit.session+"monster:"+stMonsterInit.brush_monster_index+"model_id:"+stMonsterInit.model_id+"req.order_id:"+stMonsterInit.order_id+"target_session:"+stMonsterInit.target_session );
			// brush_monster_index, session, model_id, order_id and target_session are forwarded
			// unchanged along with the facing dir.
			GetSceneControl().AddMonsterMsg(stMonsterInit.brush_monster_index, stMonsterInit.session, stMonsterInit.model_id, stMonsterInit.order_id, stMonsterInit.target_session, stMonsterPos, stMonsterInit.dir);
		}
	}
	
	private void HandlerS2CPveGo(CNetRecvMsg msg)
    {
		if ( GetSceneControl() == null )
			return;

		UsPveGoGo stSceneGo = (UsPveGoGo)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveGoGo));
		
		Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CPveGo\tscene_order:"+stSceneGo.scene_order);
		// Plays the go prompt and moves the scene to scene_order in a single call.
		GetSceneControl().PlayGoAndSetSceneOrder(stSceneGo.scene_order);
	}

    private void HandlerS2CGameSetLeft(CNetRecvMsg msg)
    {
		if ( GetSceneControl() == null )
			return;

        // The S2C "set left" message is decoded as the UsPveSetRange layout and carries only a
        // session and a scene order.
        UsPveSetRange stGameSetRange = (UsPveSetRange)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveSetRange));
		
		Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CGameSetLeft\tsession:"+stGameSetRange.session+"scene_order:"+stGameSetRange.scene_order);
		GetSceneControl().SetRangeMsg(stGameSetRange.session, stGameSetRange.scene_order);
	}

    private void HandlerS2CPveGameSceneOrderStart(CNetRecvMsg msg)
	{
		if ( GetSceneControl() == null )
			return;
				
        S2CPveGameSceneOrderStart start = msg.DeSerializeProtocol<S2CPveGameSceneOrderStart>();
		// Unlike its neighbours, this message is protobuf-decoded rather than struct-decoded.
		GetSceneControl().StartOrderMsg( start.scene_order );
	}

    private void HandlerS2CPveEnd(CNetRecvMsg msg)
    {
		if ( GetSceneControl() == null )
			return;

        UsPveEnd stSceneEnd = (UsPveEnd)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPveEnd));
		// result, star, time and death_monster are passed straight to PveEnd with no client-side
		// checks.
		GetSceneControl().PveEnd(stSceneEnd.result, stSceneEnd.star, stSceneEnd.time, stSceneEnd.death_monster);
	}

    private void HandlerS2CPvePlayerPosition(CNetRecvMsg msg)
    {
		if ( GetSceneControl() == null )
			return;

        UsPvePosition stPvePosition = (UsPvePosition)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPvePosition));
		
		Singleton<Client>.Instance.logfile.WriteLine("HandlerS2CPvePlayerPosition\tsession:"+stPvePosition.session+"scene_id:"+stPvePosition.scene_id);
		// Moves the session's player to scene_id at the given position through NextSceneMsg.
		GetSceneControl().NextSceneMsg(stPvePosition.session, stPvePosition.scene_id, new Vector3(stPvePosition.position.x, stPvePosition.position.y, stPvePosition.position.z));
	}

    /// <summary>
    /// 通知客户端星图数据
    /// </summary>
    /// <param name="msg"></param>
    private void HandlerConsTellation(CNetRecvMsg msg)
    {
        S2CConstellation msgConstellation = msg.DeSerializeProtocol<S2CConstellation>();
        // The star manager is initialised before DoConstellationGet fires, so listeners read the
        // new constellation data.
        Client.StarMgr.Init(msgConstellation.constellation);
        Client.DoConstellationGet();
    }
    /// <summary>
    /// 通知客户端星图开启
    /// </summary>
    /// <param name="msg"></param>
    private void HandleronsTellationStarOpen(CNetRecvMsg msg)
    {
        PBInt msgInt = msg.DeSerializeProtocol<PBInt>();
        // The opened star id is used both to re-initialise the star manager and as the argument of
        // the open-star notification.
        Client.StarMgr.Init(msgInt.int_value);

        Client.DoConstellationGet();
        // The general refresh fires before the open-star event, so the open-star listeners run
        // against updated data.
        Client.DoConstellationOpenStar(msgInt.int_value);
    }
    /// <summary>
    /// 通知客户端星石数据
    /// </summary>
    /// <param name="msg"></param>
    private void HandleStarStone(CNetRecvMsg msg)
    {
        PBLong starStone = msg.DeSerializeProtocol<PBLong>();
        // ClientRole keeps an int copy of the stone count, while StarMgr receives the full long
        // value.
        Client.ClientRole.star_stone = (int)starStone.long_value;
        Client.StarMgr.SetStone(starStone.long_value);

        Client.DoConstellationGet();
    }
    /// <summary>
    /// 通知客户端声望数据
    /// </summary>
    /// <param name="msg"></param>
    private void HandlePrestige(CNetRecvMsg msg)
    {
        PBLong prestige = msg.DeSerializeProtocol<PBLong>();
        // Pvp.Prestige receives the change, not the total, so this must run before
        // ClientRole.prestige is overwritten. For example, a stored 100 and an incoming 130 give
        // Pvp.Prestige 30.
        Client.Pvp.Prestige = (int)prestige.long_value - Client.ClientRole.prestige;
        Client.ClientRole.prestige = (int)prestige.long_value;
        Client.DoPrestigeChanged((int)prestige.long_value);
    }

    private void HandlePvpInfo(CNetRecvMsg msg)
    {
        PBPvpInfo info = msg.DeSerializeProtocol<PBPvpInfo>();
        // The whole PvP info message is handed to the Pvp object, which raises its own change
        // event.
        Client.Pvp.DoPvpInfoChanged(info);
    }

    private void HandleSpriteExpUpdate(CNetRecvMsg msg)
    {
        S2CSpriteOneAttr attr = msg.DeSerializeProtocol<S2CSpriteOneAttr>();
        // Only the experience part of the sprite attributes is applied, taken from spriteAttr.
        Client.FairyMgr.SetExp(attr.spriteAttr);
    }
    /// <summary>
    /// 通知背包上线
    /// </summary>
    /// <param name="msg"></param>
    private void HandleIncreaseAngelBag(CNetRecvMsg msg)
    {
        PBInt bag = msg.DeSerializeProtocol<PBInt>();
        // The bag size is stored on the role first, and the inventory then reads it back from
        // there, so both hold the same value.
        Client.ClientRole.godpower_bag_size = bag.int_value;
        Client.Inventory.SetAngleMagSize(Client.ClientRole.godpower_bag_size);
        Client.DoAngelBagSizeChanged();
    }

    private void HandleCityWalkNotify(CNetRecvMsg msg)
    {
        S2CCityMoveNotify move = msg.DeSerializeProtocol<S2CCityMoveNotify>();
        PlayerAttr attri = Client.GetPlayer(move.role_id);
        // The cached position is updated for any known player, whatever the role_id value.
        if (attri != null)
        {
            attri.cityPosition = move.position;
        }
        // The model move needs a positive role_id; 0 or a negative id only updates the cache.
        if (move.role_id > 0)
        {
            CityControl city = CityControl.GetCitySceneControl();
            if (city != null)
            {
                ModelGameObject gb = CityControl.GetCitySceneControl().GetGameObject(move.role_id);
                if (gb != null)
                {
                    Vector3 option = Vector3.zero;
                    // The three coordinates are copied into a Vector3 that starts as zero.
                    option.Set(move.position.x, move.position.y, move.position.z);
                    // The destination is passed as both the first and the third argument, with a
                    // zero vector in between and 1 as the last argument.
                    gb.CMove.BeginCityMoveMsg(option, Vector3.zero, option, 1);
                }
            }
        }
    }
    /// <summary>
    /// 通知离线经验
    /// </summary>
    /// <param name="msg"></param>
    private void HandleOffLineExp(CNetRecvMsg msg)
    {
        PBLong long_value = msg.DeSerializeProtocol<PBLong>();
        Client.DoOffLineExp(long_value.long_value);
    }
    /// <summary>
    /// 通知自己装备改变
    /// </summary>
    /// <param name="msg"></param>
    private void HandleCityEqip(CNetRecvMsg msg)
    {
        PlayerAttr attri = msg.DeSerializeProtocol<PlayerAttr>();
        PlayerAttr playerExist = Client.GetPlayer(attri.role_id);
        // Only body and weapon are copied into a cached player record; other fields in the message
        // are ignored.
        if (playerExist != null)
        {
            playerExist.body = attri.body;
            playerExist.weapon = attri.weapon;
        }
        // The notification fires even when the player is not cached, so listeners can still react
        // using the role id.
        Client.DoCityEqip(attri.role_id, attri.body, attri.weapon);
    }
    /// <summary>
    /// 通知自己天使上阵改变
    /// </summary>
    /// <param name="msg"></param>
    private void HandleCitySprite(CNetRecvMsg msg)
    {
        PlayerAttr attri = msg.DeSerializeProtocol<PlayerAttr>();
        PlayerAttr playerExist = Client.GetPlayer(attri.role_id);
        if (playerExist != null)
        {
            // Clearing and then refilling makes the cached sprite list exactly match the message,
            // including becoming empty.
            playerExist.sprites.Clear();
            foreach (int card in attri.sprites)
                playerExist.sprites.Add(card);
        }
        // Listeners receive only display_sprite, not the full sprite list.
        Client.DoCitySprite(attri.role_id, attri.display_sprite);
    }

    /// <summary>
    /// 通知主城界面NetPlayer
    /// </summary>
    /// <param name="msg"></param>
    private void HandleDisplayNetPlayer(CNetRecvMsg msg)
    {
        S2CCityEnter msgCityEnter = msg.DeSerializeProtocol<S2CCityEnter>();
        // The city player list is replaced wholesale by the message's players, so earlier entries
        // never survive.
        if (Client.NetCityPlayerList.Count > 0)
            Client.NetCityPlayerList.Clear();
        foreach (PlayerAttr player in msgCityEnter.players)
            Client.NetCityPlayerList.Add(player);

        // Receiving the player list also turns hiding off, and the stored state is set before
        // listeners are notified.
        Client.HideNetPlayer = net_protocol.HideNetPlayer.NET_PLAYER_HIDDEN_OFF;
        Client.DoCityHideNetPlayer((int)NetPlayerType.NET_PLAYER_HIDDEN_OFF);
    }
    /// <summary>
    /// 通知主城界面不显示NetPlayer
    /// </summary>
    /// <param name="msg"></param>
    private void HandleHiddenNetPlayer(CNetRecvMsg msg)
    {
        // This message has no payload to decode; it only switches hiding on and tells listeners.
        Client.HideNetPlayer = net_protocol.HideNetPlayer.NET_PLAYER_HIDDEN_ON;
        Client.DoCityHideNetPlayer((int)NetPlayerType.NET_PLAYER_HIDDEN_ON);
    }
    /// <summary>
    /// 通知体力
    /// </summary>
    /// <param name="msg"></param>
    private void HandleStamina(CNetRecvMsg msg)
    {
        PBLong stamin = msg.DeSerializeProtocol<PBLong>();
        Client.DoStamina(stamin.long_value);
    }
    /// <summary>
    /// 通知VIP等级
    /// </summary>
    /// <param name="msg"></param>
    private void HandleVIPLevelUpdate(CNetRecvMsg msg)
    {
        PBLong viplevel = msg.DeSerializeProtocol<PBLong>();
        // The level is broadcast and given to the VIP manager, and the local role's city display
        // is then refreshed with the level narrowed to int.
        Client.DoVIPLevelUpdate(viplevel.long_value);
        Client.VipMgr.VipLevelUpdate(viplevel.long_value);
        Client.DoUpdateCityVip(Client.ClientRole.role_id, (int)viplevel.long_value);
    }
    /// <summary>
    /// 通知炼金相关
    /// </summary>
    /// <param name="msg"></param>
    private void HandleAlchemy(CNetRecvMsg msg)
    {
        S2CAlchemy al = msg.DeSerializeProtocol<S2CAlchemy>();
        Client.DoAlchemy(al.max_count, al.use_count, al.money);
    }
    /// <summary>
    /// 通知每日领取天使之秘
    /// </summary>
    /// <param name="msg"></param>
    private void HandleDailyAwardDraw(CNetRecvMsg msg)
    {
        PBInt draw = msg.DeSerializeProtocol<PBInt>();
        // The draw value is forwarded with null as the second argument.
        Client.DoDailyAwardDraw(draw.int_value, null);
    }
    /// <summary>
    /// 通知挂机开始
    /// </summary>
    /// <param name="msg"></param>
    private void HandleHangBegin(CNetRecvMsg msg)
    {
        // The five idle-play handlers share the S2CHang payload and forward the same seven fields;
        // they differ only in which notification fires.
        S2CHang hangData = msg.DeSerializeProtocol<S2CHang>();
        Client.DoHangBegin(hangData.scene_id, hangData.total_count, hangData.action_count, hangData.interval, hangData.left_time, hangData.awards, hangData.monster);
    }
    /// <summary>
    /// 通知挂机取消
    /// </summary>
    /// <param name="msg"></param>
    private void HandleHangCancel(CNetRecvMsg msg)
    {
        S2CHang hangData = msg.DeSerializeProtocol<S2CHang>();
        // A cancel carries the full state, not just a flag, so listeners can show the final counts
        // and awards.
        Client.DoHangCancel(hangData.scene_id, hangData.total_count, hangData.action_count, hangData.interval, hangData.left_time, hangData.awards, hangData.monster);
    }
    /// <summary>
    /// 通知挂机动作
    /// </summary>
    /// <param name="msg"></param>
    private void HandleHangAction(CNetRecvMsg msg)
    {
        S2CHang hangData = msg.DeSerializeProtocol<S2CHang>();
        Client.DoHangAction(hangData.scene_id, hangData.total_count, hangData.action_count, hangData.interval, hangData.left_time, hangData.awards, hangData.monster);
    }
    /// <summary>
    /// 通知挂机加速
    /// </summary>
    /// <param name="msg"></param>
    private void HandleHangAccelerate(CNetRecvMsg msg)
    {
        S2CHang hangData = msg.DeSerializeProtocol<S2CHang>();
        // An acceleration forwards the same seven S2CHang fields to its own notification.
        Client.DoHangAccelerate(hangData.scene_id, hangData.total_count, hangData.action_count, hangData.interval, hangData.left_time, hangData.awards, hangData.monster);
    }
    /// <summary>
    /// 通知挂机离线加速结果
    /// </summary>
    /// <param name="msg"></param>
    private void HandleHangOfflineAction(CNetRecvMsg msg)
    {
        S2CHang hangData = msg.DeSerializeProtocol<S2CHang>();
        // The offline result is delivered through the same payload shape as live actions.
        Client.DoHangOfflineAction(hangData.scene_id, hangData.total_count, hangData.action_count, hangData.interval, hangData.left_time, hangData.awards, hangData.monster);
    }
    /// <summary>
    /// 通知挂机自动复活
    /// </summary>
    /// <param name="msg"></param>
    private void HandleSceneRelive(CNetRecvMsg msg)
    {
        // Revival targets an object in the active scene, so without a controller the message is
        // dropped.
        if (GetSceneControl() == null)
			return;
		
        PBInt sceneRelive = msg.DeSerializeProtocol<PBInt>();
        // The integer payload is passed to ReliveMsg as the only argument.
        GetSceneControl().ReliveMsg(sceneRelive.int_value);
    }
    /// <summary>
    /// 通知每日数据重置
    /// </summary>
    /// <param name="msg"></param>
    private void HandleDailyDataReset(CNetRecvMsg msg)
    {
        S2CDailyDataReset datareset = msg.DeSerializeProtocol<S2CDailyDataReset>();
        // The reset message bundles several counters, and each part goes to its own notification.
        Client.DoAlchemy(datareset.alchemy.max_count, datareset.alchemy.use_count, datareset.alchemy.money);
        Client.DoDayCountReset(datareset.day_count.day_count);
        // The hero day count list is created on first use, so the merge below always has a list to
        // work on.
        if (null == Singleton<Client>.Instance.m_HeroDayCountList)
            Singleton<Client>.Instance.m_HeroDayCountList = new List<PBCount>();
        foreach (var item in datareset.scene_day_count.scene_day_count)
        {
            // Entries with an id of 0 or below are skipped.
            if (item.id > 0 )
            {
                bool finded = false;
                // The list is searched by id, and a match has count and count2 overwritten in
                // place. For example, with {id 5, count 2} stored and incoming {5, 0} and {7, 3},
                // entry 5 becomes 0 and id 7 is appended as a new entry.
                foreach (var heroDayCount in Singleton<Client>.Instance.m_HeroDayCountList)
                {
                    if (item.id == heroDayCount.id)
                    {
                        heroDayCount.count = item.count;
                        heroDayCount.count2 = item.count2;
                        finded = true;
                        break;
                    }
                }
                if (!finded)
                {
                    // The message's own object is added, so the list then holds that instance.
                    Singleton<Client>.Instance.m_HeroDayCountList.Add(item);
                }
            }
        }

        // Listeners are told only after the whole merge has finished, so they see every updated
        // count at once.
        Client.DoBuySceneCount();
    }
    /// <summary>
    /// 通知老虎机改变一个正奇值
    /// </summary>
    /// <param name="msg"></param>
    private void HandleSlotMachineNewOper(CNetRecvMsg msg)
    {
        S2CSlotMachineNewOper newoper = msg.DeSerializeProtocol<S2CSlotMachineNewOper>();
        // Forwards the changed slot and its new operator value.
        Singleton<Client>.Instance.DoSlotMachineNewOper(newoper.slot, newoper.op);
    }
    /// <summary>
    /// 通知老虎机显示相应的增加
    /// </summary>
    /// <param name="msg"></param>
    private void HandleSlotMachineNewAward(CNetRecvMsg msg)
    {
        S2CSlotMachineNewAward award = msg.DeSerializeProtocol<S2CSlotMachineNewAward>();
        // The award type, value and added count go to the slot machine display.
        Singleton<Client>.Instance.DoSlotMachineNewAward(award.awardType, award.awardValue, award.addCount);
    }
    /// <summary>
    /// 开始老虎机
    /// </summary>
    /// <param name="msg"></param>
    private void HandleSlotMachineStart(CNetRecvMsg msg)
    {
        net_protocol.S2CSlotMachineStart start = msg.DeSerializeProtocol<net_protocol.S2CSlotMachineStart>();
        // The spin result and award arrive together in one message.
        Singleton<Client>.Instance.DoSlotMachineStart(start.slot_result, start.award);
    }
    /// <summary>
    /// VIP5 老虎机 批量消耗
    /// </summary>
    /// <param name="msg"></param>
    private void HandleSlotMachineBatchCost(CNetRecvMsg msg)
    {
        S2CSlotMachineBatchCost tigerVipCost = msg.DeSerializeProtocol<S2CSlotMachineBatchCost>();
        // The blue and red diamond amounts of a batch spin are passed on for display.
        Client.DoShowTigerVipCost(tigerVipCost.blue_diamond, tigerVipCost.red_diamond);
    }

    private void HandleDataCount(CNetRecvMsg msg)
    {
        PBCount dataCount = msg.DeSerializeProtocol<PBCount>();
        // The whole count record is handed on without change.
        Singleton<Client>.Instance.DoUpdateDataCount(dataCount);
    }

    private void HandleBuffers(CNetRecvMsg msg)
    {
        if (GetSceneControl() == null)
            return;

        NewUsBuffers stBuffs = (NewUsBuffers)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(NewUsBuffers));

        // Buffs apply only to a positive session with a live model; dead or missing models are
        // skipped silently.
        if (stBuffs.session_id > 0)
        {
            ModelGameObject modelGameObject = GetSceneControl().GetGameObject(stBuffs.session_id);
            if (modelGameObject != null && !modelGameObject.IsDead)
            {
                // nMaxCount counts the buffs applied so far, and number says how many of the six
                // fixed fields buffer0 to buffer5 to use. For example, number 2 creates buffer0
                // and buffer1 and then returns.
                int nMaxCount = 0;

                // A number of 0 returns before any buff is created.
                if (nMaxCount == stBuffs.number)
                {
                    return;
                }

                ModelBufferParams buffer = new ModelBufferParams();
                buffer.ParseBuffer(stBuffs.buffer0);
                buffer.IsCheck = false;
                modelGameObject.CBuffer.CreateBuffer(buffer);

                ++nMaxCount;

                if (nMaxCount == stBuffs.number)
                {
                    return;
                }

                buffer = new ModelBufferParams();
                buffer.ParseBuffer(stBuffs.buffer1);
                buffer.IsCheck = false;
                modelGameObject.CBuffer.CreateBuffer(buffer);

                ++nMaxCount;

                if (nMaxCount == stBuffs.number)
                {
                    return;
                }

                buffer = new ModelBufferParams();
                buffer.ParseBuffer(stBuffs.buffer2);
                buffer.IsCheck = false;
                modelGameObject.CBuffer.CreateBuffer(buffer);

                ++nMaxCount;

                if (nMaxCount == stBuffs.number)
                {
                    return;
                }

                buffer = new ModelBufferParams();
                buffer.ParseBuffer(stBuffs.buffer3);
                buffer.IsCheck = false;
                modelGameObject.CBuffer.CreateBuffer(buffer);

                ++nMaxCount;

                if (nMaxCount == stBuffs.number)
                {
                    return;
                }

                buffer = new ModelBufferParams();
                buffer.ParseBuffer(stBuffs.buffer4);
                buffer.IsCheck = false;
                modelGameObject.CBuffer.CreateBuffer(buffer);

                ++nMaxCount;

                if (nMaxCount == stBuffs.number)
                {
                    return;
                }

                // After five buffs no further count check is made, so any number that is not
                // between 0 and 5, such as 6 or a negative value, applies all six fields.
                buffer = new ModelBufferParams();
                buffer.ParseBuffer(stBuffs.buffer5);
                buffer.IsCheck = false;
                modelGameObject.CBuffer.CreateBuffer(buffer);
            }
        }
    }
	
	/// <summary>
	/// 每日活动数值
	/// </summary>
	/// <param name="msg"></param>
	private void HandleDayCountUpdate(CNetRecvMsg msg)
    {
        PBDayCount pbDayCount = msg.DeSerializeProtocol<PBDayCount>();
        // The whole PBDayCount is handed on for listeners to read.
        Client.DoDayCountUpdate(pbDayCount);
    }
	
	/// <summary>
	/// 通知是否重置为平时状态
	/// </summary>
	/// <param name="msg"></param>
	private void HandleDailyCountReset(CNetRecvMsg msg)
    {
        S2CDailyCount pbDayCount = msg.DeSerializeProtocol<S2CDailyCount>();
        // Only the daily_count field is passed on.
        Client.DoDailyCountReset(pbDayCount.daily_count);
    }
	
	/// <summary>
	/// 通知每日活动次数更新
	/// </summary>
	/// <param name="msg"></param>
	private void HandleDailyCount(CNetRecvMsg msg)
    {
        PBDailyCount pbCount = msg.DeSerializeProtocol<PBDailyCount>();
        // The whole PBDailyCount record is passed on unchanged.
        Client.DoDailyCountUpdate(pbCount);
    }
	
	/// <summary>
	/// 通知刻印信息
	/// </summary>
	/// <param name="msg"></param>
	private void HandleSpriteStirps(CNetRecvMsg msg)
    {
        S2CSpriteStirps spriteStirps = msg.DeSerializeProtocol<S2CSpriteStirps>();
        // The bag and the sprite id are passed on.
        Client.DoSpriteStirpsResp(spriteStirps.bag, spriteStirps.sprite_id);
    }
	
	/// <summary>
	/// 通知天使喂食的应答
	/// </summary>
	/// <param name="msg"></param>
	private void HandleSpriteFeedResp(CNetRecvMsg msg)
    {
        S2CSpriteFeed spriteFeed = msg.DeSerializeProtocol<S2CSpriteFeed>();
        // After feeding results are applied, DoBtnEnable re-enables the buttons.
        Client.DoSpriteFeed(spriteFeed.bag, spriteFeed.experience);
        Client.DoBtnEnable();
    }
	
	/// <summary>
	/// 通知天使进化
	/// </summary>
	/// <param name="msg"></param>
	private void HandleSpriteAdvance(CNetRecvMsg msg)
    {
        S2CSpriteAdvance spriteAdvance = msg.DeSerializeProtocol<S2CSpriteAdvance>();		
		// DisplaySpriteID is set before the notification, so listeners that read FairyMgr see the
		// new display sprite.
		Client.FairyMgr.DisplaySpriteID = spriteAdvance.display_sprite;
        Client.DoSpriteAdvance(spriteAdvance.bag, spriteAdvance.sprite_id, spriteAdvance.experience, spriteAdvance.advance_probability, spriteAdvance.display_sprite);
    }

    /// <summary>
    /// 通知天使进阶的应答
    /// </summary>
    private void HandleSpriteAdvancePro(CNetRecvMsg msg)
    {
        S2CSpriteAdvancePro spriteAdvancePro = msg.DeSerializeProtocol<S2CSpriteAdvancePro>();
        // The bag and the new advance probability are passed on.
        Client.DoSpriteAdvancePro(spriteAdvancePro.bag, spriteAdvancePro.advance_probability);
    }
	
	/// <summary>
	/// 通知走马灯显示
	/// </summary>
	/// <param name="msg"></param>
	private void HandleSplurge(CNetRecvMsg msg)
    {
        S2CSplurge splurge = msg.DeSerializeProtocol<S2CSplurge>();
        // The role name, type and three parameters are forwarded for the scrolling notice.
        Client.DoSplurge(splurge.role_name, splurge.type, splurge.param1, splurge.param2, splurge.param3);
    }
	/// <summary>
	/// 宝石合成
	/// </summary>
	/// <param name="msg"></param>
	private void HandleGemMerge(CNetRecvMsg msg)
	{
		// The merge reply's payload is not read; both compose selections are cleared before
		// listeners are told.
		Client.GemStoneMgr.ComposeItem1 = null;
		Client.GemStoneMgr.ComposeItem2 = null;
		Client.DoGemMerge();
    }
	/// <summary>
	/// 宝石镶嵌
	/// </summary>
	/// <param name="msg"></param>
	private void HandleGemEmbed(CNetRecvMsg msg)
	{
        S2CGemEmbed s2CGemEmbed = msg.DeSerializeProtocol<S2CGemEmbed>();
		CItem item = null;
		// FindItem leaves item null when the equipment is unknown, in which case no slot is
		// touched.
		Client.ItemCollector.FindItem(s2CGemEmbed.equip_item_id,out item);
		if (item != null)
		{
			for (int i = 0; i < item.Mutable.Slots.Length; i++)
			{
				// The slot is located by its slot field, not its array index, and only the first
				// match is changed.
				if (item.Mutable.Slots[i].slot == s2CGemEmbed.gem_slot)
				{
					item.Mutable.Slots[i].Open = true;
					// The gem id is narrowed to int when it is stored in the slot.
					item.Mutable.Slots[i].ItemID = (int)s2CGemEmbed.gem_id;
					break;
				}
			}
		}
		
		// The notification fires whether or not the item was found locally.
		Client.DoGemEmbed(s2CGemEmbed.equip_item_id, s2CGemEmbed.gem_id, s2CGemEmbed.gem_slot);
	}
	/// <summary>
	/// 宝石卸载
	/// </summary>
	/// <param name="msg"></param>
	private void HandleGemUnLoad(CNetRecvMsg msg)
	{
        S2CGemUnload s2CGemUnload = msg.DeSerializeProtocol<S2CGemUnload>();
        CItem item = null;
		Client.ItemCollector.FindItem(s2CGemUnload.equip_item_id,out item);
		if (item != null)
		{
			for (int i = 0; i < item.Mutable.Slots.Length; i++)
			{
				if (item.Mutable.Slots[i].slot == s2CGemUnload.gem_slot)
				{
					// Unloading leaves the slot open and sets ItemID to 0, which marks it as
					// empty.
					item.Mutable.Slots[i].Open = true;
					item.Mutable.Slots[i].ItemID = 0;
					break;
				}
			}
		}
		Client.DoGemUnLoad(s2CGemUnload.equip_item_id, s2CGemUnload.gem_slot);
    }
	/// <summary>
	/// 开孔
	/// </summary>
	/// <param name="msg"></param>
	private void HandleGemMakeSlot(CNetRecvMsg msg)
	{
        S2CGemMakeSlot s2CGemMakeSlot = msg.DeSerializeProtocol<S2CGemMakeSlot>();
        CItem item = null;
		Client.ItemCollector.FindItem(s2CGemMakeSlot.item_id,out item);
		if (item != null)
		{
			for (int i = 0; i < item.Mutable.Slots.Length; i++)
			{
				if (item.Mutable.Slots[i].slot == s2CGemMakeSlot.gem_slot)
				{
					// Opening a slot sets only its Open flag, and the ItemID already in the slot
					// is left untouched.
					item.Mutable.Slots[i].Open = true;
					break;
				}
			}
		}
		Client.DoGemMakeSlot(s2CGemMakeSlot.item_id, s2CGemMakeSlot.gem_slot);
	}

    //gameserver通过gatesever发送来的广播协议ＩＤ不是原来的内容ＩＤ，而是带了CN_GATE_BROADCAST为前缀的ＩＤ
    //因此需要还原成原来的ID，然后分发该消息
    //这个消息一般与无法确定发给谁的消息联合使用，由gatesever发送给相应的玩家
    //这个消息由room_svr发送给gatesever来达到广播的目的
    private void HandleRoomBroadcast(CNetRecvMsg msg)
    {
        byte[] tmp = new byte[4];
        // The stream is rewound because its read position may already have moved; the first 4
        // bytes hold the inner message id.
        msg.m_DataMsg.Position = 0;
        msg.m_DataMsg.Read(tmp, 0, 4);
        CNetRecvMsg recmsg = new CNetRecvMsg();
        // BitConverter decodes the id in the machine's native byte order.
        recmsg.m_nMsgID = BitConverter.ToInt32(tmp, 0);
        recmsg.m_DataMsg = new MemoryStream();
        // The remaining bytes become the inner payload. For example, a 20-byte body gives an id
        // from bytes 0 to 3 and a 16-byte payload.
        tmp = new byte[msg.m_DataMsg.Length - 4];
        msg.m_DataMsg.Read(tmp, 0, tmp.Length);
        recmsg.m_DataMsg.Write(tmp, 0, tmp.Length);
        // Ids outside m_HandleMap are dropped with no log line, while in-range ids without a
        // handler are logged.
        if (recmsg.m_nMsgID >= 0 && recmsg.m_nMsgID < m_HandleMap.Length)
        {
            OnHandleOneMessage handler = m_HandleMap[recmsg.m_nMsgID];
            if (handler != null)
            {
                //使用转换后的消息类型+消息去分发处理
                handler(recmsg);
            }
            else
            {
                // The log line prints the outer message id rather than the decoded inner id.
                MonoBehaviour.print("This Message could not be processed :" + msg.m_nMsgID);
            }
        }
    }

	/// <summary>
	/// 发送是否创建过气泡
	/// </summary>
	/// <param name="msg"></param>
	private void HandleMonterActive(CNetRecvMsg msg)
	{
        // The payload is ignored, and the client answers straight away by sending its
        // monster-active message.
        CClientSendMessage.SendMonterActive();
	}

	private void HandleOpenPro(CNetRecvMsg msg)
	{
        PBStar pbstar = msg.DeSerializeProtocol<PBStar>();
        // The star property list is updated before the refresh notification.
        Client.StarMgr.UpdateStarProList(pbstar);
        Client.DoUpdateStarPro();
	}
    
    /// <summary>
    /// 符石数量变化
    /// </summary>
    /// <param name="msg"></param>
	private void HandleRuneStoneChange(CNetRecvMsg msg)
    {
        PBInt pbrunstone = msg.DeSerializeProtocol<PBInt>();
        // The new rune stone count replaces the stored value and is not added to it.
        Client.ClientRole.rune_stone = pbrunstone.int_value;
        Client.DoRuneStoneChange();
    }

    /// <summary>
    /// 符石开孔数量变化
    /// </summary>
    /// <param name="msg"></param>
	private void HandleRuneOpenSize(CNetRecvMsg msg)
	{
		PBInt pbopensize = msg.DeSerializeProtocol<PBInt>();
		// The open-slot count is stored on the role before listeners are told.
		Client.ClientRole.rune_open_size = pbopensize.int_value;
		Client.DoRuneOpenSizeChange();
	}

    /// <summary>
    /// 符石装载
    /// </summary>
    /// <param name="msg"></param>
	private void HandleRuneEmmed(CNetRecvMsg msg)
	{
        S2CRuneSlot loadslot = msg.DeSerializeProtocol<S2CRuneSlot>();
        Client.RuneMgr.UpdateSlot(loadslot);
        // Loading a rune refreshes with argument 1, while unload, slot update and heritage refresh
        // with 0.
        Client.DoRuneUpdate(1);
	}
    
    /// <summary>
    /// 符石卸下
    /// </summary>
    /// <param name="msg"></param>
	private void HandleRuneUnLoad(CNetRecvMsg msg)
	{
        S2CRuneUnload runeslot = msg.DeSerializeProtocol<S2CRuneUnload>();
        // Unloading goes through UpLoadSlot, using the equipment id and rune slot.
        Client.RuneMgr.UpLoadSlot(runeslot.equip_item_id, runeslot.rune_slot);
        Client.DoRuneUpdate(0);
    }
    
    /// <summary>
    /// 符石开孔/升级
    /// </summary>
    /// <param name="msg"></param>
	private void HandleRuneSlotUpdate(CNetRecvMsg msg)
	{
        S2CRuneSlot loadslot = msg.DeSerializeProtocol<S2CRuneSlot>();
        // Shares UpdateSlot with loading but refreshes with argument 0.
        Client.RuneMgr.UpdateSlot(loadslot);
        Client.DoRuneUpdate(0);
    }

    /// <summary>
    /// 符石传承
    /// </summary>
    /// <param name="msg"></param>
	private void HandleRuneHeritage(CNetRecvMsg msg)
	{
        S2CRuneInherit runelinherit = msg.DeSerializeProtocol<S2CRuneInherit>();
        // The heritage reply is split into two slot records, one for the equipment and one for the
        // source item, so that UpdateSlot can apply each one separately.
        S2CRuneSlot eqiproneslot = new S2CRuneSlot();
        eqiproneslot.equip_item_id = runelinherit.equip_item_id;
        eqiproneslot.rune_slot = runelinherit.equip_rune_data;
        Client.RuneMgr.UpdateSlot(eqiproneslot);
        S2CRuneSlot itemruneslot = new S2CRuneSlot();
        itemruneslot.equip_item_id = runelinherit.item_id;
        itemruneslot.rune_slot = runelinherit.rune_data;
        Client.RuneMgr.UpdateSlot(itemruneslot);
        // One refresh after both updates keeps listeners from seeing only half of the transfer.
        Client.DoRuneUpdate(0);
	}

	private void HandleBuyItemSuccess(CNetRecvMsg msg)
	{
        // Only the success tip is triggered; the message has no payload to read.
        Client.DoTipsBtnBuySuccess();
    }
    /// <summary>
    /// 技能穿戴
    /// </summary>
    /// <param name="msg"></param>
    private void HandleSkillEquip(CNetRecvMsg msg)
	{
        Skill roleskill = msg.DeSerializeProtocol<Skill>();
        // The stored skill entry is overwritten with the incoming level and position.
        Client.RoleSkills.SetSkillInfo(roleskill.skill_id, roleskill.level, roleskill.pos);
        Client.DoSkillDataUpdate(roleskill.skill_id);
    }
    /// <summary>
    /// 技能卸下
    /// </summary>
    /// <param name="msg"></param>
    private void HandleSkillUnload(CNetRecvMsg msg)
	{
        Skill roleskill = msg.DeSerializeProtocol<Skill>();
        // Unloading also writes the incoming level and position, then raises the unload event
        // instead of the data update.
        Client.RoleSkills.SetSkillInfo(roleskill.skill_id, roleskill.level, roleskill.pos);
        Client.DoSkillUnload(roleskill.skill_id);
    }
    /// <summary>
    /// 天使技能
    /// </summary>
    /// <param name="msg"></param>
    private void HandleGenSpriteSkill(CNetRecvMsg msg)
	{
        Skill roleskill = msg.DeSerializeProtocol<Skill>();
        // Sprite skills are stored through the fairy active-skill setter but raise the same update
        // event as role skills.
        Client.RoleSkills.SetFairyActiveSkillInfo(roleskill.skill_id, roleskill.level, roleskill.pos);
        Client.DoSkillDataUpdate(roleskill.skill_id);
    }

    /// <summary>
    /// VIP等级礼包领取
    /// </summary>
    /// <param name="msg"></param>
    private void HandleAwardVipGain(CNetRecvMsg msg)
    {
        PBInt vipGain = msg.DeSerializeProtocol<PBInt>();
        // The claimed VIP gift value is forwarded.
        Client.DoAwardVipGain(vipGain.int_value);
    }
	
	/// <summary>
	/// 停服公告
	/// </summary>
	/// <param name="msg"></param>
	private void HandleServerWillShutdown(CNetRecvMsg msg)
	{
        PBInt message = msg.DeSerializeProtocol<PBInt>();
		// The integer is formatted into text entry 9029 and shown through the bulletin
		// notification channel.
		var Shutdown = string.Format(CDataMgr.GetText(9029), message.int_value);
		Client.DoGMNotification(Shutdown, NetOpcodes_S2CEnum.S2C_BULLETIN);
    }
	
	/// <summary>
	/// 通知客户端单个好友通知
	/// </summary>
	/// <param name="msg"></param>
	private void HandleAddFriend(CNetRecvMsg msg)
    {
        PBFriend friend = msg.DeSerializeProtocol<PBFriend>();
        // A single friend is added, and the list is then refreshed for display.
        Client.FriendList.Addfriend(friend);
        Client.DoRefreshFriendData();
    }
	/// <summary>
	/// 通知客户端所有好友信息
	/// </summary>
	/// <param name="msg"></param>
	private void HandleFriendList(CNetRecvMsg msg)
    {
        S2CFriendList friendlist = msg.DeSerializeProtocol<S2CFriendList>();
        // The whole friend list is rebuilt from the message.
        Client.FriendList.InitFriendList(friendlist);
        Client.DoRefreshFriendData();
    }
	/// <summary>
	/// 通知客户端删除好友通知
	/// </summary>
	/// <param name="msg"></param>
	private void HandleRemoveFriend(CNetRecvMsg msg)
    {
        PBLong ulong_value = msg.DeSerializeProtocol<PBLong>();
        // The whole PBLong wrapper is passed to RemoveFriend, not its unwrapped value.
        Client.FriendList.RemoveFriend(ulong_value);
        Client.DoRefreshFriendData();
    }

    /// <summary>
    /// 累计充值总数
    /// </summary>
    /// <param name="msg"></param>
    private void HandleTotalCharge(CNetRecvMsg msg)
    {
        PBInt totalCharge = msg.DeSerializeProtocol<PBInt>();
        // The total charge replaces the VIP manager's CurCost before listeners are told.
        Client.VipMgr.CurCost = totalCharge.int_value;
        Client.DoTotalCharge();
    }

	/// <summary>
	/// 好友广播
	/// </summary>
	/// <param name="msg"></param>
	private void HandleFriendBroadCast(CNetRecvMsg msg)
	{
        PBFriendBroadcast friendBroadcast = msg.DeSerializeProtocol<PBFriendBroadcast>();
        // The friend list interprets the broadcast itself, and the display is refreshed
        // afterwards.
        Client.FriendList.HandleFriendBroadCast(friendBroadcast);
        Client.DoRefreshFriendData();
    }
    /// <summary>
    /// 和好友组队的详细信息
    /// </summary>
    /// <param name="msg"></param>
    private void HandleFriendDetials(CNetRecvMsg msg)
    {
        S2CFriendDetail friendDetial = msg.DeSerializeProtocol<S2CFriendDetail>();
        // The detail message is passed on whole.
        Client.DoSetFriendDetial(friendDetial);
    }
    /// <summary>
    /// 公会商店商品
    /// </summary>
    /// <param name="msg"></param>
    private void HandleGangShopDataGet(CNetRecvMsg msg)
    {
        // The shop list is cleared both before and after decoding; in either case its contents end
        // up exactly matching the message items.
        Client.GangShopList.Clear();
        S2CGangShopItemList shoplist = msg.DeSerializeProtocol<S2CGangShopItemList>();
        Client.GangShopList.Clear();
        foreach (PBGangShopItem item in shoplist.item)
        {
            Client.GangShopList.Add(item);
        }
        // Listeners are told only after the list has been filled.
        Client.DoGangShopDataGet();
    }
    /// <summary>
    /// 公会商店砖石
    /// </summary>
    /// <param name="msg"></param>
    private void HandleGangShopCharge(CNetRecvMsg msg)
    { 
        PBInt diamound = msg.DeSerializeProtocol<PBInt>();
        // The diamond amount is forwarded.
        Client.DoGangShopCharge(diamound.int_value);
    }
    /// <summary>
    /// 公会商物品
    /// </summary>
    /// <param name="msg"></param>
    private void HandleGangShopFlush(CNetRecvMsg msg)
    {
        
    }

	/// <summary>
	/// 战灵排行侦听
	/// </summary>
	/// <param name="msg"></param>
    private void HandleGetRank(CNetRecvMsg msg )
	{
        PBInt intvalue = msg.DeSerializeProtocol<PBInt>();
        // The rank value is passed on as an int.
        Client.DoPvPRank(intvalue.int_value);
	}
}
