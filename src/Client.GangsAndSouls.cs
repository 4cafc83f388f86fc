/*
 * Turns game and network events into callbacks that other screens can subscribe to, using the
 * shared Client singleton. Each delegate type declared here gives the signature for one field on
 * the singleton. Most DoX methods check whether that field has any handlers and, if so, call it
 * with the same arguments. When nothing is subscribed the event is dropped, not queued. A few
 * methods do more than forward. DoSplurge builds a localized broadcast line from text-table
 * entries and shows it. DoSetPlayerBasicInfo caches the shown player's id and name. The
 * market-button pair keeps the m_OpenMarketBtn collection up to date before notifying. The static
 * methods all reach the singleton through Client.Instance or Client.instance, so they depend on
 * that instance existing when they are called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

public partial class Client : Singleton<Client>
{

    /// <summary>
    /// Has the same parameter list as DoSplurge (a role name, an int type, then three strings), so
    /// DoSplurge can be assigned to a field of this type.
    /// </summary>
    public delegate void TipDelegate(string role_name, int type, string param1, string param2, string param3);

    //有人抢红包
    public static void DoSplurge(string role_name, int type, string param1, string param2, string param3)
    {
        // Collects the four text fields in a fixed order: name, then param1, param2 and param3.
        // Later lookups by index into this array mean param1 is index 1 and param2 is index 2.
        string[] originalStringArray = new string[] { role_name, param1, param2, param3 };

        // Counts first so the compacted array can be given its exact size. Null and empty strings
        // are both treated as missing.
        int usefulStringCount = 0;
        //复制消息，并且去除无效的字段
        foreach (string s in originalStringArray)
        {
            if (!string.IsNullOrEmpty(s))
            {
                usefulStringCount++;
            }
        }


        // If every field is null or empty there is nothing to put into the template, so no message
        // is shown and the method returns silently.
        if (usefulStringCount == 0)
        {
            return;
        }

        // With role_name "A", param1 "", param2 "B" and param3 null, the count is 2 and this array
        // ends up as {"A", "B"}. The template's {0} and {1} then receive those two values.
        string[] usefulStringArray = new string[usefulStringCount];
        // Non-empty elements are copied in their original order, and empty ones are skipped.
        int usefulIndex = 0;
        for (int i = 0; i < originalStringArray.Length; i++)
        {
            if (!string.IsNullOrEmpty(originalStringArray[i]))
            {
                usefulStringArray[usefulIndex++] = originalStringArray[i];
            }
        }

        // Picks the template from consecutive text ids, offset by type. Type 1 reads 6201, type 12
        // reads 6212 and type 17 reads 6217. The special cases below only rewrite the arguments,
        // never the template.
        string original_string = CDataMgr.GetText(6201 + (type - 1));
        // Type 12 overwrites slots of the compacted array by index. Those slots match the original
        // positions only when role_name, param1 and param2 are all non-empty, so this type expects
        // all three to be filled.
        if (type == 12)
        {
            // Reads param2 from the original array, not the compacted one, and parses it as an
            // integer. Convert.ToInt32 returns 0 for a null string and throws FormatException for
            // non-numeric text. Values outside 0 to 3 leave slot 2 as the raw param2 text.
            switch (Convert.ToInt32(originalStringArray[2]))
            {
                case 0:
                    // Replaces the numeric code in slot 2 with trimmed display text. Cases 2 and 3
                    // do the same with their own text ids. Trim removes any surrounding whitespace
                    // stored in the table.
                    usefulStringArray[2] = CDataMgr.GetText(4031).Trim();
                    break;
                case 1:
                    usefulStringArray[2] = CDataMgr.GetText(3004).Trim();
                    // Needs a non-null param1. A value of five or more characters has its last
                    // four characters dropped and the rest is inserted into text 5208; for example
                    // "123456" becomes Format(text 5208, "12"). Shorter values stay unchanged in
                    // slot 1.
                    if (originalStringArray[1].Length >= 5)
                    {
                        usefulStringArray[1] = string.Format(CDataMgr.GetText(5208), (originalStringArray[1].ToString().Substring(0, (originalStringArray[1].Length - 4))));
                    }
                    break;
                case 2:
                    usefulStringArray[2] = CDataMgr.GetText(7006).Trim();
                    break;
                case 3:
                    usefulStringArray[2] = CDataMgr.GetText(3005).Trim();
                    break;
            }
        }
        else if (type == 17)
        {
            // For type 17, param1 holds an item type id. It is parsed the same way as above, so
            // null gives 0 and non-numeric text throws.
            int nTypeID = Convert.ToInt32(originalStringArray[1]);
            // Builds a temporary CItem from the type id only to read its display name. The object
            // is not kept after GetName returns.
            CItem pItem = new CItem();
            pItem.Init(nTypeID, 0, 0, string.Empty);
            // The item's name replaces the raw id in slot 1, so the template shows a readable name
            // instead of a number.
            usefulStringArray[1] = pItem.GetName();
        }
        

        // Passes the string[] as the params object[] itself, so {0} is the first non-empty field,
        // {1} the second, and so on. A null provider uses the current culture. A placeholder index
        // beyond the compacted length throws FormatException.
        string finalString = string.Format(null, original_string, usefulStringArray);

        // Hands the finished line to the on-screen notice. DoSplurge returns nothing and keeps no
        // state between calls.
        Client.DoPrettyTishiCentre(0, finalString, 1);
    }


    /// <summary>
    /// Handlers receive the chosen CItem directly. Any filtering of which items qualify is left to
    /// the caller or the handler.
    /// </summary>
    public delegate void SelectGemEquipDelegate(CItem item);

    /// <summary>
    /// Forwards the item to whatever is subscribed to SelectGemEquip on the singleton. With no
    /// subscriber the call does nothing. Most Do methods below follow the same check-then-invoke
    /// shape.
    /// </summary>
    public static void DoSelectGemEquip(CItem item)
    {
        if (Client.Instance.SelectGemEquip != null)
        {
            Client.Instance.SelectGemEquip(item);
        }
    }
    public static void DoSelectEquip(CItem item)
    {
    }


    /// <summary>
    /// Carries no data. Handlers of a gem merge must read any state they need themselves.
    /// </summary>
    public delegate void GemMergeDelegate();

    //宝石合成后的刷新事件
    public static void DoGemMerge()
    {
        // Invoking a multicast delegate runs every handler added to the field, in the order they
        // were added. If one handler throws, the rest do not run and the exception reaches the
        // caller of DoGemMerge.
        if (Client.instance.GemMerge != null)
        {
            Client.instance.GemMerge();
        }
    }

    /// <summary>
    /// The item id and slot identify which hole was opened. Neither value is range-checked at this
    /// level.
    /// </summary>
    public delegate void GemMakeSlotDelegate(long itemid, int slot);

    //宝石打洞的刷新事件
    public static void DoGemMakeSlot(long itemid, int slot)
    {
        // Passes itemid and slot through unchanged, so valid slot numbers are set entirely by the
        // sender and the handlers.
        if (Client.instance.GemMakeSlot != null)
        {
            Client.instance.GemMakeSlot(itemid, slot);
        }
    }


    /// <summary>
    /// The first two parameters are both long: equipment id, then gem item id. Swapping them at a
    /// call site would still compile, so keep this order when calling.
    /// </summary>
    public delegate void GemEmbedDelegate(long eqipid, long itemid, int slot);

    //宝石镶嵌事件
    public static void DoGemEmbed(long eqipid, long itemid, int slot)
    {
        // Hands equipment id, gem id and slot to handlers in exactly the order they arrived.
        if (Client.Instance.GemEmbed != null)
        {
            Client.Instance.GemEmbed(eqipid, itemid, slot);
        }
    }


    /// <summary>
    /// Identifies the removed gem only by equipment id and slot, not by the gem's own item id.
    /// </summary>
    public delegate void GemUnLoadDelegate(long equipid, int slot);

    //卸宝石事件
    public static void DoGemUnLoad(long equipid, int slot)
    {
        // The equipment id and slot are forwarded unchanged to the GemUnLoad handlers.
        if (Client.Instance.GemUnLoad != null)
        {
            Client.Instance.GemUnLoad(equipid, slot);
        }
    }


    public delegate void UpdateStarProDelegate();

    //装备升星改变等价变化
    public static void DoUpdateStarPro()
    {
        // Sends no data. Handlers re-read the star values themselves.
        if (Client.instance.UpdateStarPro != null)
        {
            Client.instance.UpdateStarPro();
        }
    }




    /// <summary>
    /// The field invoked for this delegate is UpdateRuneStone, while its Do method is named
    /// DoRuneStoneChange. Search by the field name when tracing subscribers.
    /// </summary>
    public delegate void UpdateRuneStoneDelegate();

    //符文背包宝石发生变化
    public static void DoRuneStoneChange()
    {
        // Runs the UpdateRuneStone handlers if any are registered; otherwise the change goes
        // unannounced.
        if (Client.instance.UpdateRuneStone != null)
        {
            Client.instance.UpdateRuneStone();
        }
    }



    public delegate void UpdateRuneOpenSizeDelegate();

    //背包开放格子，兑换开放栏规则发生变化
    public static void DoRuneOpenSizeChange()
    {
        // Announces that the open-slot rules changed. This field is separate from
        // RuneBagSizeChanged further down, so subscribing to one does not deliver the other.
        if (Client.instance.UpdateRuneOpenSize != null)
        {
            Client.instance.UpdateRuneOpenSize();
        }
    }

    public delegate void RuneUpdateDelegate(int flag);

    //符文操作刷新
    public static void DoRuneUpdate(int flag = 0)
    {
        // Callers that omit flag send 0. The meaning of any other value is decided by the
        // RuneUpdate handlers.
        if (Client.instance.RuneUpdate != null)
        {
            Client.instance.RuneUpdate(flag);
        }
    }


    /// <summary>
    /// Pairs the item with an Enum_XiLianType value, so a single handler can tell apart the
    /// different kinds of operation on the same item.
    /// </summary>
    public delegate void RuneXiLianDelegate(CItem item, Enum_XiLianType type);

    //洗练操作刷新
    public static void DoXiLian(CItem item, Enum_XiLianType type)
    {
        if (Client.instance.RuneXiLian != null)
        {
            // The item reference is passed as is, so handlers work on the same CItem object the
            // caller holds.
            Client.instance.RuneXiLian(item, type);
        }
    }


    public delegate void RuneHeritageDelegate(CItem item);

    //符文遗传成功后的刷新
    public static void DoHeritage(CItem item)
    {
        if (Client.instance.RuneHeritage != null)
        {
            // Runs the RuneHeritage handlers with the resulting item.
            Client.instance.RuneHeritage(item);
        }
    }



    public delegate void BtnEnableDelegate();

    //按钮集中设置
    public static void DoBtnEnable()
    {
        // Sends no data. Each BtnEnable handler sets its own buttons' state.
        if (Client.instance.BtnEnable != null)
        {
            Client.instance.BtnEnable();
        }
    }


    public delegate void AwardVipGainDelegate(int lv);

    //奖励领取后刷新VIP等级领取的查询和状态
    public static void DoAwardVipGain(int lv)
    {
        if (Client.instance.AwardVipGain != null)
        {
            // Hands the VIP level to handlers. No bounds check is made on lv here.
            Client.instance.AwardVipGain(lv);
        }
    }

    public delegate void SkillUnloadDelegate(int skillId);

    //发生技能卸载的事件
    public static void DoSkillUnload(int skillId)
    {
        if (Client.instance.SkillUnload != null)
        {
            // Forwards the id of the skill that was unloaded.
            Client.instance.SkillUnload(skillId);
        }
    }



    public delegate void SetFriendListDelegate();

    //修改好友列表
    public static void DoSetFriendList()
    {
        // Sends no data. Handlers rebuild their friend lists from state they read themselves.
        if (Client.instance.SetFriendList != null)
        {
            Client.instance.SetFriendList();
        }
    }

    public delegate void FriendBroadCastDelegate();

    //好友推送
    public static void DoFriendBroadCast()
    {
        if (Client.instance.FriendBroadCast != null)
        {
            Client.instance.FriendBroadCast();
        }
    }

    public delegate void RefreshFriendDataDelegate();

    //刷新好友数据（滑动刷新用）
    public static void DoRefreshFriendData()
    {
        // Sends no arguments. Handlers decide for themselves which rows to reload.
        if (Client.instance.RefreshFriendData != null)
        {
            Client.instance.RefreshFriendData();
        }
    }

    /// <summary>
    /// PlayerBasicInfoForShow supplies the RoleId and Name read by DoSetPlayerBasicInfo.
    /// </summary>
    public delegate void SetPlayerBasicInfoDelegate(PlayerBasicInfoForShow playerInfo);

    //存储玩家基本信息
    public static void DoSetPlayerBasicInfo(PlayerBasicInfoForShow playerInfo)
    {
        // Caches the shown player's role id and name on the singleton before notifying, so these
        // fields update even when no handler is subscribed. A null playerInfo throws at this line,
        // before any handler runs.
        Client.instance.CurFlowerPresentRole = playerInfo.RoleId;
        Client.instance.CurFlowerPresentName = playerInfo.Name;
        if (Client.instance.SetPlayerBasicInfo != null)
        {
            // Handlers run after the cache update, so they can already read CurFlowerPresentRole
            // and CurFlowerPresentName.
            Client.instance.SetPlayerBasicInfo(playerInfo);
        }
    }

    /// <summary>
    /// The delegate type is SetDriendDetialDelegate, but the field invoked is SetFriendDetial. The
    /// names are kept exactly as spelled.
    /// </summary>
    public delegate void SetDriendDetialDelegate(S2CFriendDetail detial);

    //存储（搜索）好友详细信息
    public static void DoSetFriendDetial(S2CFriendDetail detial)
    {
        if (Client.instance.SetFriendDetial != null)
        {
            Client.instance.SetFriendDetial(detial);
        }
    }

    public delegate void ShowFriendDetialDelegate(PlayerBasicInfoForShow playerInfo, S2CFriendDetail detial);

    //显示好友详细界面
    public static void DoShowFriendDetial(PlayerBasicInfoForShow playerInfo, S2CFriendDetail detial)
    {
        // Delivers the basic info and the detail message together in one call to each
        // ShowFriendDetial handler.
        if (Client.instance.ShowFriendDetial != null)
        {
            Client.instance.ShowFriendDetial(playerInfo, detial);
        }
    }

    public delegate void GangShopDataGetDelegate();

    //获取帮派商店数据
    public static void DoGangShopDataGet()
    {
        if (Client.instance.GangShopDataGet != null)
        {
            Client.instance.GangShopDataGet();
        }
    }

    /// <summary>
    /// pos is forwarded unchanged. The shop slot it points to is resolved by the handler.
    /// </summary>
    public delegate void GangShopChargeDelegate(int pos);

    //帮派商店购买商品
    public static void DoGangShopCharge(int pos)
    {
        if (Client.instance.GangShopCharge != null)
        {
            Client.instance.GangShopCharge(pos);
        }
    }

    public delegate void PvPRankDelegate(int rank);

    //PvP数据刷新
    public static void DoPvPRank(int rank)
    {
        if (Client.instance.PvPRank != null)
        {
            // Forwards the rank value unchanged.
            Client.instance.PvPRank(rank);
        }
    }

    /// <summary>
    /// The awards list is passed by reference. Handlers see, and could change, the same list object
    /// the caller holds.
    /// </summary>
    public delegate void DailyAwardDrawDelegate(int type, List<PBAward> awards);

    //每日领取结果
    public static void DoDailyAwardDraw(int type, List<PBAward> awards)
    {
        if (Client.instance.DailyAwardDraw != null)
        {
            // The type and awards are given to each DailyAwardDraw handler in the same call.
            Client.instance.DailyAwardDraw(type, awards);
        }
    }




    /// <summary>
    /// The gang notifications from here to GangMainBtnInfoRefresh carry no arguments. Handlers read
    /// gang data on their own after being told something changed.
    /// </summary>
    public delegate void GangGetDelegate();
    public static void DoGangGet()
    {
        if (Client.instance.GangGet != null)
        {
            // Runs the GangGet handlers if any are subscribed.
            Client.instance.GangGet();
        }
    }


    public delegate void GangMemberListDelegate();
    public static void DoGangMemberList()
    {
        if (Client.instance.GangMemberList != null)
        {
            Client.instance.GangMemberList();
        }
    }

    public delegate void GangRefreshMemberListDelegate();
    public static void DoGangRefreshMemberList()
    {
        if (Client.instance.GangRefreshMemberList != null)
        {
            // Separate from GangMemberList above, so a screen that needs both the initial list and
            // later refreshes must subscribe to both fields.
            Client.instance.GangRefreshMemberList();
        }
    }

    public delegate void GangRefreshBasicInfoDelegate();
    public static void DoGangRefreshBasicInfo()
    {
        if (Client.instance.GangRefreshBasicInfo != null)
        {
            Client.instance.GangRefreshBasicInfo();
        }
    }


    public delegate void GangRefreshDonateListDelegate();
    public static void DoGangRefreshDonateList()
    {
        if (Client.instance.GangRefreshDonateList != null)
        {
            Client.instance.GangRefreshDonateList();
        }
    }


    public delegate void GangMyContriChangeDelegate();
    public static void DoGangMyContriChange()
    {
        if (Client.instance.GangMyContriChange != null)
        {
            // Sends no data when the player's own contribution changes.
            Client.instance.GangMyContriChange();
        }
    }



    public delegate void GangListDelegate();
    public static void DoGangList()
    {
        if (Client.instance.GangList != null)
        {
            Client.instance.GangList();
        }
    }


    public delegate void GangMessageListDelegate();
    public static void DoGangMessageList()
    {
        if (Client.instance.GangMessageList != null)
        {
            Client.instance.GangMessageList();
        }
    }






    public delegate void GangApplyJoinDelegate();
    /// <summary>
    /// The method is spelled DoAppltJoin, while the field it invokes is GangApplyJoin. Callers use
    /// the method name as spelled.
    /// </summary>
    public static void DoAppltJoin()
    {
        if (Client.instance.GangApplyJoin != null)
        {
            Client.instance.GangApplyJoin();
        }
    }



    public delegate void GangRejectJoinDelegate();

    /// <summary>
    /// Invokes GangRejectJoin. The rejected request is not identified in the call.
    /// </summary>
    public static void DoRejectJoin()
    {
        if (Client.instance.GangRejectJoin != null)
        {
            Client.instance.GangRejectJoin();
        }
    }



    public delegate void GangEnterContriButeDelegate();

    /// <summary>
    /// Invokes GangEnterContriBute, matching the delegate's spelling.
    /// </summary>
    public static void DoEnterContriBute()
    {
        if (Client.instance.GangEnterContriBute != null)
        {
            Client.instance.GangEnterContriBute();
        }
    }

    public delegate void EnterPrayDelegate();
    public static void DoEnterPray()
    {
        // Runs the EnterPray handlers.
        if (Client.instance.EnterPray != null)
        {
            Client.instance.EnterPray();
        }
    }



    public delegate void RefreshPrayListDelegate();

    /// <summary>
    /// Runs the RefreshPrayList handlers.
    /// </summary>
    public static void DoRefreshPrayList()
    {
        if (Client.instance.RefreshPrayList != null)
        {
            Client.instance.RefreshPrayList();
        }
    }


    public delegate void RefreshGangBuildingListDelegate();

    /// <summary>
    /// The delegate type mentions GangBuilding, but the field invoked is RefreshBuildingList.
    /// </summary>
    public static void DoRefreshGangBuildingList()
    {
        if (Client.instance.RefreshBuildingList != null)
        {
            Client.instance.RefreshBuildingList();
        }
    }


    public delegate void UpgradeGangBuildingDelegate(int bulidingCategory);
    /// <summary>
    /// bulidingCategory is forwarded as given. The spelling matches the delegate declaration above.
    /// </summary>
    public static void DoUpgradeGangBuilding(int bulidingCategory)
    {
        if (Client.instance.UpgradeGangBuilding != null)
        {
            Client.instance.UpgradeGangBuilding(bulidingCategory);
        }
    }





    public delegate void UpgradeGangSkillDelegate(int skillid);
    /// <summary>
    /// Passes the upgraded gang skill id to the handlers.
    /// </summary>
    public static void DoUpgradeGangSkill(int skillid)
    {
        if (Client.instance.UpgradeGangSkill != null)
        {
            Client.instance.UpgradeGangSkill(skillid);
        }
    }

    public delegate void EnterGangShopDelegate();

    /// <summary>
    /// DoEnterShop invokes the EnterGangShop field. The method name leaves out "Gang".
    /// </summary>
    public static void DoEnterShop()
    {
        if (Client.instance.EnterGangShop != null)
        {
            Client.instance.EnterGangShop();
        }
    }


    public delegate void EnterGangBuildingDelegate();

    public static void DoEnterGangBuilding()
    {
        if (Client.instance.EnterGangBuilding != null)
        {
            Client.instance.EnterGangBuilding();
        }
    }


    public delegate void GangDonateSuccessDelegate();
    public static void DoGangDonateSuccess()
    {
        if (Client.instance.GangDonateSuccess != null)
        {
            // Sends no data after a successful gang donation.
            Client.instance.GangDonateSuccess();
        }
    }


    public delegate void GangPraySuccessDelegate();

    public static void DoGangPraySuccess()
    {
        if (Client.instance.GangPraySuccess != null)
        {
            // Sends no data after a successful gang prayer.
            Client.instance.GangPraySuccess();
        }
    }

    public delegate void RefreshGangListDelegate();
    public static void DoRefreshGangList()
    {
        if (Client.instance.RefreshGangList != null)
        {
            // Separate from GangList above. Each field reaches only the handlers added to it.
            Client.instance.RefreshGangList();
        }
    }

    public delegate void GangMainBtnInfoRefreshDelegate();
    public static void DoGangMainBtnInfoRefresh()
    {
        if (Client.instance.GangMainBtnInfoRefresh != null)
        {
            // Runs the GangMainBtnInfoRefresh handlers.
            Client.instance.GangMainBtnInfoRefresh();
        }
    }



    public delegate void AwardFranchiseGainDelegate();
    public static void DoAwardFranchiseGain()
    {
        if (Client.instance.AwardFranchiseGain != null)
        {
            // Runs the AwardFranchiseGain handlers, with no data.
            Client.instance.AwardFranchiseGain();
        }
    }


    /// <summary>
    /// Handlers receive the whole PlayerAttr object and pick out whatever activity state they need.
    /// </summary>
    public delegate void ActivityChangeStateDelegate(PlayerAttr attr);
    public static void DoActivityChangeState(PlayerAttr attr)
    {
        if (Client.instance.ActivityChangeState != null)
        {
            Client.instance.ActivityChangeState(attr);
        }
    }


    public delegate void ActivityStartDelegate(int activityid);
    /// <summary>
    /// The method is spelled DoAcitivityStart, while the field it invokes is ActivityStart.
    /// </summary>
    public static void DoAcitivityStart(int activityid)
    {
        if (Client.instance.ActivityStart != null)
        {
            Client.instance.ActivityStart(activityid);
        }
    }


    public delegate void ActivityEndDelegate(int activityid);
    public static void DoActivityEnd(int activityid)
    {
        // Forwards the id of the activity that ended.
        if (Client.instance.ActivityEnd != null)
        {
            Client.instance.ActivityEnd(activityid);
        }
    }


    public delegate void RuneBagSizeChangedDelegate();
    public static void DoRuneBagSizeChanged()
    {
        // A separate event from UpdateRuneOpenSize. Each fires only its own subscribers.
        if (Client.Instance.RuneBagSizeChanged != null)
        {
            Client.Instance.RuneBagSizeChanged();
        }
    }



    public delegate void BuySceneCountDelegate();
    public static void DoBuySceneCount()
    {
        // Runs the BuySceneCount handlers, with no data.
        if (Client.Instance.BuySceneCount != null)
        {
            Client.Instance.BuySceneCount();
        }
    }


    public delegate void TipsBtnBuySuccessDelegate();
    public static void DoTipsBtnBuySuccess()
    {
        if (Client.Instance.TipsBtnBuySuccess != null)
        {
            // Runs the TipsBtnBuySuccess handlers.
            Client.Instance.TipsBtnBuySuccess();
        }
    }





    public delegate void CloseFriendMenuDelegate();
    public static void DoCloseFriendMenu()
    {
        if (Client.Instance.CloseFriendMenu != null)
        {
            // Runs the CloseFriendMenu handlers.
            Client.Instance.CloseFriendMenu();
        }
    }


    public delegate void LoginInOtherPlaceDelegate();
    public static void DoLoginInOtherPlace()
    {
        if (Client.Instance.LoginInOtherPlace != null)
        {
            // Sends no data. What to do after a login from another place is decided by the
            // handlers.
            Client.Instance.LoginInOtherPlace();
        }
    }



    public delegate void VersionChangeDelegate();
    /// <summary>
    /// Method name DoVesionChange; the field it invokes is VersionChange.
    /// </summary>
    public static void DoVesionChange()
    {
        if (Client.Instance.VersionChange != null)
        {
            Client.instance.VersionChange();
        }
    }


    public delegate void RoomPingNotifyDelegate(long roleid, int time);
    /// <summary>
    /// Unlike its neighbours, this is an instance method that reads RoomPingNotify on this object.
    /// It must be called on an instance such as Client.Instance, not through the type.
    /// </summary>
    public void DoRoomPingNotify(long roleid, int time)
    {
        if (RoomPingNotify != null)
        {
            // Forwards the role id and time value exactly as received.
            RoomPingNotify(roleid, time);
        }
    }




    public delegate void BindSuccessDelegate();
    public static void DoBindSuccess()
    {
        if (Client.Instance.BindSuccess != null)
        {
            // Runs the BindSuccess handlers.
            Client.instance.BindSuccess();
        }   
    }


    public delegate void SetHpDelegate(int count);
    public static void DoSetHp(int count)
    {
        if (Client.instance.SetHp != null)
        {
            // Forwards count unchanged.
            Client.instance.SetHp(count);
        }
    }



    /// <summary>
    /// Takes seven int parameters in a fixed order. Because all of them are int, swapping two at a
    /// call site would compile without warning.
    /// </summary>
    public delegate void MoveBoatDelegate(int pos, int boultNum, int awardValue, int hp, int buff, int buffAward, int endBtach);
    public static void DoMoveBoat(int pos, int boultNum, int awardValue, int hp, int buff, int buffAward, int endBtach)
    {
        if (Client.Instance.MoveBoat != null)
        {
            // Passes all seven values through in declaration order.
            Client.Instance.MoveBoat(pos, boultNum, awardValue, hp, buff, buffAward, endBtach);
        }
    }


    /// <summary>
    /// Static helper that sends any object to Unity's Debug.Log, which logs its string form.
    /// DoHardening below uses it.
    /// </summary>
    public static void print(object message)
    {
        Debug.Log(message);
    }

    public delegate void HardeningDelegate(int process, int issuc, List<PBAward> awards);
    public static void DoHardening(int process, int issuc, List<PBAward> awards)
    {
        // When nothing is subscribed, neither the handlers nor the log line below run.
        if (Client.Instance.Hardening != null)
        {
            Client.Instance.Hardening(process, issuc, awards);
            // The log line runs only after every handler has returned, and it reads countTime from
            // the singleton at that moment.
            print("Client.Instance.Hardening "+Client.Instance.countTime);
        }
    }


    public delegate void EnchantPowerDelegate(int process, int enchantPower, int type);
    public static void DoEnchantPower(int process, int enchantPower, int type)
    {
        if (Client.Instance.EnchantPower != null)
        {
            // Forwards process, enchantPower and type in that order.
            Client.Instance.EnchantPower(process, enchantPower, type);
        }
    }

    //分解水晶
    public static void DoEnchantCrystalBreakDown(int enchantPower)
    {
        // Crystal breakdown has no event of its own. It reuses EnchantPower, so handlers must tell
        // it apart by the values passed.
        if (Client.Instance.EnchantPower != null)
        {
            // Sends process 0 and type 1 together with the new enchantPower. An EnchantPower
            // handler receives these as (0, enchantPower, 1).
            Client.Instance.EnchantPower(0, enchantPower, 1);
        }
    }


    public delegate void EnchantPieceDelegate(int enchantPiece);
    public static void DoEnchantPiece(int enchantPiece)
    {
        if (Client.instance.EnchantPiece != null)
        {
            // Forwards the enchantPiece count unchanged.
            Client.instance.EnchantPiece(enchantPiece);
        }
    }


    /// <summary>
    /// Mixes one bool with three ints. The three int arguments have to be passed in the declared
    /// order.
    /// </summary>
    public delegate void EnterStoreHouseDelegate(bool buff, int life, int room, int recovery);
    public static void DoEnterStoreHouse(bool buff, int life, int room, int recovery)
    {
        if (Client.Instance.EnterStoreHouse != null)
        {
            // Runs the EnterStoreHouse handlers with all four values.
            Client.Instance.EnterStoreHouse(buff, life, room, recovery);
        }
    }


    public delegate void CheckAwardStatusDelegate(int number);
    public static void DoCheckAwardStatus(int number)
    {
        if (Client.Instance.CheckAwardStatus != null)
        {
            // Forwards number to the CheckAwardStatus handlers.
            Client.Instance.CheckAwardStatus(number);
        }
    }


    public delegate void ChangePwdSuccessDelegate();
    public static void DoChangePwdSuccess()
    {
        if (Client.Instance.ChangePwdSuccess != null)
        {
            // Runs the ChangePwdSuccess handlers, with no data.
            Client.Instance.ChangePwdSuccess();
        }
    }





    /// <summary>
    /// 当游戏符加成功的时候使用
    /// </summary>
    public delegate void ConnectServerOkDelegate();
    public static void DoConnectServerOk()
    {
        if (Client.instance.ConnectServerOk != null)
        {
            // Runs the ConnectServerOk handlers, with no data.
            Client.instance.ConnectServerOk();
        }
    }



    /// <summary>
    /// 领取成功
    /// </summary>
    public delegate void SerialCodeGainDelegate(long activiyuId, string itemCode, int itemNum);
    /// <summary>
    /// The parameter name activiyuId is kept as spelled. All three values go straight to the
    /// handlers.
    /// </summary>
    public static void DoSerialCodeGain(long activiyuId, string itemCode, int itemNum)
    {
        if (Client.instance.SerialCodeGain != null)
        {
            Client.instance.SerialCodeGain(activiyuId, itemCode, itemNum);
        }
    }





    public delegate void CompensationGainDelegate(long activiyuId, string itemCode, int itemNum);
    /// <summary>
    /// Same signature as the serial-code event above, but a separate field, so each has its own
    /// subscribers.
    /// </summary>
    public static void DoCompensationGain(long activiyuId, string itemCode, int itemNum)
    {
        if (Client.instance.CompensationGain != null)
        {
            Client.instance.CompensationGain(activiyuId, itemCode, itemNum);
        }
    }



    public delegate void CompensationQueryDelegate(List<S2CActivityItemQueryResult> results);
    public static void DoCompensationQuery(List<S2CActivityItemQueryResult> results)
    {
        if (Client.instance.CompensationQuery != null)
        {
            // The results list object itself is handed over, not a copy.
            Client.instance.CompensationQuery(results);
        }
    }




    public delegate void ChargeAwardGainDelegate(long activiyuId, string itemCode, int itemNum);
    public static void DoChargeAwardGain(long activiyuId, string itemCode, int itemNum)
    {
        if (Client.instance.ChargeAwardGain != null)
        {
            // Forwards the id, item code and count to the ChargeAwardGain handlers.
            Client.instance.ChargeAwardGain(activiyuId, itemCode, itemNum);
        }
    }


    public delegate void ChargeAwardQueryDelegate(List<S2CActivityItemQueryResult> results);
    public static void DoChargeAwardQuery(List<S2CActivityItemQueryResult> results)
    {
        if (Client.instance.ChargeAwardQuery != null)
        {
            // Passes the query results list to the handlers.
            Client.instance.ChargeAwardQuery(results);
        }
    }


    public delegate void GetRandomNameDelegate(string result);
    /// <summary>
    /// The method is spelled DoGetRandoeName. Its argument Name reaches the GetRandomName handlers
    /// as their result parameter.
    /// </summary>
    public static void DoGetRandoeName(string Name)
    {
        if (Client.instance.GetRandomName != null)
        {
            Client.instance.GetRandomName(Name);
        }
    }




    public delegate void GetSlotMachineStateDelegate(S2CSlotMachineStatus state);
    public static void DoGetSlotMachineState(S2CSlotMachineStatus state)
    {
        if (Client.instance.GetSlotMachineState != null)
        {
            // Forwards the whole status message object.
            Client.instance.GetSlotMachineState(state);
        }
    }


    public delegate void GetSlotMachinePriceDelegate(S2CSlotMachinePrice data);
    public static void DoGetSlotMachinePrice(S2CSlotMachinePrice data)
    {
        if (Client.instance.GetSlotMachinePrice != null)
        {
            // Forwards the price data as received.
            Client.instance.GetSlotMachinePrice(data);
        }
    }




    public delegate void BankBalanceDelegate(int number);
    public static void DoBankBalance(int number)
    {
        if (Client.instance.BankBalance != null)
        {
            // Forwards the balance number.
            Client.instance.BankBalance(number);
        }
    }



    public delegate void BankDrawDelegate();
    public static void DoBankDraw()
    {
        if (Client.instance.BankDraw != null)
        {
            // Runs the BankDraw handlers.
            Client.instance.BankDraw();
        }
    }

    


    public delegate void NetDisconnectDelegate();
    public static void DoDisConnect()
    {
        // Runs the NetDisconnect handlers. Nothing else about the connection is changed here.
        if (Client.Instance.NetDisconnect != null)
        {
            Client.Instance.NetDisconnect();
        }
    }

    public delegate void TotalChargeDelegate();
    public static void DoTotalCharge()
    {
        if (Client.instance.TotalCharge != null)
        {
            // Runs the TotalCharge handlers.
            Client.instance.TotalCharge();
        }
    }




    public delegate void TigerStopRollDelegate();
    public static void DoTigerStopRoll()
    {
        if (Client.instance.TigerStopRoll != null)
        {
            // Runs the TigerStopRoll handlers.
            Client.instance.TigerStopRoll();
        }
    }



    public delegate void GetAuthurMapLogDelegate(List<S2CAuthurMapAward> awards);
    public static void DoGetAuthurMapLog(List<S2CAuthurMapAward> awards)
    {
        if (Client.instance.GetAuthurMapLog != null)
        {
            // GetAuthurMapLog and GetAuthurMapSumLog share a signature but are separate fields.
            Client.instance.GetAuthurMapLog(awards);
        }
    }


    public delegate void GetAuthurMapSumLogDelegate(List<S2CAuthurMapAward> awards);
    public static void DoGetAuthurMapSumLog(List<S2CAuthurMapAward> awards)
    {
        if (Client.instance.GetAuthurMapSumLog != null)
        {
            // Passes the award list object to the sum-log handlers.
            Client.instance.GetAuthurMapSumLog(awards);
        }
    }


    public delegate void GangBattleEnterDelegate();
    public static void DoGangBattleEnter()
    {
        if (Client.instance.GangBattleEnter != null)
        {
            Client.instance.GangBattleEnter();
        }
    }


    public delegate void gangBattleEnterNotifyDelegate();
    /// <summary>
    /// The method is spelled DogangBattleEnterNotify, with a lowercase "g", and invokes
    /// GangBattleEnterNotify.
    /// </summary>
    public static void DogangBattleEnterNotify()
    {
        if (Client.instance.GangBattleEnterNotify != null)
        {
            Client.instance.GangBattleEnterNotify();
        }
    }


    public delegate void GangBattleQuitNotifyDelegate(long sessid);
    public static void DoGangBattleQuitNotify(long sessid)
    {
        if (Client.instance.GangBattleQuitNotify != null)
        {
            // Forwards the session id sessid unchanged.
            Client.instance.GangBattleQuitNotify(sessid);
        }
    }



    public delegate void GangBattleStateDelegate(PlayerAttr player);
    public static void DoGangBattleState(PlayerAttr player)
    {
        if (Client.instance.GangBattleState != null)
        {
            // Handlers receive the player's PlayerAttr as given.
            Client.instance.GangBattleState(player);
        }
    }


    public delegate void GangBattlePvpEndDelegate();
    public static void DoGangBattlePvpEnd()
    {
        if (Client.instance.GangBattlePvpEnd != null)
        {
            Client.instance.GangBattlePvpEnd();
        }
    }




    public delegate void GangBattlePlayerListDelegate(S2CGangBattlePlayerList list);
    public static void DoGangBattlePlayerList(S2CGangBattlePlayerList list)
    {
        if (Client.instance.GangBattlePlayerList != null)
        {
            // The player list message is handed over whole.
            Client.instance.GangBattlePlayerList(list);
        }
    }


    public delegate void GangBattleKillOffPlayerDelegate(PBLong roleid);
    /// <summary>
    /// The role id arrives wrapped in a PBLong and is passed on without being unwrapped.
    /// </summary>
    public static void DoGangBattleKillOffPlayer(PBLong roleid)
    {
        if (Client.instance.GangBattleKillOffPlayer != null)
        {
            Client.instance.GangBattleKillOffPlayer(roleid);
        }
    }


    public delegate void GangBattleFightDelegate();
    public static void DoGangBattleFight()
    {
        if (Client.instance.GangBattleFight != null)
        {
            Client.instance.GangBattleFight();
        }
    }



    public delegate void GangBattleFightCountDownDelegate();
    public static void DoGangBattleFightCountDown()
    {
        if (Client.instance.GangBattleFightCountDown != null)
        {
            // Runs the GangBattleFightCountDown handlers.
            Client.instance.GangBattleFightCountDown();
        }
    }


    public delegate void GangBattleAwardDelegate();
    public static void DoGangBattleAward()
    {
        if (Client.instance.GangBattleAward != null)
        {
            // Sends no data.
            Client.instance.GangBattleAward();
        }
    }








    public delegate void VipSingleStartDelegate(int awardType, long awardCount, bool isContinue);
    public static void DoVipSingleStart(int awardType, long awardCount, bool isContinue)
    {
        if (Client.instance.VipSingleStart != null)
        {
            // Forwards the award type, count and continue flag in order.
            Client.instance.VipSingleStart(awardType, awardCount, isContinue);
        }
    }


    public delegate void TigerLogDelegate(List<S2CSlotAward> awards);
    public static void DoTigerLog(List<S2CSlotAward> awards)
    {
        if (Client.instance.TigerLog != null)
        {
            // Forwards the slot award list.
            Client.instance.TigerLog(awards);
        }
    }



    public delegate void AutoRideStartDelegate();
    public static void DoAutoRideStart()
    {
        if (Client.instance.AutoRideStart != null)
        {
            // AutoRideStart carries no data, while AutoRideEnd below delivers the collected
            // awards.
            Client.instance.AutoRideStart();
        }
    }


    public delegate void AutoRideEndDelegate(List<S2CAuthurMapAward> awards);
    public static void DoAutoRideEnd(List<S2CAuthurMapAward> awards)
    {
        if (Client.instance.AutoRideEnd != null)
        {
            // Passes the award list collected during the ride.
            Client.instance.AutoRideEnd(awards);
        }
    }


    public delegate void AutoBtnOpenDelegate(bool isOpen);
    public static void DoAutoBtnOpen(bool isOpen)
    {
        if (Client.instance.AutoBtnOpen != null)
        {
            // Forwards whether the button should be open.
            Client.instance.AutoBtnOpen(isOpen);
        }
    }


    public delegate void OpenShopDelegate(int type);
    public static void DoOpenShop(int type)
    {
        if (Client.instance.OpenShop != null)
        {
            // Forwards the shop type.
            Client.instance.OpenShop(type);
        }
    }



    public delegate void StarUpgradeDelegate(PBStar data);
    public static void DoStarUpgrade(PBStar data)
    {
        if (Client.instance.StarUpgrade != null)
        {
            // Forwards the PBStar data as received.
            Client.instance.StarUpgrade(data);
        }
    }


    public delegate void ChargeOrderDelegate(string order);
    public static void DoChargeOrder(string order)
    {
        if (Client.instance.ChargeOrder != null)
        {
            // ChargeOrder and Charge360 both carry only an order string, but they are separate
            // fields with separate subscribers.
            Client.instance.ChargeOrder(order);
        }
    }



    public delegate void Charge360Delegate(string order);
    public static void DoCharge360(string order)
    {
        if (Client.instance.Charge360 != null)
        {
            Client.instance.Charge360(order);
        }
    }



    public delegate void GangTerritoryEnterDelegate(S2CGangBattleTerritoryList data);
    public static void DoGangTerritoryEnter(S2CGangBattleTerritoryList data)
    {
        if (Client.instance.GangTerritoryEnter != null)
        {
            // Forwards the territory list message.
            Client.instance.GangTerritoryEnter(data);
        }
    }


    public delegate void GangTerritoryChangeDelegate(S2CGangBattleTerritory data);
    public static void DoGangTerritoryChange(S2CGangBattleTerritory data)
    {
        if (Client.instance.GangTerritoryChange != null)
        {
            // Forwards a single changed territory.
            Client.instance.GangTerritoryChange(data);
        }
    }


    public delegate void GangTerritoryGetAwardDelegate();
    public static void DoGangTerritoryGetAward()
    {
        if (Client.instance.GangTerritoryGetAward != null)
        {
            Client.instance.GangTerritoryGetAward();
        }
    }


    public delegate void GangBattleBidDelegate(PBGangBattleTerritoryBid data);
    public static void DoGangBattleBid(PBGangBattleTerritoryBid data)
    {
        if (Client.instance.GangBattleBid != null)
        {
            // Forwards the bid data unchanged.
            Client.instance.GangBattleBid(data);
        }
    }


    public delegate void GangBattleSupportDelegate(PBGangBattleTerritorySupport data);
    public static void DoGangBattleSupport(PBGangBattleTerritorySupport data)
    {
        if (Client.instance.GangBattleSupport != null)
        {
            // Forwards the support data unchanged.
            Client.instance.GangBattleSupport(data);
        }
    }


    public delegate void GetGangSupportAwardDelegate();
    public static void DoGetGangSupportAward()
    {
        if (Client.instance.GetGangSupportAward != null)
        {
            Client.instance.GetGangSupportAward();
        }
    }





    public delegate void EquipGhostDelegate(bool flag);
    public static void DoEquipGhost(bool flag)
    {
        if (Client.instance.EquipGhost != null)
        {
            // Forwards the flag unchanged.
            Client.instance.EquipGhost(flag);
        }
    }


    public delegate void EquipPetDelegate(int PetID, int displayPet, long roleid);
    /// <summary>
    /// EquipPet and CityPetChange share the same (PetID, displayPet, roleid) shape but are separate
    /// fields. Subscribing to one does not deliver the other.
    /// </summary>
    public static void DoEquipPet(int PetID, int displayPet, long roleid)
    {
        if (Client.instance.EquipPet != null)
        {
            Client.instance.EquipPet(PetID, displayPet, roleid);
        }
    }



    public delegate void CityPetChangeDelegate(int PetID, int displayPet, long roleid);
    public static void DoCityPetChange(int PetID, int displayPet, long roleid)
    {
        if (Client.instance.CityPetChange != null)
        {
            // Forwards all three values in order.
            Client.instance.CityPetChange(PetID, displayPet, roleid);
        }
    }



    public delegate void SelectedGhostDelegate(List<long> itemIds);
    public static void DoSelectedGhost(List<long> itemIds)
    {
        if (Client.instance.SelectedGhost != null)
        {
            // The list of selected item ids is passed by reference.
            Client.instance.SelectedGhost(itemIds);
        }
    }


    public delegate void GhostMergeDelegate();
    public static void DoGhostMerge()
    {
        if (Client.instance.GhostMerge != null)
        {
            // Runs the GhostMerge handlers.
            Client.instance.GhostMerge();
        }
    }


    public delegate void GhostFastTameStopDelegate();
    public static void DoGhostFastTameStop()
    {
        if (Client.instance.GhostFastTameStop != null)
        {
            // Runs the GhostFastTameStop handlers.
            Client.instance.GhostFastTameStop();
        }
    }


    public delegate void SoulGetContractDelegate();
    public static void DoSoulGetContract()
    {
        if (Client.instance.SoulGetContract != null)
        {
            Client.instance.SoulGetContract();
        }
    }

    public delegate void SoulRefreshDelegate();
    public static void DoSoulRefresh()
    {
        if (Client.instance.SoulRefresh != null)
        {
            Client.instance.SoulRefresh();
        }
    }

    public delegate void SoulSelectDelegate(int pos);
    public static void DoSoulSelect(int pos)
    {
        if (Client.instance.SoulSelect != null)
        {
            // Forwards the selected position.
            Client.instance.SoulSelect(pos);
        }
    }

    public delegate void SoulDeleteDelegate(int pos);
    public static void DoSoulDelete(int pos)
    {
        if (Client.instance.SoulDelete != null)
        {
            // Forwards the position to delete. No range check is made here.
            Client.instance.SoulDelete(pos);
        }
    }

    public delegate void SoulChallengeDelegate(int monster);
    public static void DoSoulChallenge(int monster)
    {
        if (Client.instance.SoulChallenge != null)
        {
            // Forwards the monster value.
            Client.instance.SoulChallenge(monster);
        }
    }


    public delegate void SoulDirectGetDelegate(int monster);
    public static void DoSoulDirectGet(int monster)
    {
        if (Client.instance.SoulDirectGet != null)
        {
            Client.instance.SoulDirectGet(monster);
        }
    }


    public delegate void SoulChallengeWinDelegate(int win, int monsterid);
    public static void DoSoulChallengeWin(int win, int monsterid)
    {
        if (Client.instance.SoulChallengeWin != null)
        {
            // Forwards the win value and the monster id in that order.
            Client.instance.SoulChallengeWin(win, monsterid);
        }
    }


    public delegate void GhostAccretaAwardDelegate(S2CSoulPossess data);
    public static void DoGhostAccretaAward(S2CSoulPossess data)
    {
        if (Client.instance.GhostAccretaAward != null)
        {
            // Forwards the S2CSoulPossess data.
            Client.instance.GhostAccretaAward(data);
        }
    }


    public delegate void GhostOperateSuccessDelegate();
    public static void DoGhostOperateSuccess()
    {
        if (Client.instance.GhostOperateSuccess != null)
        {
            Client.instance.GhostOperateSuccess();
        }
    }


    public delegate void LimitMarketOpenDelegate(int type);
    public static void DoLimitMarketOpen(int type)
    {
        if (Client.instance.LimitMarketOpen != null)
        {
            // Forwards the market type.
            Client.instance.LimitMarketOpen(type);
        }
    }

    public delegate void SetLimitmarketDataDelegate(S2COffshopShow data);
    public static void DoSetLimitmarketData(S2COffshopShow data)
    {
        if (Client.instance.SetLimitmarketData != null)
        {
            Client.instance.SetLimitmarketData(data);
        }
    }

    public delegate void LimitMarketBuyDelegate(int index);
    public static void DoLimitMarketBuy(int index)
    {
        if (Client.instance.LimitMarketBuy != null)
        {
            // Forwards the index of the bought entry.
            Client.instance.LimitMarketBuy(index);
        }
    }

    public delegate void OpenMarketBtnDelegate(E_COST_ACTIVE active);
    /// <summary>
    /// Unlike the plain forwarders, this method updates shared state and may send a request before
    /// any handler runs.
    /// </summary>
    public static void DoOpenMarketBtn(E_COST_ACTIVE active)
    {
        // Stores the enum as its int value before notifying, so handlers that read m_OpenMarketBtn
        // already see this entry.
        Client.instance.m_OpenMarketBtn.Add((int)active);
        // Only value 0 also sends the gift-content request. The request goes out before the
        // OpenMarketBtn handlers run.
        if ((int)active == 0)
        {
            //首次发送协议
            CClientSendMessage.SendGetGiftContentRequest();
        }

        if (Client.instance.OpenMarketBtn != null)
        {
            Client.instance.OpenMarketBtn(active);
        }
    }

    public delegate void HideMarketBtnDelegate(E_COST_ACTIVE active);
    public static void DoHideMarketBtn(E_COST_ACTIVE active)
    {
        // Removes the int form of the value before notifying, the reverse of DoOpenMarketBtn, so
        // handlers see the collection without this entry.
        Client.instance.m_OpenMarketBtn.Remove((int)active);

        if (Client.instance.HideMarketBtn != null)
        {
            Client.instance.HideMarketBtn(active);
        }
    }

    public delegate void OpenLotteryMarketDelegate(S2CAwardshopShow data);
    public static void DoOpenLotteryMarket(S2CAwardshopShow data)
    {
        if (Client.instance.OpenLotteryMarket != null)
        {
            // Forwards the award-shop display data.
            Client.instance.OpenLotteryMarket(data);
        }
    }

    public delegate void BuyLotteryMarketDelegate(S2CAwardshopAward data);
    public static void DoBuyLotteryMarket(S2CAwardshopAward data)
    {
        if (Client.instance.BuyLotteryMarket != null)
        {
            // Forwards the award result.
            Client.instance.BuyLotteryMarket(data);
        }
    }

    public delegate void GetServerTimeStampDelegate(int time);
    public static void DoGetServerTimeStamp(int time)
    {
        if (Client.instance.GetServerTimeStamp != null)
        {
            // Forwards the time stamp as an int.
            Client.instance.GetServerTimeStamp(time);
        }
    }

    public delegate void TLShowDelegate(S2CTLCardList data);
    public static void DoTLShow(S2CTLCardList data)
    {
        if (Client.instance.TLShow != null)
        {
            // TLShow and TLAwardGet both carry an S2CTLCardList but are separate events.
            Client.instance.TLShow(data);
        }
    }

    public delegate void TLOpenDelegate(S2CTLCard data);
    public static void DoTLOpen(S2CTLCard data)
    {
        if (Client.instance.TLOpen != null)
        {
            // Forwards one card.
            Client.instance.TLOpen(data);
        }
    }

    public delegate void TLAwardShowDelegate(S2CTLAwardList data);
    public static void DoTLAwardShow(S2CTLAwardList data)
    {
        if (Client.instance.TLAwardShow != null)
        {
            // Forwards the award list message.
            Client.instance.TLAwardShow(data);
        }
    }

    public delegate void TLAwardGetDelegate(S2CTLCardList data);
    public static void DoTLAwardGet(S2CTLCardList data)
    {
        if (Client.instance.TLAwardGet != null)
        {
            Client.instance.TLAwardGet(data);
        }
    }

    public delegate void FinishedChallengeDelegate(int taskID);
    /// <summary>
    /// The method is spelled DoFinishedChalleneg, while the field it invokes is FinishedChallenge.
    /// </summary>
    public static void DoFinishedChalleneg(int taskID)
    {
        if (Client.instance.FinishedChallenge != null)
        {
            Client.instance.FinishedChallenge(taskID);
        }
    }

    public delegate void EquipSoulDelegate(PlayerAttr player);
    public static void DoEquipSoul(PlayerAttr player)
    {
        if (Client.instance.EquipSoul != null)
        {
            // Forwards the player's PlayerAttr.
            Client.instance.EquipSoul(player);
        }
    }

    public delegate void SoulDisplayDelegate(int display);
    public static void DoSoulDisplay(int display)
    {
        if (Client.instance.SoulDisplay != null)
        {
            // Forwards the display value unchanged.
            Client.instance.SoulDisplay(display);
        }
    }

    public delegate void PetDisplayDelegate(int display);

    /// <summary>
    /// Mirrors DoSoulDisplay but reaches the separate PetDisplay field and its own subscribers.
    /// </summary>
    public static void DoPetDisplay(int display)
    {
        if (Client.instance.PetDisplay != null)
        {
            Client.instance.PetDisplay(display);
        }
    }
}
