/*
 * Handlers for server messages, each turning one received message into a protocol object and
 * passing it to client state on `Client`, followed in most cases by a `Client.Do…` call that
 * refreshes or notifies the UI. The areas covered are field boss scene results and rank, award
 * broadcasts, pet skill luck and activation, totems, rings, seven-day and level gift lists, guild
 * PVE order, gift bags and server time text. Most handlers write fields on managers owned by
 * `Client` before notifying, so listeners see the new values.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public partial class CClientHandleMessage : ILogicHandleMessage
{
    //野外关卡boss战胜利
    private void HandleKingGVEScenePassed(CNetRecvMsg msg)
    {
        //S2CScenePassed
        net_protocol.S2CScenePassed data = msg.DeSerializeProtocol<net_protocol.S2CScenePassed>();
        // The scene-passed data replaces whatever award state the current scene held before.
        Client.CurrentScene.Award = data.sceneAwards;
        Client.CurrentScene.IsAwarded = data.isAwarded;
        Client.CurrentScene.Extra = data.extra;
        Client.CurrentScene.SpriteExp = data.sprite_exp_multiple;
    }

    //野外自己战报排行
    private void HandleKingGVERank(CNetRecvMsg msg)
    {
        net_protocol.S2CKingGveRank data = msg.DeSerializeProtocol<net_protocol.S2CKingGveRank>();
        Client.DoKingGVERankUpdate(data);
    }

    //野外横幅滚动
    private void HandleKingGVEAward(CNetRecvMsg msg)
    {
        //发送获得物品广播
        net_protocol.S2CKingGveAward data = msg.DeSerializeProtocol<net_protocol.S2CKingGveAward>();
        List<net_protocol.PBAward> items = data.awards;
        // A message with no award list produces no banner at all.
        if (items != null)
        {
            int count = items.Count;
            StringBuilder aAwards = new StringBuilder();
            // The text is the prefix followed by each award joined with commas; for three awards
            // A, B and C it reads as prefix then "A,B,C".
            aAwards.Append(CDataMgr.GetText(EClientText.E_CT_3405));
            for (int i = 0; i < count; i++)
            {
                net_protocol.PBAward aAward = items[i];
                aAwards.Append(TigerMachine.BuildStrByAAward(aAward));
                // The comma goes only between entries, so the last award has none after it.
                if (i != count - 1)
                {
                    aAwards.Append(",");
                }
            }
            Client.DoTishiCentre(0, aAwards.ToString(), (int)TishiCentreWinNameEnum.ScrollLine);
        }
    }
    private void HandlePetSkillUseLuckyItem(CNetRecvMsg msg)
    {
        net_protocol.PBInt petSkillLuckyValue = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The server sends the new absolute luck value, so the amount used is the difference from
        // the stored value. Example: stored 30, received 45, so 15 is passed to DoUseLuckyStone.
        // The old value must be read before it is overwritten below.
        int nOldValue = Client.PetMgr.GetViewPetItem().GetActivePetSkillList().luckyValue;

        int useValue = petSkillLuckyValue.int_value - nOldValue;
        Client.PetMgr.GetViewPetItem().GetActivePetSkillList().luckyValue = petSkillLuckyValue.int_value;
      
        Client.DoUseLuckyStone(useValue);
    }
    private void HandlePetSkillActive(CNetRecvMsg msg)
    {
        net_protocol.S2CPet addPetSkillData = msg.DeSerializeProtocol<net_protocol.S2CPet>();
        Pet curSelectedPet = Client.PetMgr.GetViewPetItem();
        // The whole skill list is replaced on the pet currently being viewed, not on a pet looked
        // up by id.
        curSelectedPet.PetSkillList = addPetSkillData.petSkillList;


        Client.DoRefreshPetSkillActiveUI((int)ePetSkillActiveOpType.E_ACTIVE_SKILL);
    }

    private void HandlePetSkillSpecialize(CNetRecvMsg msg)
    {
        net_protocol.S2CPet addPetSkillData = msg.DeSerializeProtocol<net_protocol.S2CPet>();
        // Here the pet is found by the id in the message; an unknown id changes nothing, and no UI
        // refresh follows either way.
        Pet pet = Client.PetMgr.FindPet(addPetSkillData.petId);
        if (pet != null)
        {
            pet.PetSkillList = addPetSkillData.petSkillList;
        }
    }

    private void HandleNewYearFire(CNetRecvMsg msg)
    {
        Client.DoNewYearFire();
    }

    private void HandleNewYearGift(CNetRecvMsg msg)
    {
        var n = msg.DeSerializeProtocol<net_protocol.S2CNewYearGift>();
        if (n != null)
            Client.DoNewYearLantern(n.gifts);
    }

    private void HandleNewYearSignSucc(CNetRecvMsg msg)
    {
        var n = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.DoNewYearSignSucc(n.int_value);
    }

    private void HandleNewYearGiftExChangeSucc(CNetRecvMsg msg)
    {
        var l = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Client.DoLanternChangeSucc(l.int_value);
    }

    private void HandleNewTigerBuy(CNetRecvMsg msg)
    {
        var l = msg.DeSerializeProtocol<net_protocol.PBInt>();
            Client.DoNewTigerObtainSucc(l.int_value);
    }

    private void HandlePetSkillActiveBatch(CNetRecvMsg msg)
    {
        net_protocol.S2CPet addPetSkillData = msg.DeSerializeProtocol<net_protocol.S2CPet>();
        Pet curSelectedPet = Client.PetMgr.GetViewPetItem();
        // This is the same update as a single activation, but the UI is told it was a batch.
        curSelectedPet.PetSkillList = addPetSkillData.petSkillList;
    


        Client.DoRefreshPetSkillActiveUI((int)ePetSkillActiveOpType.E_ACTIVE_SKILL_BATCH);
    }

    private void HandlePetSkillAddWish(CNetRecvMsg msg)
    {
        net_protocol.PBInt activeSkillWishValue = msg.DeSerializeProtocol<net_protocol.PBInt>();
        Pet curSelectedPet = Client.PetMgr.GetViewPetItem();
        // The wish value is stored as sent, with no difference computed, unlike the lucky item
        // handler.
        curSelectedPet.GetActivePetSkillList().luckyValue = activeSkillWishValue.int_value;

        Client.DoRefreshPetSkillActiveUI((int)ePetSkillActiveOpType.E_SKILL_WISH);
    }

    //////////////////图滕
    private void HandleTotemActive(CNetRecvMsg msg)
    {
        net_protocol.S2CSpriteTotem totemActive = msg.DeSerializeProtocol<net_protocol.S2CSpriteTotem>();
        // The rate is stored whether or not activation succeeded.
        Client.FairyTotemMgr.curPointRate = totemActive.pro;

        if (totemActive.isSuc)
        {
            // The totem buffer is updated before the success notice, so handlers of that notice
            // see the new totem.
            Client.FairyTotemMgr.UpdateTotemBuffer(totemActive.totemId);
            Client.DoTotemActiveSuccess();
        }
        else
        {
            Client.DoTotemActiveFailed();
        }
    }

    private void HandleTotemMerge(CNetRecvMsg msg)
    {
        net_protocol.S2CSpriteTotemEmble mergeTotem = msg.DeSerializeProtocol<net_protocol.S2CSpriteTotemEmble>();
        Client.DoTotemMergeSuccess(mergeTotem.itemId, mergeTotem.num);
    }

    private void HandleTotemElement(CNetRecvMsg msg)
    {
        net_protocol.PBElementElite totemElements = msg.DeSerializeProtocol<net_protocol.PBElementElite>();
        Client.FairyTotemMgr.UpdateElementNumber(totemElements.type, totemElements.count);
    }

    //////////////圣环
    private void HandleRingInfo(CNetRecvMsg msg)
    {
        net_protocol.S2CRingInfo ringInfo = msg.DeSerializeProtocol<net_protocol.S2CRingInfo>();
        List<net_protocol.PBRing> testList = ringInfo.ringList;
        int nCount = testList.Count;
        // The ring list is cleared and refilled, so it ends up holding exactly the rings in this
        // message.
        Client.MagicRingMgr.RingList.Clear();
        for (int i = 0; i < nCount; i++)
        {
            Client.MagicRingMgr.RingList.Add(testList[i]);
        }
        Client.DoRefreshMagicRing();
    }

    private void HandleRingBreakGemSuc(CNetRecvMsg msg)
    {
        net_protocol.PBInt msgDecode = msg.DeSerializeProtocol<net_protocol.PBInt>();
        // The gem name comes from the item table for MagicRingManager's item id and is shown with
        // the count from the message.
        string sGemName = CDataMgr.Item.GetData<string>(MagicRingManager.GetItemID(), CItemTableField.ItemName);
        string sText = string.Format(CDataMgr.GetText(EClientText.E_CT_14016), sGemName, msgDecode.int_value);
        Client.DoTishiCentre(0, sText, 0);
        Client.DoRingBreakGemSuc();
    }

    private void HandleRingUpdate(CNetRecvMsg msg)
    {
        net_protocol.S2CRingUpdate smallRing = msg.DeSerializeProtocol<net_protocol.S2CRingUpdate>();
        Client.DoUpdateSmallRing(smallRing.ring, smallRing.isCrazy, smallRing.addExp);
    }

    //7日免费礼包
    private void HandleSevenDayAward(CNetRecvMsg msg)
    {
        var s = msg.DeSerializeProtocol<net_protocol.S2C7DayAwardUpdate>();
        // The seven-day list is rebuilt from the message first, so the check below sees the
        // updated entries; once none can be claimed, the circle effect ends.
        Client.LeftActivityMgr.initSevenDayAward(s.elemList);
        Client.DoSevenDayAwardSucc(s.awardId);
        if (!Client.LeftActivityMgr.hasAwardWithSevenDay())
        {
            Client.DoCircleEffectEnd((int)ELeftActivityShow.ELeftActSevenDay);
        }
    }

    //等级礼包
    private void HandleLevelDayAward(CNetRecvMsg msg)
    {
        var l = msg.DeSerializeProtocol<net_protocol.S2CLevelAwardUpdate>();
        Client.LeftActivityMgr.initLevelAward(l.elemList);
        Client.DoLevelAwardSucc(l.awardId);
        if (!Client.LeftActivityMgr.hasAwardWithLevel())
        {
            Client.DoCircleEffectEnd((int)ELeftActivityShow.ELeftActLevelAward);
        }
        else
        {
            // When awards remain, the effect is started only for an award id of zero or below; a
            // positive id leaves the effect as it is.
            if (l.awardId <= 0)
            {
                Client.DoCircleEffectStart((int)ELeftActivityShow.ELeftActLevelAward);
            }
        }
    }

    //帮派降妖下一关
    private void HandleGangPveNextOrder(CNetRecvMsg msg)
    {
        // With no scene control there is nothing to update, so the message is dropped.
        if (GetSceneControl() == null)
            return;

        net_protocol.S2CPveGameSceneOrderStart data = msg.DeSerializeProtocol<net_protocol.S2CPveGameSceneOrderStart>();

        GetSceneControl().InitOrder(GetSceneControl().CurrOrder - 1);
    }

    //双倍礼包
    private void HandleGetDoubleGift(CNetRecvMsg msg)
    {
        net_protocol.PBString pb = msg.DeSerializeProtocol<net_protocol.PBString>();
        // The gift UI is shown before its content is filled in with the text from the message.
        Client.DoUINodeShow("GiftUI", true);
        Client.DoOpenGiftInfo(GiftInfoTypes.DoubleBigGiftBag,pb.str_value);
    }

    //获取服务器本地时间
    public void HandleGetLocalServerTime(CNetRecvMsg msg)
    {
        net_protocol.PBString pb = msg.DeSerializeProtocol<net_protocol.PBString>();
        Client.GetLocalServerTime( pb.str_value );
    }
}
