/*
 * Turns server messages into client state changes for activities, cross-server PvP, convoy, wings,
 * goddess, roulette, enchanting and guild war. Most handlers decode the payload with
 * DeSerializeProtocol into one protocol type. They copy fields into shared state on Client, its
 * managers or Client.Instance, then call a Do* method, so listeners read values already written.
 * Some handlers also set Client.CurrentScene ID and Type and then call AsyncLoadLevel.
 * HandleCreateBullet is the one exception to protobuf decoding: it reads the raw byte buffer into
 * a struct.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

public partial class CClientHandleMessage : ILogicHandleMessage
{
    #region 活动红点

    /// <summary>
    ///  用于刷新开服礼包在外观页面的状态
    /// </summary>
    public void HandleGetEarlyActivityInfo(CNetRecvMsg msg)
    {
        // The whole early-activity list is handed to the client in one call; this handler keeps no
        // copy of it.
        S2CEarlyActivityDataList eadl = msg.DeSerializeProtocol<S2CEarlyActivityDataList>();
        Client.DoGetEarlyActivityList(eadl.data);
    }

    /// <summary>
    /// 开服礼包限时奖励者刷新
    /// </summary>
    public void HandleEarlyActivityDraw(CNetRecvMsg msg)
    {
        PBInt info = msg.DeSerializeProtocol<PBInt>();
        // The int is forwarded without any interpretation here.
        Client.DoEarlyActivityDraw(info.int_value);
    }

    /// <summary>
    /// 开服礼包限时奖励者上线刷新
    /// </summary>
    /// <param name="msg"></param>
    public void HandleEarlyActivityBtnDisplay(CNetRecvMsg msg)
    {
        PBInt info = msg.DeSerializeProtocol<PBInt>();
        // Any positive value shows the server-award market button, and zero or a negative value
        // hides it. For example, 1 shows it and 0 hides it.
        if (info.int_value > 0)
        {
            Client.DoOpenMarketBtn(E_COST_ACTIVE.E_ACTIVE_SERVER_AWARD);
        }
        else
        {
            Client.DoHideMarketBtn(E_COST_ACTIVE.E_ACTIVE_SERVER_AWARD);
        }
    }

    #endregion

    #region 竞技场跨服竞技

    /// <summary>
    /// 进入练兵（积分赛）
    /// </summary>
    public void HandleEnterPvStrideNoBattle(CNetRecvMsg msg)
    {
        // Each stage has its own UI data type: lock data here, score data for the integral stage,
        // and ranking data for the rank stage.
        WorldS2CLockUIData uidata = msg.DeSerializeProtocol<WorldS2CLockUIData>();
        Client.DoEnterPvStrideNoBattle(uidata);
    }

    /// <summary>
    /// 进入比武（淘汰赛）
    /// </summary>
    public void HandleEnterPvStrideIntegral(CNetRecvMsg msg)
    {
        WorldS2CScoreUIData uidata = msg.DeSerializeProtocol<WorldS2CScoreUIData>();
        Client.DoEnterPvStrideIntegral(uidata);
    }

    /// <summary>
    /// 进入竞武（积分排名赛）
    /// </summary>
    public void HandleEnterPvStrideRankBattle(CNetRecvMsg msg)
    {
        // HandlePvsRankOrderChange decodes this same ranking type but routes it to
        // DoPvsRankOrderChange instead.
        WorldS2CRankingUIData uidata = msg.DeSerializeProtocol<WorldS2CRankingUIData>();
        Client.DoEnterPvStrideRankBattle(uidata);
    }

    /// <summary>
    /// 关闭跨服竞技界面
    /// </summary>
    public void HandleQuitPvStride(CNetRecvMsg msg)
    {
        // No payload is read; the arrival of the message is itself the signal.
        Client.DoQuitPvStride();
    }

    /// <summary>
    /// 跨服竞技当前界面数据状态改变
    /// </summary>
    public void HandlePvStrideStateChange(CNetRecvMsg msg)
    {
        WorldS2CChangeUIData uidata = msg.DeSerializeProtocol<WorldS2CChangeUIData>();
        Client.DoPvStrideStateChange(uidata);
    }

    /// <summary>
    /// 进入跨服竞技积分赛等待房间
    /// </summary>
    public void HandleEnterPvsIntergralRoom(CNetRecvMsg msg)
    {
        PBInt info = msg.DeSerializeProtocol<PBInt>();
        Client.DoEnterPvsIntergralRoom(info.int_value);
    }

    /// <summary>
    /// 进入跨服竞技积分排名赛等待房间(决赛用的界面)
    /// </summary>
    public void HandleEnterPvsRankRoom(CNetRecvMsg msg)
    {
        // HandlePlayerEnterPvsRoom uses the same WorldS2CRankingReady type for a player joining
        // the room.
        WorldS2CRankingReady info = msg.DeSerializeProtocol<WorldS2CRankingReady>();
        Client.DoEnterPvsRankRoom(info);
    }

    /// <summary>
    /// 退出跨服竞技积分赛等待房间
    /// </summary>
    public void HandleQuitPvsIntegralRoom(CNetRecvMsg msg)
    {
        // No payload is read; the message only triggers leaving the integral waiting room.
        Client.DoQuitPvsIntergralRoom();
    }

    /// <summary>
    /// 退出跨服竞技积分排名赛等待房间（决赛用的界面）
    /// </summary>
    public void HandleQuitPvsRankRoom(CNetRecvMsg msg)
    {
        Client.DoQuitPvsRankRoom();
    }

    /// <summary>
    /// 排名投票排名变更信息（决赛）
    /// </summary>
    public void HandlePvsRankOrderChange(CNetRecvMsg msg)
    {
        WorldS2CRankingUIData info = msg.DeSerializeProtocol<WorldS2CRankingUIData>();
        Client.DoPvsRankOrderChange(info);
    }

    /// <summary>
    /// 刷新积分赛页面
    /// </summary>
    public void HandleRefreshPvsNoBattleUI(CNetRecvMsg msg)
    {
        PBInt info = msg.DeSerializeProtocol<PBInt>();
        Client.DoRefreshNoBattleUI(info.int_value);
    }

    #endregion

    /// <summary>
    /// 灵魂继承返回处理(服务器返回原型装备id，和战灵id)
    /// </summary>
    public void HandleGhostHeritage(CNetRecvMsg msg)
    {
        // The source and destination items are looked up and updated independently. Either one can
        // be missing locally without affecting the other.
        S2CSoulInherit info = msg.DeSerializeProtocol<S2CSoulInherit>();
        CItem _SrcItem  = null;
        // FindItem reports through the out parameter. The item stays null when it is not held
        // locally, and then that item's ghost update and refresh are skipped.
        Client.ItemCollector.FindItem(info.src_item_id, out _SrcItem);
        if (_SrcItem != null)
        {
            // The soul id is written before DoItemDataChange, so the refresh sees the new ghost
            // data.
            _SrcItem.UpdateGhostData(info.src_soul_id);
            //刷新界面数据
            Client.DoItemDataChange(_SrcItem);
        }
        CItem _DestItem = null;
        Client.ItemCollector.FindItem(info.dest_item_id, out _DestItem);
        if (_DestItem != null)
        {
            _DestItem.UpdateGhostData(info.dest_soul_id);
            //刷新界面数据
            Client.DoItemDataChange(_DestItem);
        }
        // The success notification fires even when neither item was found, and it carries all four
        // ids straight from the message.
        Client.DoGhostHeritageSuccess(info.src_item_id, info.dest_item_id, info.src_soul_id, info.dest_soul_id);

    }

    /// <summary>
    /// 符文共鸣级数返回处理
    /// </summary>
    /// <param name="msg"></param>
    public void HandleRuneResponanceLevel(CNetRecvMsg msg)
    {
        S2CRuneResonanceLevel info = msg.DeSerializeProtocol<S2CRuneResonanceLevel>();
        // The whole message object becomes the resonance state. DoResonanceLevel takes no
        // arguments, so listeners must read RuneMgr.ResonanceLevel.
        Client.RuneMgr.ResonanceLevel = info;
        Client.DoResonanceLevel();
    }

    /// <summary>
    /// 积分赛跨服排行榜信息处理
    /// </summary>
    public void HandleWorldCousumeRankList(CNetRecvMsg msg)
    {
        S2CConsumeRank info = msg.DeSerializeProtocol<S2CConsumeRank>();
        // All five ranking fields are copied into PvPStrideRankMgr before DoPvSRankList is raised.
        Client.PvPStrideRankMgr.rankTop = info.ranklistHead;
        Client.PvPStrideRankMgr.rankEnd = info.ranklistEnd;
        Client.PvPStrideRankMgr.MyPoint = info.mypoint;
        Client.PvPStrideRankMgr.MyRank  = info.myidx;
        Client.PvPStrideRankMgr.RankStatus = info.status;
        Client.DoPvSRankList();
    }

    /// <summary>
    /// 积分赛 跨服排行榜 配置
    /// </summary>
    public void HandleWorldCousumeRankConfig(CNetRecvMsg msg)
    {
        PBWorldRankAwardConf info = msg.DeSerializeProtocol<PBWorldRankAwardConf>();
        // The rule text, two button labels, three award tiers and the point parameter are all
        // stored before DoPvSRankConfig notifies.
        Client.PvPStrideRankMgr.ConsumeRule = info.info;
        //规则和掉落
        Client.PvPStrideRankMgr.BtnText1 = info.key1;
        Client.PvPStrideRankMgr.BtnText2 = info.key2;
        Client.PvPStrideRankMgr.rankAward1 = info.step1award;
        Client.PvPStrideRankMgr.rankAward2 = info.step2award;
        Client.PvPStrideRankMgr.rankAward3 = info.step3award;
        Client.PvPStrideRankMgr.rankPoint = info.pointparam;
        Client.DoPvSRankConfig();
    }

    /// <summary>
    /// 积分兑换
    /// </summary>
    /// <param name="msg"></param>
    public void HandleCousumeRankAward(CNetRecvMsg msg)
    {
        WorldS2CConsumeStep info = msg.DeSerializeProtocol<WorldS2CConsumeStep>();
        // Step 3 opens the final award node and every other step opens the regular award node. The
        // node is shown before the step data is pushed through DoConsumeStepInfo.
        if (info.step == 3)
            Client.DoUINodeShow("PvPstrideRankFinalAward", true);
        else
            Client.DoUINodeShow("PvPstrideRankAward", true);

        Client.DoConsumeStepInfo(info.step, info.rankidx, info.hastime, info.status, info.lastRankPoint);
    }

    /// <summary>
    /// 请求领取时间根据 积分计算后的倍数
    /// </summary>
    public void HandleCousumeRankPoint(CNetRecvMsg msg)
    {
        S2CPointAwardStatus info = msg.DeSerializeProtocol<S2CPointAwardStatus>();
        // Status, ratio and diamond amount pass through unchanged.
        Client.DoChangePointState(info.status, info.ratio, info.diamond);
    }

    /// <summary>
    /// 领取奖励成功返回
    /// </summary>
    /// <param name="msg"></param>
    public void HandleGetAwardSuccess(CNetRecvMsg msg)
    {
        S2CPointAwardResult info = msg.DeSerializeProtocol<S2CPointAwardResult>();
        // The step and amount from the server go straight to the success handler.
        Client.DoGetAwardSuccess(info.step, info.amt);
    }

    /// <summary>
    /// 远古神殿搬砖数据
    /// </summary>
    public void HandleAuthurDataLoad(CNetRecvMsg msg)
    {
        S2CAuthurMapRecoveryNotify info = msg.DeSerializeProtocol<S2CAuthurMapRecoveryNotify>();
        // An isBigBoat value of 1 replaces seniorBoat, and any other value replaces juniorBoat.
        // The other boat is untouched, and no notification is raised here.
        if (info.isBigBoat == 1)
        {
            // 大船数据
            Client.StoreHouseMgr.seniorBoat = new BoatStat(info.life, info.buff, info.position);
        }
        else
        {
            // 小船数据
            Client.StoreHouseMgr.juniorBoat = new BoatStat(info.life, info.buff, info.position);
        }
    }

    /// <summary>
    /// 跨服竞技进入战场
    /// </summary>
    public void HandleWorldWarEnterPvP(CNetRecvMsg msg)
    {
        WORLDS2CEnterPvpRoom info = msg.DeSerializeProtocol<WORLDS2CEnterPvpRoom>();
        // Non-union fights are delegated whole to PvStrideMgr. Union fights rebuild the room
        // lists, report the battling state, start the local move, pick a scene and load the PvP
        // level.
        if (!info.isUnionFight)
        {
            Client.PvStrideMgr.EnterPvsBattle(info);
        }
        else
        {
            // Both lists are emptied first, so afterwards they hold only this room's players.
            // PlayerList takes the PlayerAttr and RoomPlayerList takes the full entry.
            Client.PlayerList.Clear();
            Client.KingMgr.RoomPlayerList.Clear();
            foreach (var item in info.players.players)
            {
                // Only the local role's entry gets the current fairy's ID appended to its sprites,
                // and only when a fairy exists. This happens before the entry is added to
                // PlayerList.
                if (item.player.role_id == Client.ClientRole.role_id && Client.FairyMgr.GetFairy() != null)
                {
                    item.player.sprites.Add(Client.FairyMgr.GetFairy().ID);
                }
                Client.PlayerList.Add(item.player);
                Client.KingMgr.RoomPlayerList.Add(item);
                // Players without a PlayerInfos entry are added to the lists but get no state
                // change.
                if (Client.KingMgr.PlayerInfos.ContainsKey(item.player.role_id))
                {
                    Client.KingMgr.PlayerInfos[item.player.role_id]
                          .SetState(ENUM_PLAYER_STATE.ENUM_PLAYER_STATE_BATTLING);
                }
            }

            //发送自己的一个状态
            CClientSendMessage.SendKingBattleState(ENUM_PLAYER_STATE.ENUM_PLAYER_STATE_BATTLING);

            //滑过去
            var gvg = GVGBattleControl.GetGvGBattleControl();
            // When the GvG control or its local player is absent, the move is skipped and the
            // scene change still follows.
            if (gvg != null && gvg.LocalPlayer != null)
            {
                // The target point is the local player object's own current x and y, taken from
                // its transform.
                var _p = new Point();
                _p.x = gvg.LocalPlayer.GObject.transform.position.x;
                _p.y = gvg.LocalPlayer.GObject.transform.position.y;
                gvg.LocalPlayer.CMove.BeginKingBattleMove(_p);
            }
            //更换游戏场景
            if (Client.KingMgr.BattleType == 1)
            {
                // A BattleType of 1 reads the scene id from GvGPower row 1. Any other value reads
                // it from GvgRes keyed by KingMgr.GangID.
                Client.CurrentScene.ID = CDataMgr.GvGPower.GetData<int>(1, WDB_GvGPower.SceneID);
            }
            else
            {
                Client.CurrentScene.ID = CDataMgr.GvgRes.GetData<int>(Client.KingMgr.GangID, WDB_GvGResource.SceneID);
            }
            // ID and Type are set before AsyncLoadLevel is called for the PvP scene.
            Client.CurrentScene.Type = 2;
            Client.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVP);
        }
    }

    /// <summary>
    /// 跨服竞技荣誉值改变
    /// </summary>
    public void HandleMedalChange(CNetRecvMsg msg)
    {
        PBLong info = msg.DeSerializeProtocol<PBLong>();
        // The long is cast to int. In C#'s default unchecked context, values outside the int range
        // keep only their low 32 bits.
        Client.ClientRole.medal = (int)info.long_value;
        // The PvP-stride shop is refreshed after the new medal value is stored.
        Client.DoShopMoneyChanged(ShopTypes.ST_PVPStride);
    }

    /// <summary>
    /// 有玩家进入房间
    /// </summary>
    public void HandlePlayerEnterPvsRoom(CNetRecvMsg msg)
    {
        WorldS2CRankingReady info = msg.DeSerializeProtocol<WorldS2CRankingReady>();
        Client.DoPlayerEnterPvsRoom(info);
    }

    /// <summary>
    /// 玩家离开房间
    /// </summary>
    public void HandlePlayerLeaveRoom(CNetRecvMsg msg)
    {
        // No payload is read; the leave notice carries no player data here.
        Client.DoPlayerLeavePvsRoom();
    }

    /// <summary>
    /// 积分排行前三玩家数据
    /// </summary>
    public void HandlePvsScoreRankData(CNetRecvMsg msg)
    {
        WorldS2CRank info = msg.DeSerializeProtocol<WorldS2CRank>();
        Client.DoRefreshPvsScoreRankData(info);
    }

    /// <summary>
    /// 支援奖励是否领取
    /// </summary>
    public void HandleCheckGangSupportAward(CNetRecvMsg msg)
    {
        S2CGangBattleSupportResult info = msg.DeSerializeProtocol<S2CGangBattleSupportResult>();
        Client.DoCheckGangSupportAward(info);
    }

    /// <summary>
    /// 积分前三奖励是否领取
    /// </summary>
    public void HandleScoreRankAward(CNetRecvMsg msg)
    {
        S2CDailyAwardData info = msg.DeSerializeProtocol<S2CDailyAwardData>();
        // The fixed first argument 4 is passed with the award list from the message.
        Client.DoDailyAwardDraw(4, info.awards);
    }

    /// <summary>
    /// 发送进入游戏大厅
    /// </summary>
    public void HandleCreshEnterGameHall(CNetRecvMsg msg)
    {
        // No payload; the game hall level is loaded with the hall client state.
        Client.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
    }

    //镖车系统
    /// <summary>
    /// 进入镖车活动返回处理(用此条消息刷新自己的镖车信息和其他人的镖车信息)
    /// </summary>
    public void HandleConvoyEnter(CNetRecvMsg msg)
    {
        S2CConvoyPlayers info = msg.DeSerializeProtocol<S2CConvoyPlayers>();
        // One message carries both the local convoy and everyone else's, and the local one is
        // refreshed first.
        Client.DoRefreshMySelfConvoy(info.player);
        Client.DoRefreshConvoyPlayer(info.convoy_players);
    }

    /// <summary>
    /// 镖车活动中其他人上上下下的处理 
    /// </summary>
    public void HandleConvoyRefresh(CNetRecvMsg msg)
    {
        S2CConvoyPlayers info = msg.DeSerializeProtocol<S2CConvoyPlayers>();
        // DoControlMovePeople(false) is called before the other players' list is refreshed.
        Client.DoControlMovePeople(false);
        Client.DoRefreshConvoyPlayer(info.convoy_players);
    }

    /// <summary>
    /// 镖车开始走了，要把后面的人替换到前面去(用于刷新当前镖车队列与和显示状态的顺序)
    /// </summary>
    public void HandleConvoyBegin(CNetRecvMsg msg)
    {
        PBConvoyPlayer convoyplayer = msg.DeSerializeProtocol<PBConvoyPlayer>();
        // The decoded convoy player is handed over as the one to move to the front of the queue.
        Client.DoReplaceFirstPeople(convoyplayer);
    }

    /// <summary>
    /// 走镖倒计时结束且没开始抢劫处理，使用钻石直接完成
    /// </summary>
    public void HandleConvoyDirectComplete(CNetRecvMsg msg)
    {
        PBConvoyPlayer convoyplayer = msg.DeSerializeProtocol<PBConvoyPlayer>();
        Client.DoConvoyDirectComplete();
    }

    /// <summary>
    /// 走镖领取奖励返回处理(铜钱和经验的处理等领取镖车奖励界面需求)
    /// </summary>
    public void HandleConvoyDrawAward(CNetRecvMsg msg)
    {
        S2CConvoyDrawAward info = msg.DeSerializeProtocol<S2CConvoyDrawAward>();
        // The client text E_CT_3210 is filled with six values in order: money, exp, robbed money,
        // robbed exp, final money and final exp. Placeholders {0} to {5} map to those positions.
        string text = string.Format(CDataMgr.GetText(EClientText.E_CT_3210), info.money, info.exp,
            info.wrest_money, info.wrest_exp, info.final_money, info.final_exp);

        Client.DoObtainConvoyAwardSuccess(text);
    }

    /// <summary>
    /// 开始劫镖返回处理(原版数据的 player_attr 和被改版的镖车数据的handle处理)
    /// </summary>
    public void HandleConvoyWrest(CNetRecvMsg msg)
    {
        S2CConvoyWrest info = msg.DeSerializeProtocol<S2CConvoyWrest>();
        // PlayerList is replaced with a new list holding only the opponent's attributes. It is not
        // cleared in place, so other holders of the old list keep their reference.
        Client.PlayerList = new List<PlayerAttr>();
        Client.PlayerList.Add(info.player_attr);
        // The scene id comes from GetPVPAsyncScene, and Type 3 is set before the level load starts
        // with the PVPAsync state.
        Client.CurrentScene.ID = Client.Instance.GetPVPAsyncScene();
        Client.CurrentScene.Type = 3;
        Client.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVPAsync);

        // Any leftover async award data is dropped before this fight.
        if (Client.Pvp.AsyncAwards != null)
            Client.Pvp.AsyncAwards = null;
        // The convoy object and the EnterBattle flag are stored on CSMgr before DoConvoyWrest
        // notifies.
        Client.CSMgr.ConvoyObject = info.convoy_obj;
        Client.CSMgr.EnterBattle = true;
        Client.DoConvoyWrest();
    }

    /// <summary>
    /// 劫镖战斗结束后
    /// </summary>
    public void HandleConvoyWrestEnd(CNetRecvMsg msg)
    {
        S2CConvoyWrestEnd info = msg.DeSerializeProtocol<S2CConvoyWrestEnd>();
        // The whole end result goes to the PvP manager, which handles it.
        Client.Pvp.DoConovyWrestEnded(info);
    }

    /// <summary>
    /// 镖车系统劫镖日志
    /// </summary>
    public void HandleConvoyLog(CNetRecvMsg msg)
    {
        S2CConvoyLog info = msg.DeSerializeProtocol<S2CConvoyLog>();
        Client.DoConvoyLogs(info.log_list);
    }

    /// <summary>
    /// 走镖战斗结束反馈
    /// </summary>
    /// <param name="msg"></param>
    public void HandleWorldWarPviEnd(CNetRecvMsg msg)
    {
        S2CWorldWarPviEnd info = msg.DeSerializeProtocol<S2CWorldWarPviEnd>();
        Client.Pvp.DoWorldWarPviEnd(info);
    }

    /// <summary>
    /// 月卡领取成功
    /// </summary>
    /// <param name="msg"></param>
    public void HandleMonthCardDailyAward(CNetRecvMsg msg)
    {
        Client.DoMonthCardAward();
    }

    /// <summary>
    /// 弹出界面相关信息
    /// </summary>
    public void HandlePopGmUI(CNetRecvMsg msg)
    {
        S2CSendMail info = msg.DeSerializeProtocol<S2CSendMail>();
        // When type equals 36, the mail body goes to DoPopGmMailBtn and the method returns early.
        // DoPopGmBtn runs only for other types.
        if (info.type == 36)
        {
            //弹出新手礼包
            Client.DoPopGmMailBtn(info.body);
            return;
        }
        Client.DoPopGmBtn();
    }

    /// <summary>
    /// 头顶称号改变
    /// </summary>
    public void HandleTitleChange(CNetRecvMsg msg)
    {
        PBLong info = msg.DeSerializeProtocol<PBLong>();
        // The local title is stored first, then announced under the local role id.
        Client.PlayerTitle = info.long_value;
        Client.DoPlayerTitleChange(Client.ClientRole.role_id, info.long_value);
    }

    //其他玩家称号变换
    public void HandleCityTitleChange(CNetRecvMsg msg)
    {
        PlayerAttr info = msg.DeSerializeProtocol<PlayerAttr>();
        // GetPlayer returns null for a role not known locally. The cached title is then left
        // alone, but the change is still announced with the message's role id.
        PlayerAttr player = Client.GetPlayer(info.role_id);
        if (player != null)
        {
            player.title = info.title;
        }
        Client.DoPlayerTitleChange(info.role_id, info.title);
    }

    /// <summary>
    /// 使用月卡返回成功
    /// </summary>
    public void HandleUseMoonCard(CNetRecvMsg msg)
    {
        // The moon card flag is set before DoUsedMoonCard, so listeners see it already true.
        Client.Instance.bMoonCardState = true;
        Client.DoUsedMoonCard();
    }

    #region 战灵寻宝返回信息

    /// <summary>
    /// 选战灵精魄融合返回
    /// </summary>
    public void HandleGodPowerCraft(CNetRecvMsg msg)
    {
        PBInt _Info = msg.DeSerializeProtocol<PBInt>();
        Client.DoSelectAngelForMerge(_Info.int_value);
    }

    #endregion

    #region 翅膀、战灵寻宝的返回信息
    /// <summary>
    /// 进入战灵行巫
    /// </summary>
    public void HandleEnterWingScene(CNetRecvMsg msg)
    {
        S2CWingData info = msg.DeSerializeProtocol<S2CWingData>();
        Client.WingMgr.EnterWingScene(info);
    }

    /// <summary>
    /// 进入战灵寻宝、战灵行巫关卡
    /// </summary>
    public void HandleWingBattleBegin(CNetRecvMsg msg)
    {
        PBInt info = msg.DeSerializeProtocol<PBInt>();
        //清除数据
        Client.WingMgr.ClearData();
        // ClearData runs first so the flag and page set next are not wiped. The page comes from
        // the boss level of the received id, and the scene is entered last.
        Client.WingMgr.bOutFromBattle = true;
        Client.WingMgr.TurntoPage = WDB_WingBattle.GetBossLevel(info.int_value);
        Client.CurrentScene.EnterWingScene(info.int_value);  
    }

    /// <summary>
    /// 升级战灵（修行）
    /// </summary>
    public void HandleUpgradeWingVirtue(CNetRecvMsg msg)
    {
        S2CUpgradeVirtue info = msg.DeSerializeProtocol<S2CUpgradeVirtue>();
        // RefreshVirtueData has two inputs: the full upgrade message here, and only an int from
        // HandleUseWingBless.
        Client.WingMgr.RefreshVirtueData(info);
    }

    /// <summary>
    /// 使用战灵洗练灵气
    /// </summary>
    public void HandleUseWingBless(CNetRecvMsg msg)
    {
        PBInt info = msg.DeSerializeProtocol<PBInt>();
        Client.WingMgr.RefreshVirtueData(info.int_value);
    }

    /// <summary>
    /// 选择寻宝光球
    /// </summary>
    public void HandleSelectWingLight(CNetRecvMsg msg)
    {
        S2CCollectGodLight info = msg.DeSerializeProtocol<S2CCollectGodLight>();
        Client.WingMgr.RefreshMapLightData(info);
    }

    /// <summary>
    /// 创建子弹（守护天使战灵）
    /// </summary>
    public void HandleCreateBullet(CNetRecvMsg msg)
    {
        // Bullets that arrive while no scene control exists are dropped.
        if (GetSceneControl() == null)
        {
            return;
        }
        // The message's raw byte buffer is read into the UsBulletCreateNotify struct through
        // UsStructTo rather than protobuf. The result is unboxed into a local copy.
        UsBulletCreateNotify BulCreatenotify = (UsBulletCreateNotify)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsBulletCreateNotify));
        // Only a positive attack session from another role is handled. A role_session equal to the
        // local role id is ignored.
        if (BulCreatenotify.attacksession > 0 && BulCreatenotify.role_session != Client.ClientRole.role_id)
        {
            // The attacker is looked up by its attack session in the current scene, and a missing
            // object means no bullet.
            var _gameObject = GetSceneControl().GetGameObject(BulCreatenotify.attacksession);
            if (_gameObject != null)
            {
                // StartSessionID is passed by reference, so any change CreateBullet makes lands in
                // the local struct copy.
                _gameObject.CAttack.CreateBullet(BulCreatenotify.emitterId, ref BulCreatenotify.StartSessionID);
            }
        }
    }
    #endregion

    #region 女神活动的返回信息

    /// <summary>
    /// 接收当前供奉价格
    /// </summary>
    public void HandleGoddessPrice(CNetRecvMsg msg)
    {
        S2CLakessPrice info = msg.DeSerializeProtocol<S2CLakessPrice>();
        // Duration, id, price and prayed flag pass straight through to the client.
        Client.DoGetGoddessPrice(info.duration,info.lakessId,info.price,info.prayed);
    }

    /// <summary>
    /// 接收女神活动当前状态
    /// </summary>
    public void HandleGoddessAward(CNetRecvMsg msg)
    {
        S2CLakessAwards info = msg.DeSerializeProtocol<S2CLakessAwards>();
        // Award data is initialised in GoddessMgr before the success notification fires.
        Client.GoddessMgr.InitAwardData(info.awards);
        Client.DoGoddessGetAwardSuccess();
    }

    /// <summary>
    /// 供奉后状态改变
    /// </summary>
    public void HandleObtainGoddessAward(CNetRecvMsg msg)
    {
        S2CLakessAwardIncome info = msg.DeSerializeProtocol<S2CLakessAwardIncome>();
        // The manager resets the award for that id and day first, and the UI is then told the same
        // pair.
        Client.GoddessMgr.RestAwardData(info.lakessId, info.day);
        Client.DoObtainGoddessAwardSuccess(info.lakessId,info.day);
       
    }

    /// <summary>
    /// 女神活动进行祈祷
    /// </summary>
    public void HandleGoddessPray(CNetRecvMsg msg)
    {
        PBInt info = msg.DeSerializeProtocol<PBInt>();
        // isPrayed becomes true whatever the int value is. The value itself only goes to the
        // success notification.
        Client.GoddessMgr.isPrayed = true;
        Client.DoGoddessPraySuccess(info.int_value);
    }

    #endregion

    /// <summary>
    /// 刷新其他人的光之力
    /// </summary>
    public void HandleRefreshWingLight(CNetRecvMsg msg)
    {
        S2CRefreshHeaven info = msg.DeSerializeProtocol<S2CRefreshHeaven>();
        Client.WingMgr.RefreshMapLightList(info);
    }

    /// <summary>
    /// 隐藏战灵
    /// </summary>
    public void HandleHideWing(CNetRecvMsg msg)
    {
        PBInt info = msg.DeSerializeProtocol<PBInt>();
        // Nothing happens, not even the UI update, unless both WingMgr and CurWing exist.
        if (Client.WingMgr!=null&&Client.WingMgr.CurWing!= null)
        {
            // A positive value shows the wing, and the raw value is also kept in DisPlayWing. For
            // example, 0 hides it and stores 0.
            Client.WingMgr.CurWing.bShow = info.int_value > 0;
            Client.WingMgr.CurWing.DisPlayWing = info.int_value;
            WingManager.DoHideWing();//UI更新
        }
      
    }

    /// <summary>
    /// 使用神羽令后
    /// </summary>
    public void HandleUpdateWingGodFeather(CNetRecvMsg msg)
    {
        PBInt info = msg.DeSerializeProtocol<PBInt>();
        // The feather count from the server replaces the stored count.
        Client.WingMgr.CurWing.GodFeatherNum = info.int_value;
    }

    /// <summary>
    /// 城内其他人换翅膀
    /// </summary>
    public void HandleCityWingChanged(CNetRecvMsg msg)
    {
        PlayerAttr info = msg.DeSerializeProtocol<PlayerAttr>();
        Client.DoCityChangeWing(info);
    }

    /// <summary>
    /// 城内雕像刷新
    /// </summary>
    public void HandleCityStatue(CNetRecvMsg msg)
    {
        S2CStatueList info = msg.DeSerializeProtocol<S2CStatueList>();
        // The statue list is replaced as a whole before DoCityStatueUpdate runs.
        Client.CityStatus = info.statue_list;
        Client.DoCityStatueUpdate();
    }

    /// <summary>
    /// 关卡通关信息处理
    /// </summary>
    private void HandleWingScenePassed(CNetRecvMsg msg)
    {
        S2CScenePassed info = msg.DeSerializeProtocol<S2CScenePassed>();
        // Award, awarded flag, extra and sprite experience multiple are copied onto the current
        // scene, and no notification is raised.
        Client.CurrentScene.Award = info.sceneAwards;
        Client.CurrentScene.IsAwarded = info.isAwarded;
        Client.CurrentScene.Extra = info.extra;
        Client.CurrentScene.SpriteExp = info.sprite_exp_multiple;
    }

    //请求领取运营活动结果
    private void HandleGiftInfoContent(CNetRecvMsg msg)
    {
        PBString info = msg.DeSerializeProtocol<PBString>();
        Client.DoGiftInfoReceive(info.str_value);
    }

   #region 副本剧情
    private void HandlePlayFight(CNetRecvMsg msg)
    {
        if (GetSceneControl() == null)
        {
            return;
        }
        // The scene's play is started only when a scene control exists.
        GetSceneControl().PlayScene();
    }
   #endregion

   private void HandleCreateUser(CNetRecvMsg msg)
   {
       var _Info = msg.DeSerializeProtocol<S2CCreateUser>();
       // The created user name is passed as the only argument of the advert call.
       Singleton<AdvertCall>.Instance.Call("CallInmobiReport", new object[] { _Info.user_name });
   }

   #region 公会城战相关消息处理

   /// <summary>
   /// 获取公会治权的倒计时
   /// </summary>
   private void HandleGetGangCityTimeCount(CNetRecvMsg msg)
   {
       PBInt _Info = msg.DeSerializeProtocol<PBInt>();
       // The countdown value is forwarded as received.
       Client.DoGetGangCityTimeCountDown(_Info.int_value);
   } 
   #endregion

   #region 酒馆转盘相关消息
   /// <summary>
   /// 显示转盘信息
   /// </summary>
   private void HandleRouletteShow(CNetRecvMsg msg)
   {
       S2CRouletteShow _Info = msg.DeSerializeProtocol<S2CRouletteShow>();
       // Only the score is cached in RouletteMgr. Position, free time, cost, pay limit and items
       // go straight to the UI.
       Client.RouletteMgr.MyScore = _Info.score;
       Client.DoShowRouletteItem(_Info.pos, _Info.freeTime, _Info.cost, _Info.maxPayTime, _Info.itemList);
   }

   /// <summary>
   /// 购买返回
   /// </summary>
   private void HandleRouletteBuy(CNetRecvMsg msg)
   {
       S2CRouletteBuy _Info = msg.DeSerializeProtocol<S2CRouletteBuy>();
       // Start, end, direction and awards drive the spin, and none of them are stored here.
       Client.DoBeginRoulette(_Info.posStart, _Info.posEnd, _Info.direct, _Info.awardList);
   }

   /// <summary>
   /// 更新转盘积分
   /// </summary>
   private void HandleRouletteScore(CNetRecvMsg msg)
   {
       var _Info = msg.DeSerializeProtocol<PBInt>();
       // The score is stored before DoUpdateRouletteScore, so the update reads the new value.
       Client.RouletteMgr.MyScore = _Info.int_value;
       Client.DoUpdateRouletteScore();
   }

   /// <summary>
   /// 获取酒馆转盘获奖日志
   /// </summary>
   private void HandleGetRouletteLog(CNetRecvMsg msg)
   {
       var _Info = msg.DeSerializeProtocol<S2CRouletteawardLog>();
       Client.DoGetRouletteLog(_Info.award);
   }
   /// <summary>
   /// 领取积分奖励先获取显示数据
   /// </summary>
   private void HandleRouletteAwardShow(CNetRecvMsg msg)
   {
       var _Info = msg.DeSerializeProtocol<S2CRouletteLevels>();
       // The award levels are only stored; no notification is raised, so a later step reads
       // RouletteMgr.awardList.
       Client.RouletteMgr.awardList = _Info.awards;
   }

   /// <summary>
   /// 领取积分奖励
   /// </summary>
   private void HandleRouletteAwardGet(CNetRecvMsg msg)
   {
       var _Info = msg.DeSerializeProtocol<PBInt>();
       // The UI is notified before UpdateAwardStatus runs, so code reading RouletteMgr during the
       // notification sees the previous status.
       Client.DoGetRouletteAward(_Info.int_value);
       Client.RouletteMgr.UpdateAwardStatus(_Info.int_value);
   }

   #endregion

   #region 附魔魂晶相关消息

   /// <summary>
   /// 淬炼消息
   /// </summary>
   private void HandleEnchantRefine(CNetRecvMsg msg)
   {
       S2CEnchantRefine _Info = msg.DeSerializeProtocol<S2CEnchantRefine>();
       // Process, success flag and awards go to DoHardening; HandleEnchantRefineBatch does the
       // same.
       Client.DoHardening(_Info.process, _Info.isSuc, _Info.awards);
   }

   /// <summary>
   /// 注能相关消息
   /// </summary>
   private void HandleEnchantPower(CNetRecvMsg msg)
   {
       S2CEnchantAttr _Info = msg.DeSerializeProtocol<S2CEnchantAttr>();
       // Power and process are cached on Client.Instance. HandleEnchantProgressActive and
       // HandleEnchantBreakDownBatch later read the cached power.
       Client.Instance.enchantPower = _Info.enchantPower;
       Client.Instance.enchantProcess = _Info.process;
       Client.DoEnchantPower(_Info.process, _Info.enchantPower, _Info.type);
   }

   /// <summary>
   /// 魂晶消解
   /// </summary>
   private void HandleEnchantStoneBreakDown(CNetRecvMsg msg)
   {
       PBInt _Info = msg.DeSerializeProtocol<PBInt>();
       // The received value replaces the cached enchant power before the breakdown notification
       // fires.
       Client.Instance.enchantPower = _Info.int_value;
       Client.DoEnchantCrystalBreakDown(_Info.int_value);
   }

   private void HandleEnchantRefineBatch(CNetRecvMsg msg)
   {
       S2CEnchantRefine _Info = msg.DeSerializeProtocol<S2CEnchantRefine>();
       Client.DoHardening(_Info.process, _Info.isSuc, _Info.awards);
   }

   private void HandleEnchantPowerInfusion(CNetRecvMsg msg)
   {
       PBInt _Info = msg.DeSerializeProtocol<PBInt>();
       // The process is fixed at 0 and the type at 1, and only the power comes from the message.
       Client.DoEnchantPower(0, _Info.int_value, 1);
   }

   private void HandleEnchantProgressActive(CNetRecvMsg msg)
   {
       PBInt _Info = msg.DeSerializeProtocol<PBInt>();
       // The process is 0, the power is the cached value and the type comes from the message.
       Client.DoEnchantPower(0, Client.Instance.enchantPower, _Info.int_value);
   }

   private void HandleIncreaseStoneBag(CNetRecvMsg msg)
   {
       PBInt _Info = msg.DeSerializeProtocol<PBInt>();
       //服务器返回的是增加之后的背包数量
       Client.ClientRole.stone_bag_size = _Info.int_value;
       // The role field is written first, and the inventory capacity is then set from it before
       // the size-change notification fires.
       Client.Inventory.SetStoneBagMagSize(Client.ClientRole.stone_bag_size);
       Client.DoCrystalBagSizeChanged();
   }

   private void HandleIncreasePetBag(CNetRecvMsg msg)
   {
       PBInt _Info = msg.DeSerializeProtocol<PBInt>();
       // Same order as the stone bag: role field, then inventory capacity, then notification.
       Client.ClientRole.pet_skill_bag_size = _Info.int_value;
       Client.Inventory.SetPetBagMagSize(Client.ClientRole.pet_skill_bag_size);
       Client.DoPetBagSizeChanged();
   }

   #endregion

   #region 服务器屏蔽检测

   private void HandleCheatCheck(CNetRecvMsg msg)
   {
       S2CCheatCheck _Info = msg.DeSerializeProtocol<S2CCheatCheck>();
       // Server time and interval are handed to Client.Instance unchanged.
       Client.Instance.DoCheatCheck(_Info.server_time, _Info.interval);
   }

   private void HandleCheatCatch(CNetRecvMsg msg)
   {
       // No payload is read; the message only triggers DoCheatCatch.
       Client.Instance.DoCheatCatch();
   }


   #endregion

   #region 一键淬炼最终报告

   private void HandleEnchantRefineBatchEnd(CNetRecvMsg msg)
   {
       // No payload; only the end-of-batch step runs.
       Client.Instance.DoEnchantRefineBatchEnd();
   }

   #endregion
   private void Handle360GetChargerOrder(CNetRecvMsg msg)
   {
       var _Info =msg.DeSerializeProtocol<S2CCHARGE360ORDERID>();
       // Token and order id pass unchanged to Client.Instance.
       Client.Instance.DoReceive360ChargerOrder(_Info.token, _Info.orderId);
   }


    private void HandleBroadCast( CNetRecvMsg msg )
    {
        var _info = msg.DeSerializeProtocol<PBString>();
        // The broadcast text is shown through DoPrettyTishiCentre with fixed arguments 0 and 1.
        Client.DoPrettyTishiCentre(0, _info.str_value, 1);
    }

    /// <summary>
    /// A line of a chat channel: kept in the chat list and shown. System lines carry their colour
    /// in send_role_id.
    /// </summary>
    private void HandleChatMessage(CNetRecvMsg msg)
    {
        S2CChatMessage message = msg.DeSerializeProtocol<S2CChatMessage>();
        // The line is stored in Client.Chats before it is displayed, so the chat list already
        // includes it.
        Client.Chats.Add(new ChatCellData(message));
        // Non-system lines always get colour 0.
        int color = message.message_type == S2CChatMessage.ChatMessageType.System ? message.send_role_id : 0;
        Client.DoShowText((int)message.message_type, message.message, color);
    }



   private void HandleEnchantBreakDownBatch(CNetRecvMsg msg)
   {
       PBInt _Info = msg.DeSerializeProtocol<PBInt>();
       
       // The gain is computed before the cached power is overwritten. For example, cached 100 and
       // received 160 gives 60; with the order swapped the result would be 0.
       var _power = _Info.int_value - Client.Instance.enchantPower;

       Client.Instance.enchantPower = _Info.int_value;
       
       Client.DoEnchantCrystalBreakDown(_Info.int_value);
       
       // Client text 10639 is formatted with the gain and shown centred.
       var _str = string.Format(CDataMgr.GetText(10639), _power);

       Client.DoTishiCentre(0, _str, 1);
   }

    private void HandlePvsSupport(CNetRecvMsg msg)
    {
        var _info = msg.DeSerializeProtocol<PBSupportData>();
        // Called on the PvStrideManager type itself, not through Client.
        PvStrideManager.DoPvsSupportList(_info);
    }

   #region 公会战消息

   private void HandleUpdateUnionMoney(CNetRecvMsg msg)
   {
       PBInt _Info = msg.DeSerializeProtocol<PBInt>();

       // The money is written only when the local union is known, but DoUpdateUnionMoney fires
       // either way.
       PBUnion _union = Client.GVGMgr.m_MyUnion;

       if (_union != null)
       {
           _union.money = _Info.int_value;
       }

       Client.DoUpdateUnionMoney();

   }

   /// <summary>
   /// 进入公会战场景
   /// </summary>
   /// <param name="msg"></param>
   private void HandleKingLand(CNetRecvMsg msg)
   {
       S2CKingLand _Info = msg.DeSerializeProtocol<S2CKingLand>();

       // All kingdoms, the local union, prestige, the local kingdom and GVE data are stored before
       // the GvG scene load begins.
       Client.GVGMgr.m_AllKingdom = _Info.allKingdom;

       Client.GVGMgr.m_MyUnion = _Info.union;

       Client.GVGMgr.m_kingPrestige = _Info.roleKingPrestige;

       Client.GVGMgr.m_MyKingDom = _Info.kingdom;
       //标记打开公会战界面
       Client.GVGMgr.isEnterGvGSence = true;

       Client.GVGMgr.m_KingGVE = _Info.kingGve;
       //加载场景
       Client.Instance.AsyncLoadLevel("GvGScene", EClientState.E_CS_GVGScene);

       // The power-info request is sent after the level load has been started.
       CClientSendMessage.SendKingPowerInfo();
   }

   /// <summary>
   /// 返回其它同盟数据
   /// </summary>
   /// <param name="msg"></param>
   private void HandleUnionList(CNetRecvMsg msg)
   {
       S2CKingUnionList _Info = msg.DeSerializeProtocol<S2CKingUnionList>();
       // The union list goes into GVGMgr before the list view is refreshed.
       Client.GVGMgr.InitUnionData(_Info.unionList);
       Client.DoRefreshUnionList();
   }

   /// <summary>
   /// 返回自己的同盟数据
   /// </summary>
   /// <param name="msg"></param>
   private void HandleKingUnion(CNetRecvMsg msg)
   {
       S2CKingUnion _Info = msg.DeSerializeProtocol<S2CKingUnion>();

       // The first arrival, when no union was set, also switches the UI to MainUI. Later arrivals
       // only replace the union data.
       if (Client.GVGMgr.m_MyUnion == null)
       {
           Client.GVGMgr.m_MyUnion = _Info.union;
           Client.DoChangeUnionUI(AllianceUIState.MainUI);
       }
       else
       {
           Client.GVGMgr.m_MyUnion = _Info.union;
       }
   }

   /// <summary>
   /// 同盟申请
   /// </summary>
   /// <param name="msg"></param>
   private void HandleKingApplyUnion(CNetRecvMsg msg)
   {
       S2CKingApplyUnion _Info = msg.DeSerializeProtocol<S2CKingApplyUnion>();
       // A message without an apply entry changes nothing and raises no refresh.
       if (_Info.unionApply != null)
       {
           Client.GVGMgr.AddUnionApply(_Info.unionApply);
           Client.DoApplyUnion(_Info.unionApply.union_id, _Info.unionApply.gang_id);
           Client.DoRefreshKingUnionApply();
       }
   }

   /// <summary>
   /// 拒绝帮会申请
   /// </summary>
   /// <param name="msg"></param>
   private void HandleKingDelAcceptUnion(CNetRecvMsg msg)
   {
       S2CDeleteUnionApply _Info = msg.DeSerializeProtocol<S2CDeleteUnionApply>();

       // The application is removed by gang id before the apply list refreshes.
       Client.GVGMgr.DelUnionApply(_Info.gang_id);
       Client.DoRefreshKingUnionApply();
   }

   /// <summary>
   /// 接收帮会申请
   /// </summary>
   /// <param name="msg"></param>
   private void HandleKingAddAcceptUnion(CNetRecvMsg msg)
   {
       S2CAddUnionMember _Info = msg.DeSerializeProtocol<S2CAddUnionMember>();
       // The applicant becomes a member in GVGMgr, and no refresh is raised here.
       Client.GVGMgr.AddUnionApplyToMember(_Info.unionMember);

   }

   /// <summary>
   /// 返回帮会成员职位修改结果
   /// 1盟主 2副盟主 3精英 4成员
   /// 这里只返回一条最新
   /// 服务器和客户端都要做相关的处理
   /// </summary>
   /// <param name="msg"></param>
   private void HandleKingChangeMemberJob(CNetRecvMsg msg)
   {
       S2CKingChangeMemberJob _Info = msg.DeSerializeProtocol<S2CKingChangeMemberJob>();
       // The manager is updated before the job notification and the member list refresh.
       Client.GVGMgr.ChangeMemberJob(_Info.gang_id, _Info.union_job);
       Client.DoChangeUnionMemberJob(_Info.gang_id, _Info.union_job);
       Client.DoRefreshKingUnionMember();
   }

   private void HandleKingKickOutMember(CNetRecvMsg msg)
   {
       S2CKingKickOutMember _Info = msg.DeSerializeProtocol<S2CKingKickOutMember>();

       // A kick removes the member through KickOutMember with gang and union ids, and no refresh
       // is raised here.
       Client.GVGMgr.KickOutMember(_Info.gang_id, _Info.union_id);
   }

   private void HandleKingExitUnion(CNetRecvMsg msg)
   {
       S2CKingMemberExit _Info = msg.DeSerializeProtocol<S2CKingMemberExit>();
       // A voluntary exit uses the same KickOutMember path as a kick.
       Client.GVGMgr.KickOutMember(_Info.gang_id, _Info.union_id);
   }

   #endregion
}
