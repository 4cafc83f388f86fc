/*
 * Handles server messages for the guild-war kingdom and union, pets, flowers, farm and mine,
 * runes, sprites and guild PvE, one handler per message type. Each handler deserializes its
 * payload with DeSerializeProtocol and usually writes it into a client-side manager (GVGMgr,
 * PetMgr, KingMgr, gangManager, FairyMgr or ClientRole). It then calls a matching Client.Do*
 * method, so whatever that call starts reads the values just stored. Kingdom battle handlers
 * compare the message's battleId with KingMgr.GetBattleID() and drop any message for another
 * battle. Several handlers update two cached copies of the same kingdom data, so both copies stay
 * equal.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using net_protocol;
using System.Collections.Specialized; //OrderedDictionary
using System.Linq;

public partial class CClientHandleMessage : ILogicHandleMessage
{
    void HandleKingTransferUnion(CNetRecvMsg msg)
    {
        net_protocol.S2CKingTransferUnion message = msg.DeSerializeProtocol<net_protocol.S2CKingTransferUnion>();
        // Ownership moves to the leader gang in GVGMgr first; the king management view is closed
        // only after that.
        Client.GVGMgr.TransferUnionOwner(message.leader_gang_id, message.leader_gang_name, message.union_id, message.old_gang_id);
        Client.DoCloseKingManage();
    }

    void HandleKingUnionDonate(CNetRecvMsg msg)
    {
        net_protocol.S2CKingUnionDonate message = msg.DeSerializeProtocol<net_protocol.S2CKingUnionDonate>();
        // A message without a donation record changes nothing and triggers no notification.
        if (message.unionDonate != null)
        {
            Client.GVGMgr.KingUnionDonate(message.unionDonate);
            // The donated amount is taken from the local gang experience, so the local value drops
            // by the same amount as the donation. For example, 1200 exp and a donation of 200
            // leave 1000.
            Client.gangManager.CurGang.gang_exp -= message.unionDonate.amount;
            Client.DoUnionDonate();
        }
    }

    void HandleKingUnionPray(CNetRecvMsg msg)
    {
        net_protocol.PBInt message = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.DoUnionPray(message.int_value);
    }

    void HandleKingModifyUnionInfo(CNetRecvMsg msg)
    {
        net_protocol.PBString message = msg.DeSerializeProtocol<net_protocol.PBString>();
        // When the player has no union, the new intro is dropped and DoUpdateUnionIntro is not
        // called.
        if (Client.GVGMgr.m_MyUnion != null)
        {
            Client.GVGMgr.m_MyUnion.intro = message.str_value;
			Client.DoUpdateUnionIntro();
        }
    }

    /// <summary>
    /// This handler and the next two read the same material-list payload and differ only in which
    /// Do* method receives it.
    /// </summary>
    void HandleGetGvgResData(CNetRecvMsg msg)
    {
        net_protocol.S2CKingMaterialList s2c = msg.DeSerializeProtocol<net_protocol.S2CKingMaterialList>();
        Client.DoGetGvgResData(s2c);
    }

    void HandleChangeGvgResData(CNetRecvMsg msg)
    {
        net_protocol.S2CKingMaterialList s2c = msg.DeSerializeProtocol<net_protocol.S2CKingMaterialList>();
        Client.DoChangeGvgResData(s2c);
    }

    void HandleGetGvgResBid(CNetRecvMsg msg)
    {
        net_protocol.S2CKingMaterialList s2c = msg.DeSerializeProtocol<net_protocol.S2CKingMaterialList>();
        Client.DoGetGvgResBid(s2c);
    }

    void HandleEnchantPiece(CNetRecvMsg msg)
    {
        net_protocol.PBInt message = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The count is stored on the role before the notification, so listeners read the new
        // value.
        Client.ClientRole.enchant_piece = message.int_value;
        Client.DoEnchantPiece(message.int_value);
    }

    void HandlePvsSupportResoult(CNetRecvMsg msg)
    {
        net_protocol.S2CSupport s2c = msg.DeSerializeProtocol<net_protocol.S2CSupport>();
        // The support result is ignored unless the rank battle data has been loaded.
        if (Client.PvStrideMgr.Pvs_RankBattleData != null)
        {
            Client.PvStrideMgr.Pvs_RankBattleData.support_shutdown = s2c.support_shutdown;
            Client.PvStrideMgr.Pvs_RankBattleData.ticket_num = s2c.ticket_num;
            // A shutdown value of 0 allows support; any other value, such as 1, blocks it. The
            // same ticket count goes to both the battle data and the manager.
            Client.PvStrideMgr.bCanSupport = (s2c.support_shutdown == 0);
            Client.PvStrideMgr.CurSupportTick = s2c.ticket_num;
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7090), 1);
        }
    }

    void HandlePetCreate(CNetRecvMsg msg)
    {
        net_protocol.S2CPet s2c = msg.DeSerializeProtocol<net_protocol.S2CPet>();
        Pet _newPet = new Pet();
        // ParseToPet returns the pet that is actually added, which replaces the instance created
        // on the line above.
        _newPet = Client.PetMgr.ParseToPet(s2c);
        Client.PetMgr.PetList.Add(_newPet);
        // The new pet becomes the viewed pet before the refresh, so the refreshed view shows it.
        Client.PetMgr.ViewItemID = _newPet.PetID;

        Client.DoRefreshPetUI();

        // Name and quality both come from the pet table row keyed by the pet's table id.
        string petName = CDataMgr.Pet_pet.GetData<string>(_newPet.PetDbID, WDB_Pet_pet.petName);
        int petColor = CDataMgr.Pet_pet.GetData<int>(_newPet.PetDbID, WDB_Pet_pet.petQua);
        // The quality value indexes QuanlityColorString, so it must be a valid index into that
        // array. The name is wrapped in a bracketed color tag that "[-]" closes, and a localized
        // prefix and a blank come before it.
        petName = CDataMgr.GetText((int)EClientText.E_CT_3043) + Singleton<InnerLocalization>.Instance.Blank + "[" + CItemProto.QuanlityColorString[petColor] + "]" + petName + "[-]";
        Client.DoTishiCentre(0, petName, 1);
    }

    void HandleCityPetChange(CNetRecvMsg msg)
    {
        net_protocol.PlayerAttr message = msg.DeSerializeProtocol<net_protocol.PlayerAttr>();
        Client.DoCityPetChange(message.petId, message.display_pet, message.role_id);
    }

    void HandlePetDomest(CNetRecvMsg msg)
    {
        net_protocol.PBInt message = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The domesticated id replaces the stored equip id. The display pet is passed unchanged,
        // so only the equip half of the pair changes.
        Client.PetMgr.CurEquipItemID = message.int_value;
        Client.DoEquipPet(message.int_value, Client.PetMgr.DisplayPet, 0);
    }

    void HandlePetFollow(CNetRecvMsg msg)
    {
        net_protocol.PBInt message = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The follow handler mirrors the one above: it stores the display pet and reuses the
        // stored equip id for DoEquipPet.
        Client.PetMgr.DisplayPet = message.int_value;
        Client.DoEquipPet(Client.PetMgr.CurEquipItemID , message.int_value, 0);
    }

    void HandlePetSell(CNetRecvMsg msg)
    {
        net_protocol.S2CPetList message = msg.DeSerializeProtocol<net_protocol.S2CPetList>();
        // The whole local list is replaced by the server's list instead of removing the sold pets
        // one by one.
        Client.PetMgr.PetList = Client.PetMgr.ParseToPetList(message.pet);
        Client.DoPetSell(Client.PetMgr.CurEquipItemID, 0, 0L);
        Client.DoRefreshPetUI();
    }

    void HandleKingShopCharge(CNetRecvMsg msg)
    {
        net_protocol.PBInt s2c = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.DoKingUnionShopCharge(s2c.int_value);
    }

    void HandleKingShopGetData(CNetRecvMsg msg)
    {
        net_protocol.S2CKingShopItemList message = msg.DeSerializeProtocol<net_protocol.S2CKingShopItemList>();
        // The shop item list is replaced, not merged, on each get.
        Client.GVGMgr.m_shopItems = message.item;
        Client.DoKingUnionShopGetData();
    }

    void HandleKingShopFlush(CNetRecvMsg msg)
    {
        net_protocol.S2CKingShopItemList message = msg.DeSerializeProtocol<net_protocol.S2CKingShopItemList>();
        // A flush replaces the items the same way a get does, then also signals the flush.
        Client.GVGMgr.m_shopItems = message.item;
        Client.DoKingUnionShopGetData();
        Client.DoShowKingShopFlush();
    }

    void HandleKingPrestige(CNetRecvMsg msg)
    {
        net_protocol.PBLong message = msg.DeSerializeProtocol<net_protocol.PBLong>();
        Client.GVGMgr.m_kingPrestige = message.long_value;
        Client.DoKingPrestigeChange();
    }

    void HandleKingUpdatePrestige(CNetRecvMsg msg)
    {
        net_protocol.PBInt message = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The union's prestige is updated only when a union is cached, but DoKingUpdatePrestige
        // runs either way with the received value.
        if (Client.GVGMgr.m_MyUnion != null)
        {
            Client.GVGMgr.m_MyUnion.prestige = message.int_value;
        }
        Client.DoKingUpdatePrestige(message.int_value);
    }

    void HandleKingUpdateMemberPrestige(CNetRecvMsg msg)
    {
        net_protocol.S2CKingUnionMemberPrestige message = msg.DeSerializeProtocol<net_protocol.S2CKingUnionMemberPrestige>();
        // Member prestige is applied by gang id in GVGMgr before the member list is refreshed.
        Client.GVGMgr.UpdateKingMemberPrestige(message.gangId, message.prestige);
        Client.DoRefreshKingUnionMember();
    }

    void HandleKingUpdateFood(CNetRecvMsg msg)
    {
        net_protocol.PBInt message = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // Food is kept in two places, the kingdom lobby and the player's own kingdom. Each is
        // written only if it is cached, and the notification always runs.
        net_protocol.S2CKingKingdomLobby Kingdom = Client.GVGMgr.m_KingDom;
        if (Kingdom != null)
        {
            Kingdom.food = message.int_value;
        }
        net_protocol.PBKingdom myKingdom = Client.GVGMgr.m_MyKingDom;
        if (myKingdom != null)
        {
            myKingdom.food = message.int_value;
        }
        Client.DoKingUpdateFood(message.int_value);
    }

    void HandleKingUpdateStone(CNetRecvMsg msg)
    {
        net_protocol.PBInt message = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // Stone works the same way as food: both cached kingdom records get the value when
        // present.
        net_protocol.S2CKingKingdomLobby Kingdom = Client.GVGMgr.m_KingDom;
        if (Kingdom != null)
        {
            Kingdom.stone = message.int_value;
        }
        net_protocol.PBKingdom myKingdom = Client.GVGMgr.m_MyKingDom;
        if (myKingdom != null)
        {
            myKingdom.stone = message.int_value;
        }
        Client.DoKingUpdateStone(message.int_value);
    }

    public void HandleBuyGift(CNetRecvMsg msg)
    {
        // The message body is not read; receiving the message is enough to call DoBuyGift.
        Client.DoBuyGift();
    }

    public void HandleGiftGet(CNetRecvMsg msg)
    {
        net_protocol.S2CGiftGet s2c = msg.DeSerializeProtocol<net_protocol.S2CGiftGet>();
        Client.DoGetGift(s2c);
    }

    void HandleFlower(CNetRecvMsg msg)
    {
        net_protocol.S2CGrantFlowerList s2c = msg.DeSerializeProtocol<net_protocol.S2CGrantFlowerList>();
        Client.DoGetFlowerPresent(s2c);
    }

    void HandleFowerRank(CNetRecvMsg msg)
    {
        net_protocol.S2CRankListWithRoleData s2c = msg.DeSerializeProtocol<net_protocol.S2CRankListWithRoleData>();
        Client.DoGetFlowerRank(s2c);
    }

    void HandleAuctionTime(CNetRecvMsg msg)
    {
        net_protocol.S2CBidWnd s2c = msg.DeSerializeProtocol<net_protocol.S2CBidWnd>();
        Client.DoGetGvgAuctionTime(s2c);
    }

    void HandleFlowerAddFriend(CNetRecvMsg msg)
    {
        net_protocol.PBFriend s2c = msg.DeSerializeProtocol<net_protocol.PBFriend>();
        Client.DoFlowerAddFriend(s2c);
    }

    void HandleFlowerCheck(CNetRecvMsg msg)
    {
        Client.DoFlowerPresentCheck();
    }
    
    void HandlePetTrainUpdate(CNetRecvMsg msg)
    {
        net_protocol.PBPetTraining s2c = msg.DeSerializeProtocol<net_protocol.PBPetTraining>();
        // Every training entry whose dbIndex matches is updated. If none matches, nothing changes
        // but DoPetTrainUpdate still runs.
        foreach (PBPetTraining _item in Client.PetMgr.TrainList)
        {
            if (s2c.dbIndex == _item.dbIndex)
            {
                _item.level = s2c.level;
                _item.currPerc = s2c.currPerc;
            }
        }

        Client.DoPetTrainUpdate();
    }

    void HandlePetQualReset(CNetRecvMsg msg)
    {     
        net_protocol.S2CPet s2c = msg.DeSerializeProtocol<net_protocol.S2CPet>();
        Client.DoPetQualReset(s2c);
    }

    void HandlePetFeed(CNetRecvMsg msg)
    {
        net_protocol.S2CPet s2c = msg.DeSerializeProtocol<net_protocol.S2CPet>();
        // Pets are matched by petId; level and current exp are copied onto the local pet.
        foreach (Pet _item in Client.PetMgr.PetList)
        {
            if (s2c.petId == _item.PetID)
            {
                _item.Level = s2c.petLevel;
                _item.CurExp = s2c.currExp;
            }
        }

        Client.DoPetFeed();
    }

    void HandleKingBattleEnter(CNetRecvMsg msg)
    {
        net_protocol.S2CKingBattleEnter s2c = msg.DeSerializeProtocol<net_protocol.S2CKingBattleEnter>();
        Client.KingMgr.InitKingBattleEnter(s2c);
        Client.DoKingBattleEnter();
    }

    void HandleKingPlayerEnter(CNetRecvMsg msg)
    {
        net_protocol.S2CKingPlayerEnter msg_enter = msg.DeSerializeProtocol<net_protocol.S2CKingPlayerEnter>();
        // An entry for any other battle is ignored, so players from a previous battle are not
        // added.
        if (msg_enter.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }
        Client.KingMgr.AddPlayer(msg_enter.players);
        Client.DoKingPlayerEnter();
    }

    void HandleKingPlayerExit(CNetRecvMsg msg)
    {
        net_protocol.S2CKingPlayerExit s2c = msg.DeSerializeProtocol<net_protocol.S2CKingPlayerExit>();
        if (s2c.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }
        // When the player who leaves is the local player, the client goes back to the hall. When
        // it is another player, that player is removed from the battle.
        if (s2c.roleId == Client.ClientRole.role_id)
        {
            // The saved city position is restored before the scene load, so the hall starts from
            // where the player entered.
            Client.ClientPos = Client.KingMgr.CityPos;
            // The load is skipped when GameHall is already the pending scene, so a repeated exit
            // message does not start a second load.
            if (string.Compare(Client.NextScene, "GameHall") != 0)
            {
                Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
            }
        }
        else
        {
            Client.KingMgr.RemovePlayer(s2c.roleId);
            Client.DoKingPlayerExit(s2c.roleId);
        }
    }

    void HandleKingPlayerState(CNetRecvMsg msg)
    {
        net_protocol.S2CKingPlayerState s2c = msg.DeSerializeProtocol<net_protocol.S2CKingPlayerState>();
        Client.KingMgr.SetState(s2c.roleId, s2c.state);
        Client.DoKingPlayerState(s2c.roleId, s2c.state);
    }

    /*宣战倒计时*/
    void HandleKingBattleTimeCount(CNetRecvMsg msg)
    {
        // A countdown for the current battle sets the countdown state, restarts the timer from the
        // server count and sets RecieveCoolDown.
        net_protocol.S2CKingBattleTimecount s2c = msg.DeSerializeProtocol<net_protocol.S2CKingBattleTimecount>();
        if (s2c.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }
        Client.KingMgr.BattleState = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_FIGHT_COUNTDOWN;
        Client.KingMgr.StartTime(s2c.timecount);
        Client.KingMgr.RecieveCoolDown = true;

        Client.DoKingBattleTimeCount();
    }

    void HandleKingBattleBegin(CNetRecvMsg msg)
    {
        net_protocol.S2CKingBattleBegin s2c = msg.DeSerializeProtocol<net_protocol.S2CKingBattleBegin>();
        if (s2c.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }
        // The battle start uses the same StartTime timer as the countdown, now running from the
        // start message's count.
        Client.KingMgr.BattleState = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_START;
        Client.KingMgr.StartTime(s2c.timecount);
        Client.DoKingBattleBegin();
    }

    void HandleKingBattleMove(CNetRecvMsg msg)
    {
        net_protocol.S2CKingUnionBattleMove s2c = msg.DeSerializeProtocol<net_protocol.S2CKingUnionBattleMove>();
        if (s2c.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }
        // The stored position is updated for any role the manager knows, even one with no positive
        // role id.
        net_protocol.PlayerAttr player = Client.KingMgr.GetPlayer(s2c.role_id);
        if (player != null)
        {
            player.cityPosition = s2c.position;
        }
        // Only positive role ids move a model in the scene, and only when a battle control and a
        // model with a mover exist.
        if (s2c.role_id > 0)
        {
            /*处理GVG的移动*/
            GVGBattleControl ctrl = GVGBattleControl.GetGvGBattleControl();
            if ((UnityEngine.Object)(ctrl) != null)
            {
                ModelGameObject ModelObject = ctrl.GetGameObject(s2c.role_id);
                if ((ModelObject != null) && ((UnityEngine.Object)(ModelObject.CMove) != null) && s2c != null)
                {
                    UnityEngine.Vector3 ServerPos = UnityEngine.Vector3.zero;
                    ServerPos.Set(s2c.position.x, s2c.position.y, s2c.position.z);
                    // The server position is passed as both the start and the target with a zero
                    // vector between them, so the model moves to the reported point.
                    ModelObject.CMove.BeginCityMoveMsg(ServerPos, UnityEngine.Vector3.zero, ServerPos, 1);
                }
            }
        }
    }

    void HandleKingBattleUpdate(CNetRecvMsg msg)
    {
        net_protocol.S2CKingBattleUpdate s2c = msg.DeSerializeProtocol<net_protocol.S2CKingBattleUpdate>();
        if (s2c.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }
        // Life totals for both sides are stored before the state changes.
        Client.KingMgr.UpdateKingBattle(s2c.selfLeftLife, s2c.selfMaxLife, s2c.oppoLeftLife, s2c.oppoMaxLife);
        // The status number is cast straight to ENUM_BATTLE_STATE, so the server's numbering must
        // match the enum.
        Client.KingMgr.BattleState = (ENUM_BATTLE_STATE)s2c.status;
        Client.DoKingBattleUpdate();
    }

    void HandleKingBattlePlayerUpdate(CNetRecvMsg msg)
    {
        net_protocol.S2CKingBattlePlayerUpdate s2c = msg.DeSerializeProtocol<net_protocol.S2CKingBattlePlayerUpdate>();
        // The whole message goes to UpdateKingPlayer, and no battle id is compared here.
        Client.KingMgr.UpdateKingPlayer(s2c);
        Client.DoKingBattlePlayerUpdate();
    }

    void HandleKingBattleEnd(CNetRecvMsg msg)
    {
        net_protocol.S2CKingBattleEnd s2c = msg.DeSerializeProtocol<net_protocol.S2CKingBattleEnd>();
        if (s2c.battleId != Client.KingMgr.GetBattleID())
        {
            return;
        }
        // The award flag is set and the award UI flag cleared before the result is stored and
        // DoKingBattleEnd runs.
        Client.KingMgr.RecieveAwardMsg = true;
        Client.KingMgr.ShowAwardUI = false;
        Client.KingMgr.Result = s2c.result;
        Client.DoKingBattleEnd(s2c.result);
    }

    void HandleServerDoTishiCenter(CNetRecvMsg msg)
    {
        net_protocol.S2CNotice s2c = msg.DeSerializeProtocol<net_protocol.S2CNotice>();

        if (s2c != null)
        {
            // Text whose id gives a null or empty string is not shown at all.
            string str = CDataMgr.GetText(s2c.message_id);

            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            // Each parameter replaces its indexed placeholder. For example, the template "{0} won
            // {1}" with params ["X","Y"] becomes "X won Y". Placeholders with no matching param
            // stay as they are.
            for (int i = 0; i < s2c.param.Count; ++i)
            {
                str = str.Replace("{" + i.ToString() + "}", s2c.param[i]);
            }
            // 屏中下提示
            if (s2c.type == 1)
            {
                Client.DoPrettyTishiCentre(0, str, 1);
            }
            else
            {
                Client.DoTishiCentre(0, str, 1);
            }
        }
    }

    void HandlePressentFlower(CNetRecvMsg msg)
    {
        Client.DoPresentFlower();
    }

    void HandleGetMineData(CNetRecvMsg msg)
    {
        // The mine handlers and the farm handlers below all forward their deserialized list to a
        // Do* method without storing anything here.
        net_protocol.S2CHoleList s2c = msg.DeSerializeProtocol<net_protocol.S2CHoleList>();
        Client.DoGetMineData(s2c);
    }

    void HandleMineClickData(CNetRecvMsg msg)
    {
        net_protocol.S2CHoleList s2c = msg.DeSerializeProtocol<net_protocol.S2CHoleList>();
        Client.DoMineClickData(s2c);
    }

    void HandleRefreshMineData(CNetRecvMsg msg)
    {
        net_protocol.S2CHoleList s2c = msg.DeSerializeProtocol<net_protocol.S2CHoleList>();
        Client.DoRefreshMineData(s2c);
    }

    void HandleGetFarmData(CNetRecvMsg msg)
    {
        net_protocol.S2CLandList s2c = msg.DeSerializeProtocol<net_protocol.S2CLandList>();
        Client.DoGetFarmData(s2c);
    }

    void HandleFarmBuyLandData(CNetRecvMsg msg)
    {
        net_protocol.S2CLandList s2c = msg.DeSerializeProtocol<net_protocol.S2CLandList>();
        Client.DoFarmBuyLandData(s2c);
    }

    void HandleGetFarmSeedsData(CNetRecvMsg msg)
    {
        net_protocol.S2CSeedsList s2c = msg.DeSerializeProtocol<net_protocol.S2CSeedsList>();
        Client.DoGetFarmSeedsData(s2c);
    }

    void HandleFarmSowSeedData(CNetRecvMsg msg)
    {
        net_protocol.S2CLandList s2c = msg.DeSerializeProtocol<net_protocol.S2CLandList>();
        Client.DoFarmSowSeedData(s2c);
    }

    void HandleFarmBuySeedsData(CNetRecvMsg msg)
    {
        net_protocol.S2CSeedsList s2c = msg.DeSerializeProtocol<net_protocol.S2CSeedsList>();
        Client.DoFarmBuySeedsData(s2c);
    }

    void HandleFarmBuyTimeData(CNetRecvMsg msg)
    {
        net_protocol.S2CLandList s2c = msg.DeSerializeProtocol<net_protocol.S2CLandList>();
        Client.DoFarmBuyTimeData(s2c);
    }

    void HandleFarmHarvestData(CNetRecvMsg msg)
    {
        net_protocol.S2CLandList s2c = msg.DeSerializeProtocol<net_protocol.S2CLandList>();
        Client.DoFarmHarvestData(s2c);
    }

    void HandleRefreshTotleFlower(CNetRecvMsg msg)
    {
        net_protocol.PBLong message = msg.DeSerializeProtocol<net_protocol.PBLong>();
        // The long value is cast to int. In C#'s default unchecked context, counts above
        // 2,147,483,647 wrap around.
        int i_flower = (int)message.long_value;
        Client.DoRefreshTotleFlower(i_flower);
    }

    void HandleRefreshFlowerSel(CNetRecvMsg msg)
    {
        net_protocol.PBInt message = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.DoRefreshFlowerSel(message.int_value);
    }

    void HandleFlowerEffect(CNetRecvMsg msg)
    {
        // The message body is not read; receiving it is enough to call DoFlowerEffectDel.
        Client.DoFlowerEffectDel();
    }


    void HandleKingJoinBattleInfo(CNetRecvMsg msg)
    {
        var message = msg.DeSerializeProtocol<net_protocol.S2CJoinBattleInfo>();
        Client.GVGMgr.JoinBattleNum = message.setNum;
        Client.DoJoinBattleNum();
    }

    void HandleKingGangMemberList(CNetRecvMsg msg)
    {
        var message = msg.DeSerializeProtocol<net_protocol.S2CKingGangMemberList>();
        // The member list is stored before GangListUI is shown and refreshed, so the shown list is
        // the new one.
        Client.GVGMgr.GangMemberList = message.roleList;
        Client.DoUINodeShow("GangListUI", true);
        Client.DoRefreshBattleMemberList();
    }

    void HandlePetQualSave(CNetRecvMsg msg)
    {
        net_protocol.S2CPet s2c = msg.DeSerializeProtocol<net_protocol.S2CPet>();
        foreach (Pet _item in Client.PetMgr.PetList)
        {
            if (s2c.petId == _item.PetID)
            {
                // Qualification values are parsed again onto every pet whose id matches.
                _item.InteList = _item.ParseInteList(s2c.qualifi);
            }
        }

        Client.DoPetQualSave();
    }

    void HandleKingPowerInfo(CNetRecvMsg msg)
    {
        net_protocol.S2CKingPowerInfo message = msg.DeSerializeProtocol<net_protocol.S2CKingPowerInfo>();
        Client.GVGMgr.kingPowerInfo = message;
        Client.DoUpdateKingPowerInfo();
    }

    void HandleKingPowerInfoUpdate(CNetRecvMsg msg)
    {
        net_protocol.S2CKingPowerInfo message = msg.DeSerializeProtocol<net_protocol.S2CKingPowerInfo>();
        // The stored power info is replaced even when the message is null. Only the notification
        // is skipped then.
        Client.GVGMgr.kingPowerInfo = message;
        if (message == null)
        {
            return;
        }
        // The bid list path is taken only when all three checks hold. For example, 3 bids with
        // step 1 and fightCount 8 go to DoUpdateKingPowerBidList, while the same bids with step 2
        // go to DoUpdateKingPowerInfo.
        if (message.bidList.Count > 0 && message.step == 1 && message.fightCount == 8)
        {
            Client.DoUpdateKingPowerBidList();
        }
        else
        {
            Client.DoUpdateKingPowerInfo();
        }
    }

    void HandleKingPowerJoinList(CNetRecvMsg msg)
    {
        net_protocol.S2CKingPowerJoinList message = msg.DeSerializeProtocol<net_protocol.S2CKingPowerJoinList>();
        Client.DoKingPowerJoinList(message.roleList);
    }

    void HandleKingPowerGangList(CNetRecvMsg msg)
    {
        net_protocol.S2CKingPowerGangList message = msg.DeSerializeProtocol<net_protocol.S2CKingPowerGangList>();
        Client.DoKingPowerGangList(message.gangInfoList);
    }

    void HandleKingPowerVSList(CNetRecvMsg msg)
    {
        net_protocol.S2CKingPowerVSList message = msg.DeSerializeProtocol<net_protocol.S2CKingPowerVSList>();
        Client.DoKingPowerVSList(message);
    }

    void HandleKingPowerRemainTime(CNetRecvMsg msg)
    {
        net_protocol.S2CKingPowerTime message = msg.DeSerializeProtocol<net_protocol.S2CKingPowerTime>();
        // The remaining time is written into the cached power info only if it exists.
        // DoUpdateKingPowerTime runs either way.
        if (Client.GVGMgr.kingPowerInfo != null)
        {
            Client.GVGMgr.kingPowerInfo.timecount = message.timecount;
        }
        Client.DoUpdateKingPowerTime(message.timecount);
    }

    void HandlePetSkillEmbed(CNetRecvMsg msg)
    {
        net_protocol.S2CPetSkillEmAc s2c = msg.DeSerializeProtocol<net_protocol.S2CPetSkillEmAc>();
        // The skill list goes to the pet currently being viewed, not to a pet looked up by an id
        // in the message.
        Pet pet = Client.PetMgr.GetViewPetItem();
        pet.PetSkillList = s2c.pet.petSkillList;
        Client.DoPetSkillRefresh(s2c.slot);
    }

    void HandlePetSkillLock(CNetRecvMsg msg)
    {
        net_protocol.PBPetSkill s2c = msg.DeSerializeProtocol<net_protocol.PBPetSkill>();
        // The lock state is applied to the viewed pet's active skill list, matched by slot.
        PBPetSkillList skillList = Client.PetMgr.GetViewPetItem().GetActivePetSkillList();
        int cnt = skillList.petSkill.Count;

        for (int i = 0; i < cnt; ++i)
        {
            if (s2c.slot == skillList.petSkill[i].slot)
            {
                skillList.petSkill[i].isLocked = s2c.isLocked;
            }
        }
        Client.DoPetSkillLock();
    }

    void HandleRuneLock(CNetRecvMsg msg)
    {
        net_protocol.S2CRuneSlot s2c = msg.DeSerializeProtocol<net_protocol.S2CRuneSlot>();
        CItem item = null;
        // FindItem leaves item null when the id is unknown. Then no slot changes, but DoRuneLock
        // still runs.
        Client.ItemCollector.FindItem(s2c.equip_item_id,out item);
        
        if (item != null)
        {
            for (int i = 0; i < item.Rune_slots.Count; i++)
            {
                // Rune slots are matched by slot number, and only the lock flag is copied.
                if (item.Rune_slots[i].slot == s2c.rune_slot.slot)
                {
                    item.Rune_slots[i].isLock = s2c.rune_slot.isLock;
                }
            }
        }

        Client.DoRuneLock();
    }

    void HandleDisplaySpriteIds(CNetRecvMsg msg)
    {
        net_protocol.S2CDisplaySpriteIds s2c = msg.DeSerializeProtocol<net_protocol.S2CDisplaySpriteIds>();
        Client.FairyMgr.FairyList = s2c.sprite_id;
        // The sprite being displayed also becomes the selected one, so the list UI opens with it
        // chosen.
        Client.FairyMgr.DisplaySpriteID = s2c.display_sprite;
        Client.FairyMgr.SelectFairy = s2c.display_sprite;
        Client.DoUINodeShow("FairyUIList",true);
    }

    void HandleGetGvgSupportResoult(CNetRecvMsg msg)
    {
        net_protocol.S2CKingMaterialList s2c = msg.DeSerializeProtocol<net_protocol.S2CKingMaterialList>();
        // Resource data is refreshed in GVGMgr before the static GVGSystemManager gets the result.
        if (s2c != null && Client.GVGMgr != null)
        {
            Client.GVGMgr.RefreshGvgResData(s2c);
            GVGSystemManager.DoGetSupportResoult(s2c);
        }
    }

    void HandleGvgCheckSupportAward(CNetRecvMsg msg)
    {
        net_protocol.S2CKingUnionSupportCheck s2c = msg.DeSerializeProtocol<net_protocol.S2CKingUnionSupportCheck>();
        GVGSystemManager.DoCheckSupportAward(s2c);
    }

    void HandleGetGvgSupportAward(CNetRecvMsg msg)
    {
        net_protocol.PBInt s2c = msg.DeSerializeProtocol<net_protocol.PBInt>();
        GVGSystemManager.DoGetSupportAward(s2c.int_value);
    }

    void HandleRuneSellBatch(CNetRecvMsg msg)
    {
        net_protocol.PBInt s2c = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The server's count fills the {0} slot of the localized text. These two handlers pass 0
        // as the last tip argument, where most handlers here pass 1.
        string str = string.Format(CDataMgr.GetText(EClientText.E_CT_10656), s2c.int_value);
        Client.DoTishiCentre(0, str, 0);
    }

    void HandleGodPowerBreakdown(CNetRecvMsg msg)
    {
        net_protocol.PBInt s2c = msg.DeSerializeProtocol<net_protocol.PBInt>();
        string str = string.Format(CDataMgr.GetText(EClientText.E_CT_10664), s2c.int_value);
        Client.DoTishiCentre(0, str, 0);
    }

    void HandleKingDomLobby(CNetRecvMsg msg)
    {
        net_protocol.S2CKingKingdomLobby s2c = msg.DeSerializeProtocol<net_protocol.S2CKingKingdomLobby>();
        Client.GVGMgr.m_KingDom = s2c;
        Client.DoUpdateKingDomLobby();
    }

    void HandleKingDomName(CNetRecvMsg msg)
    {
        net_protocol.PBString s2c = msg.DeSerializeProtocol<net_protocol.PBString>();
        // The name is applied only when the lobby is cached. Inside that check, the player's own
        // kingdom is renamed too, and the notification runs only in that case.
        if (Client.GVGMgr.m_KingDom != null)
        {
            Client.GVGMgr.m_KingDom.kingdomName = s2c.str_value;
            if (Client.GVGMgr.m_MyKingDom != null)
            {
                Client.GVGMgr.m_MyKingDom.name = s2c.str_value;
            }
            Client.DoUpdateKingDomName(s2c.str_value);
        }
    }

    void HandleKingDomDesc(CNetRecvMsg msg)
    {
        net_protocol.PBString s2c = msg.DeSerializeProtocol<net_protocol.PBString>();
        // Unlike the name handler, the description notification runs even when no lobby is cached.
        if (Client.GVGMgr.m_KingDom != null)
        {
            Client.GVGMgr.m_KingDom.desc = s2c.str_value;
        }
        Client.DoUpdateKingDomIntro(s2c.str_value);
    }

    void HandleKingPowerSupport(CNetRecvMsg msg)
    {
        net_protocol.S2CKingPowerInfo message = msg.DeSerializeProtocol<net_protocol.S2CKingPowerInfo>();
        Client.GVGMgr.kingPowerInfo = message;
        Client.DoUpdateKingPowerSupport();
    }

    void HandleGetActiveYearData(CNetRecvMsg msg)
    {
        net_protocol.C2SActivityApplyContent message = msg.DeSerializeProtocol<net_protocol.C2SActivityApplyContent>();
        Client.DoGetActiveYearData(message);
    }

    void HandleGetActiveYearApplay(CNetRecvMsg msg)
    {
        net_protocol.PBInt message = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.DoGetActiveYearApplay(message.int_value);
    }

    void HandleGangPVELevelUp(CNetRecvMsg msg)
    {
        net_protocol.S2CGangPveLvlUp message = msg.DeSerializeProtocol<net_protocol.S2CGangPveLvlUp>();
        net_protocol.PBGang gang = Client.gangManager.CurGang;
        net_protocol.PBGangPvebuffs skill = message.pveBuff;
        // The gang and the buff must both be present. If either is missing, none of exp, altar
        // pieces or the skill is updated.
        if (gang == null || skill == null)
        {
            return;
        }
        gang.gang_exp = message.gangExp;
        gang.altar_piece = message.altarPiece;
        // The passive skill is replaced with the level from the message, then the success
        // notification gets the same id and level.
        Client.gangManager.ReplaceGangPassiveSkill(skill.skill_id, skill.level);
        Client.DoGangPassiveSkillUpdateSucc(skill.skill_id, skill.level);
    }

    void HandlePetSkillInherit(CNetRecvMsg msg)
    {
        net_protocol.S2CPetSkillInherit message = msg.DeSerializeProtocol<net_protocol.S2CPetSkillInherit>();
        // Both the source pet and the target pet are found in one pass over the list. For each,
        // the first activated skill list in the message overwrites the local active list.
        List<Pet> pets = Client.PetMgr.PetList;
        int petsCnt = pets.Count;
        for (int j = 0; j < petsCnt; ++j)
        {
            if (pets[j].PetID == message.srcPet.petId)
            {
                PBPetSkillList skillList = pets[j].GetActivePetSkillList();
                for (int i = 0, cnt = message.srcPet.petSkillList.Count; i < cnt; ++i)
                {
                    if (message.srcPet.petSkillList[i].isActivited)
                    {
                        PBPetSkillList temp = message.srcPet.petSkillList[i];
                        List<PBPetSkill> skilII = skillList.petSkill;
                        // The copy runs slot by slot over the local list's length, so the incoming
                        // activated list must have at least that many skills. The lucky value is
                        // copied afterwards.
                        for (int j2 = skilII.Count, i2= 0; i2 < j2; ++i2)
                        {
                            skilII[i2] = temp.petSkill[i2];
                        }
                        skillList.luckyValue = temp.luckyValue;
                        break;
                    }
                }
            }
            if (pets[j].PetID == message.destPet.petId)
            {
                PBPetSkillList skillList = pets[j].GetActivePetSkillList();
                for (int i = 0, cnt = message.destPet.petSkillList.Count; i < cnt; ++i)
                {
                    if (message.destPet.petSkillList[i].isActivited)
                    {
                        PBPetSkillList temp = message.destPet.petSkillList[i];
                        List<PBPetSkill> skilII = skillList.petSkill;
                        for (int j2 = skilII.Count ,i2 = 0; i2 <  j2; ++i2)
                        {
                            skilII[i2] = temp.petSkill[i2];
                        }
                        skillList.luckyValue = temp.luckyValue;
                        break;
                    }
                }
            }
        }
        Client.DoRefreshPetSkillPassUI();
    }
    
    void HandleGangPveAward(CNetRecvMsg msg)
    {
        net_protocol.S2CGangPveAward message = msg.DeSerializeProtocol<net_protocol.S2CGangPveAward>();
        // Unlocked scene and altar pieces are saved only for a cached gang, while DoPveAward
        // always gets the message.
        if (Client.gangManager.CurGang != null)
        {
            Client.gangManager.CurGang.unlocked_scene_id = message.unlockedSceneId;
            Client.gangManager.CurGang.altar_piece = message.alterPiece;
        }
        Client.DoPveAward(message);
    }

    void HandleGangPveRankList(CNetRecvMsg msg)
    {
        net_protocol.S2CGangPveRankList message = msg.DeSerializeProtocol<net_protocol.S2CGangPveRankList>();

        Client.DoGangPveRankList(message);
    }

    void HandleKingGVEUpdate(CNetRecvMsg msg)
    {
        net_protocol.S2CKingGveUpdate message = msg.DeSerializeProtocol<net_protocol.S2CKingGveUpdate>();
        // The cached GVE state is replaced as a whole before DoKingGVEUpdate.
        Client.GVGMgr.m_KingGVE = message.kingGve;
        Client.DoKingGVEUpdate();
    }

    void HandleKingGVEEnterScene(CNetRecvMsg msg)
    {
        net_protocol.PBInt message = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The received int goes straight to the current scene's EnterGVEScene. Nothing is cached
        // here.
        Client.CurrentScene.EnterGVEScene(message.int_value);
    }
}
