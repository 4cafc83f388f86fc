/*
 * Drives the game client through scripted server replies and checks friends, flowers, guilds, chat
 * and server notices. Each test class hands GameSession a reply script and enters the hall. It
 * then builds a screen by adding a controller and its widgets to new objects and activates it. It
 * runs the engine until a condition holds, then checks widget texts, the server log, tips and
 * message boxes. The client is a shared singleton, so every class is in one xUnit collection and
 * none of them run in parallel.
 */
using System.Collections.Generic;
using System.IO;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// Friends, flowers, the guild and the gang PVE ranking, from a session in the hall.
/// </summary>
[Collection("Game singletons")]
public class SocialTests : GameSession
{
    /// <summary>
    /// Each line names a client request, with its body type after a colon when it has one, then the
    /// opcode sent back, the reply type and a JSON body, or "-" for none. One request can have
    /// several lines: entering the hall brings both the inventory (3 flowers in slot 0) and the
    /// gang. "$request.x" copies that request field into the reply. The intro and friend-removal
    /// tests rely on this to see their own values come back.
    /// </summary>
    private const string Replies =
        "C2S_ENTER:PBLong S2C_INVENTORY S2CInventory {\"items\":[{\"item_id\":901,\"item_slot\":0,\"item_data\":{\"item_id\":52101,\"item_num\":3,\"die_time\":0}}]}\n"
        + "C2S_FLOWER_GRANT:C2SSendFlower S2C_INVENTORY_DEL_ITEM S2CInventoryDelItem {\"item_id\":901,\"hide_msg\":true,\"destroy\":true}\n"
        + "C2S_FLOWER_GRANT:C2SSendFlower S2C_PRESSENT_FLOWER -\n"
        + "C2S_ENTER:PBLong S2C_GANG_GET PBGang {\"gang_id\":501,\"gang_name\":\"Owls\",\"leader_id\":10002,\"gang_level\":2,\"gang_exp\":300,\"intro\":\"Hunt at dusk\"}\n"
        + "C2S_GANG_GET_MEMBER_DATA:PBLong S2C_GANG_MEMBER_LIST S2CGangMemberList {\"member\":["
        + "{\"gang_id\":501,\"gang_position\":9,\"member_role_id\":10002,\"member_role_name\":\"Ayla\"},"
        + "{\"gang_id\":501,\"gang_position\":0,\"member_role_id\":41,\"member_role_name\":\"Fenn\"}]}\n"
        + "C2S_GANG_APPLY_LIST S2C_GANG_APPLY_LIST S2CGangMemberList {\"member\":[{\"gang_id\":501,\"gang_position\":0,\"member_role_id\":42,\"member_role_name\":\"Gale\"}]}\n"
        + "C2S_GANG_DISBAND S2C_GANG_DISBAND -\n"
        + "C2S_GANG_INTRO_MODIFY:PBString S2C_GANG_CHANGE_INTRO PBString {\"str_value\":\"$request.str_value\"}\n"
        + "C2S_FRIEND_LIST S2C_FRIEND_LIST S2CFriendList {\"friends\":["
        + "{\"roleId\":31,\"role_name\":\"Cato\",\"level\":20,\"occupation\":0,\"upgraded_occupation\":-1,\"is_online\":0},"
        + "{\"roleId\":32,\"role_name\":\"Dara\",\"level\":15,\"occupation\":1,\"upgraded_occupation\":-1,\"is_online\":1,\"gang_name\":\"Owls\"},"
        + "{\"roleId\":33,\"role_name\":\"Edda\",\"level\":30,\"occupation\":2,\"upgraded_occupation\":-1,\"is_online\":1}]}\n"
        + "C2S_FRIEND_ATTR:PBLong S2C_FRIEND_DETIALS S2CFriendDetail {}\n"
        + "C2S_FRIEND_REMOVE:PBLong S2C_REMOVE_FRIEND PBLong {\"long_value\":\"$request.long_value\"}\n"
        + "C2S_FLOWER_LIST:PBInt S2C_FLOWER S2CGrantFlowerList {\"forbid_flag\":2}\n"
        + "C2S_RANK_FLOWER S2C_FOWER_RANK S2CRankListWithRoleData {\"role_rank_index\":612,\"role_rank_value\":45,"
        + "\"rank_data\":{\"rank_type\":5,\"rank_list\":{\"rank_rows\":[{\"obj_id\":51,\"obj_name\":\"Iris\",\"rank_index\":1,\"rank_value\":900},"
        + "{\"obj_id\":10002,\"obj_name\":\"Ayla\",\"rank_index\":2,\"rank_value\":800}]}},"
        + "\"rank_data_extra\":{\"rank_rows\":[{\"obj_id\":52,\"obj_name\":\"Juno\",\"rank_index\":1,\"rank_value\":70}]}}\n"
        + "C2S_FLOWER_GRANT_CHECK_ONLINE:PBLong S2C_FLOWER_CHECK -\n"
        + "C2S_FLOWER_FORBID:PBInt S2C_REFRESH_FLOWER_SEL PBInt {\"int_value\":\"$request.int_value\"}\n"
        + "C2S_GANG_PVE_RANK S2C_GANG_PVE_RANK_LIST S2CGangPveRankList {\"gangPveRank\":["
        + "{\"roleName\":\"Kai\",\"leftPveCount\":1,\"alterPieceSum\":9,\"highestFloor\":4},"
        + "{\"roleName\":\"Lux\",\"leftPveCount\":2,\"alterPieceSum\":3,\"highestFloor\":7},"
        + "{\"roleName\":\"Mae\",\"leftPveCount\":3,\"alterPieceSum\":9,\"highestFloor\":4}]}\n";

    public SocialTests() : base(Replies)
    {
    }

    /// <summary>
    /// Both objects start inactive. Unity runs a component's start-up code only when its object
    /// becomes active, so the controller sees every field set. The row is an inactive template for
    /// the screen to copy. The caller activates the screen, which sends the friend-list request.
    /// </summary>
    private FrinedsUIController BuildFriendsScreen()
    {
        GameObject row = NewObject("FriendRow");
        row.SetActive(false);
        FriendInfoController info = row.AddComponent<FriendInfoController>();
        info.labelName = Widget<UILabel>(row, "Name");
        info.labelProfession = Widget<UILabel>(row, "Profession");
        info.labelGroup = Widget<UILabel>(row, "Group");
        info.labelLevel = Widget<UILabel>(row, "Level");

        GameObject screen = NewObject("Friends");
        screen.SetActive(false);
        FrinedsUIController friends = screen.AddComponent<FrinedsUIController>();
        friends.itemPrefab = row;
        friends.listParent = Widget<UIGrid>(screen, "List").gameObject;
        friends.chooseFrame = Widget<UISprite>(screen, "ChooseFrame").gameObject;
        return friends;
    }

    /// <summary>
    /// Reads the name label of each active row under the list, in hierarchy order, which the tests
    /// take as display order. Passing false skips inactive objects such as a hidden template.
    /// </summary>
    private static List<string> Names(FrinedsUIController friends)
    {
        List<string> names = new List<string>();
        foreach (FriendInfoController row in friends.listParent.GetComponentsInChildren<FriendInfoController>(false))
        {
            names.Add(row.labelName.text);
        }
        return names;
    }

    [Fact]
    public void FriendListShowsOnlineFriendsFirstThenByLevel()
    {
        EnterHall();
        FrinedsUIController friends = BuildFriendsScreen();
        friends.gameObject.SetActive(true);
        // Inited only says the list arrived. The extra 0.02 s tick gives the screen a frame to lay
        // out rows from it before the checks.
        RunUntil(delegate() { return Client.FriendList.Inited; });
        Engine.Tick(0.02f);

        Assert.Contains("C2S_FRIEND_LIST", ServerLog());
        // The script sends Cato (level 20, offline), Dara (15, online) and Edda (30, online).
        // Online friends come first and then higher level, so Cato ends last even though he
        // outranks Dara.
        Assert.Equal(new List<string> { "Edda", "Dara", "Cato" }, Names(friends));
        FriendInfoController[] rows = friends.listParent.GetComponentsInChildren<FriendInfoController>(false);
        // Dara's gang_name shows in her group label. Cato has none and shows "--", and his name is
        // gray because he is offline.
        Assert.Equal("Owls", rows[1].labelGroup.text);
        Assert.Equal("--", rows[2].labelGroup.text);
        Assert.Equal(Color.gray, rows[2].labelName.color);

        List<string> shown = new List<string>();
        // Client is a singleton that outlives this test, so the handler is removed again once the
        // detail has arrived.
        Client.OnShowFriendDetial show = delegate(PlayerBasicInfoForShow info, S2CFriendDetail detail) { shown.Add(info.Name); };
        Singleton<Client>.Instance.ShowFriendDetial += show;
        // Clicking Edda's row (roleId 33) selects her and asks for her details with her id. The
        // script answers with an empty detail, which is enough to raise the event.
        rows[0].SendMessage("OnClick");
        RunUntil(delegate() { return shown.Count == 1; });
        Singleton<Client>.Instance.ShowFriendDetial -= show;
        Assert.Equal("Edda", shown[0]);
        Assert.Contains("C2S_FRIEND_ATTR (100058) PBLong {\"long_value\":33}", ServerLog());
        // Removal acts on the friend selected by the click above, so the request carries 33. The
        // script echoes the id back, which drops Edda and leaves two rows.
        friends.SendMessage("OnRemoveFriend");
        RunUntil(delegate() { return Client.FriendList.Friends.friends.Count == 2; });
        Assert.Contains("C2S_FRIEND_REMOVE (100060) PBLong {\"long_value\":33}", ServerLog());
        Assert.Equal(new List<string> { "Dara", "Cato" }, Names(friends));
    }

    [Fact]
    public void NewFriendsTakeTheirPlaceAndBroadcastsChangeOnlyTheirFriend()
    {
        // Tests the friend manager directly, without a server. Clearing the reply after
        // InitFriendList still leaves two friends, so the manager does not read back through the
        // reply's list.
        CFriendManager list = new CFriendManager();
        S2CFriendList reply = new S2CFriendList();
        reply.friends.Add(Friend(1, 10, 0));
        reply.friends.Add(Friend(2, 40, 0));
        list.InitFriendList(reply);
        reply.friends.Clear();
        Assert.Equal(2, list.Friends.friends.Count);

        list.Addfriend(Friend(3, 5, 1));
        list.Addfriend(Friend(4, 20, 0));
        // Friend 3 is the only one online, so it leads. The offline friends follow by level
        // descending: 2 (40), 4 (20), 1 (10).
        Assert.Equal(new List<long> { 3, 2, 4, 1 }, Ids(list));

        PBFriendBroadcast broadcast = new PBFriendBroadcast();
        broadcast.role_id = 1;
        broadcast.type = 3;
        // The checks below show the combined effect of a type 3 and a type 1 broadcast: friend 1
        // reads level 11 and online. It is still at index 3, so these broadcasts do not re-sort
        // the list. A re-sort would move it to the front and put friend 4 (level 20) at index 3.
        list.HandleFriendBroadCast(broadcast);
        broadcast.type = 1;
        list.HandleFriendBroadCast(broadcast);
        Assert.Equal(11, list.Friends.friends[3].level);
        Assert.Equal(1, list.Friends.friends[3].is_online);
        broadcast.role_id = 3;
        broadcast.type = 2;
        // A type 2 broadcast for friend 3 turns it offline in place at index 0.
        list.HandleFriendBroadCast(broadcast);
        Assert.Equal(0, list.Friends.friends[0].is_online);

        PBLong remove = new PBLong();
        remove.long_value = 99;
        // Id 99 is not in the list, so removing it changes nothing and all four friends remain.
        list.RemoveFriend(remove);
        Assert.Equal(4, list.Friends.friends.Count);
    }

    /// <summary>
    /// Sets only id, level and online state, the three fields the friend-manager test sorts and
    /// updates by.
    /// </summary>
    private static PBFriend Friend(long id, int level, int online)
    {
        PBFriend friend = new PBFriend();
        friend.roleId = id;
        friend.level = level;
        friend.is_online = online;
        return friend;
    }

    private static List<long> Ids(CFriendManager list)
    {
        List<long> ids = new List<long>();
        foreach (PBFriend friend in list.Friends.friends)
        {
            ids.Add(friend.roleId);
        }
        return ids;
    }

    /// <summary>
    /// The rank screen loads its cells from the prefab path registered here, so the path has to
    /// match what the controller asks for. The screen itself stays inactive until the caller
    /// enables it, which sends its requests.
    /// </summary>
    private FlowerRankController BuildFlowerRankScreen()
    {
        GameObject cell = NewObject("FlowerRankCell");
        FlowerRankCell rankCell = cell.AddComponent<FlowerRankCell>();
        rankCell.Lbl_Rank = Widget<UILabel>(cell, "Rank");
        rankCell.Lbl_Name = Widget<UILabel>(cell, "Name");
        rankCell.Lbl_Flower = Widget<UILabel>(cell, "Flower");
        rankCell.sprite = Widget<UISprite>(cell, "Back");
        Resources.AddPrefab("Prefab/UI/Flower/FlowerRankCell", cell);

        GameObject screen = NewObject("FlowerRank");
        screen.SetActive(false);
        FlowerRankController rank = screen.AddComponent<FlowerRankController>();
        rank.PageContro = Widget<UIPageController>(screen, "Pages");
        rank.PageContro.pages = new GameObject[] { Widget<UISprite>(screen, "Page0").gameObject, Widget<UISprite>(screen, "Page1").gameObject };
        rank.FirstBtn = Widget<UIRadioLableButton>(screen, "First");
        rank.SecondBtn = Widget<UIRadioLableButton>(screen, "Second");
        rank.MsgParent = Widget<UISprite>(screen, "Messages").gameObject;
        rank.RankParent = Widget<UISprite>(screen, "Ranks").gameObject;
        rank.Lbl_GetNum = Widget<UILabel>(screen, "GetNum");
        rank.Lbl_PresentNum = Widget<UILabel>(screen, "PresentNum");
        rank.Lbl_FlowerNum = Widget<UILabel>(screen, "FlowerNum");
        rank.Lbl_TiShi = Widget<UILabel>(screen, "TiShi");
        rank.Lbl_RankNum = Widget<UILabel>(screen, "RankNum");
        rank.Lbl_Flower = Widget<UILabel>(screen, "Flower");
        rank.Lbl_Totle = Widget<UILabel>(screen, "Totle");
        rank.SortBtn = Widget<UIImageButton>(screen, "Sort");
        rank.SelOne = Widget<UISprite>(screen, "SelOne");
        rank.SelTwo = Widget<UISprite>(screen, "SelTwo");
        return rank;
    }

    /// <summary>
    /// Renders each active cell as "rank name flowers sprite" so a whole row can be checked in one
    /// string.
    /// </summary>
    private static List<string> RankRows(FlowerRankController rank)
    {
        List<string> rows = new List<string>();
        foreach (FlowerRankCell cell in rank.RankParent.GetComponentsInChildren<FlowerRankCell>(false))
        {
            rows.Add(cell.Lbl_Rank.text + " " + cell.Lbl_Name.text + " " + cell.Lbl_Flower.text + " " + cell.sprite.spriteName);
        }
        return rows;
    }

    [Fact]
    public void FlowerRankShowsTheRankingAndTogglesTheBlockBits()
    {
        EnterHall();
        FlowerRankController rank = BuildFlowerRankScreen();
        rank.gameObject.SetActive(true);
        // 612 is role_rank_index from the flower-rank reply. Waiting for it means that reply has
        // been drawn.
        RunUntil(delegate() { return rank.Lbl_RankNum.text == "612"; });
        Engine.Tick(0.02f);

        string log = ServerLog();
        Assert.Contains("C2S_FLOWER_LIST (106016) PBInt {\"int_value\":1}", log);
        Assert.Contains("C2S_RANK_FLOWER", log);
        // The 3 comes from item_num of the flower item the inventory reply puts in slot 0.
        Assert.Equal("You have 3 flowers.", rank.Lbl_FlowerNum.text);
        Assert.Equal("45", rank.Lbl_Flower.text);
        Assert.Equal(CDataMgr.GetText(7026), rank.Lbl_TiShi.text);
        // Ayla is id 10002, the role this session plays, and her row gets a different sprite from
        // the first-place row.
        Assert.Equal(new List<string> { "1 Iris 900 crystal", "2 Ayla 800 crystal_red_small" }, RankRows(rank));
        // The flower-list reply sets forbid_flag 2, which shows SelTwo and hides SelOne.
        Assert.False(rank.SelOne.gameObject.activeSelf);
        Assert.True(rank.SelTwo.gameObject.activeSelf);

        // The flags act as bits. OnSel1Btn sets bit 1, so 2 becomes 3. The echoed reply then shows
        // SelOne.
        rank.SendMessage("OnSel1Btn");
        RunUntil(delegate() { return rank.SelOne.gameObject.activeSelf; });
        Assert.Contains("C2S_FLOWER_FORBID (106026) PBInt {\"int_value\":3}", ServerLog());
        // OnSel2Btn clears bit 2, so 3 becomes 1. SelTwo hides and SelOne stays on.
        rank.SendMessage("OnSel2Btn");
        RunUntil(delegate() { return !rank.SelTwo.gameObject.activeSelf; });
        Assert.Contains("C2S_FLOWER_FORBID (106026) PBInt {\"int_value\":1}", ServerLog());
        Assert.True(rank.SelOne.gameObject.activeSelf);

        // The sort button switches to the rank_data_extra list, where Juno is the only row.
        rank.SendMessage("OnSortBtn");
        Engine.Tick(0.02f);
        Assert.Equal(new List<string> { "1 Juno 70 crystal" }, RankRows(rank));
    }

    [Fact]
    public void AFriendIsCheckedOnlineBeforeTheFlowerScreenOpensTheGift()
    {
        EnterHall();
        FlowerRankController rank = BuildFlowerRankScreen();
        rank.gameObject.SetActive(true);
        FrinedsUIController friends = BuildFriendsScreen();
        friends.gameObject.SetActive(true);
        RunUntil(delegate() { return Client.FriendList.Inited; });
        Engine.Tick(0.02f);
        List<string> shown = new List<string>();
        Client.OnUINodeShow show = delegate(string node, bool open) { shown.Add(node); };
        Singleton<Client>.Instance.UINodeShow += show;

        // With no friend selected yet, this first press sends no online check. That is why the log
        // holds only one check.
        friends.SendMessage("OnPresentFlower");
        friends.listParent.GetComponentsInChildren<FriendInfoController>(false)[0].SendMessage("OnClick");
        friends.SendMessage("OnPresentFlower");
        // The check reply has no body. The screen reacts only after it arrives by opening the
        // FlowerPresent node, and it does so once.
        RunUntil(delegate() { return shown.Count == 1; });
        Singleton<Client>.Instance.UINodeShow -= show;
        Assert.Equal("FlowerPresent", shown[0]);
        string log = ServerLog();
        Assert.Equal(1, Count(log, "C2S_FLOWER_GRANT_CHECK_ONLINE ("));
        Assert.Contains("C2S_FLOWER_GRANT_CHECK_ONLINE (106017) PBLong {\"long_value\":33}", log);
        // By the end the log holds two flower-list requests, one of them from the rank screen's
        // activation as in the flower-rank test.
        Assert.Equal(2, Count(log, "C2S_FLOWER_LIST ("));
    }

    [Fact]
    public void FlowerGiftIsCheckedAgainstTheFlowersHeldOnConfirm()
    {
        EnterHall();
        // Slot 0 holds the flower item only once the inventory reply has been handled. The present
        // screen reads its flower count from it.
        RunUntil(delegate() { return Client.Inventory.GetMainBag().LookItem(0) != null; });
        GameObject cell = NewObject("FlowerCell");
        FlowerCell flowerCell = cell.AddComponent<FlowerCell>();
        flowerCell.m_NumLabel = Widget<UILabel>(cell, "Num");
        flowerCell.m_CostLabel = Widget<UILabel>(cell, "Cost");
        flowerCell.m_ExpLabel = Widget<UILabel>(cell, "Exp");
        // Registers the cell prefab under the path the present screen loads its cells from.
        Resources.AddPrefab("Prefab/UI/Flower/FlowerCell", cell);
        FrinedsUIController friends = BuildFriendsScreen();
        friends.gameObject.SetActive(true);
        RunUntil(delegate() { return Client.FriendList.Inited; });
        Engine.Tick(0.02f);
        // Selects Edda, the first row after sorting. She is the one the gift is addressed to.
        friends.listParent.GetComponentsInChildren<FriendInfoController>(false)[0].SendMessage("OnClick");

        GameObject screen = NewObject("FlowerPresent");
        screen.SetActive(false);
        FlowerPresentController present = screen.AddComponent<FlowerPresentController>();
        present.Lbl_GetNum = Widget<UILabel>(screen, "GetNum");
        present.Lbl_PresentNum = Widget<UILabel>(screen, "PresentNum");
        present.Lbl_FlowerNum = Widget<UILabel>(screen, "FlowerNum");
        present.Lbl_Totle = Widget<UILabel>(screen, "Totle");
        present.MsgParent = Widget<UISprite>(screen, "Messages").gameObject;
        present.FlowerParent = Widget<UISprite>(screen, "Flowers").gameObject;
        screen.SetActive(true);
        Engine.Tick(0.02f);

        Assert.Equal("You have 3 flowers.", present.Lbl_FlowerNum.text);
        FlowerCell[] cells = present.FlowerParent.GetComponentsInChildren<FlowerCell>(false);
        // The screen builds two cells. The first is free and has an empty cost label, and the
        // second gives 9 flowers for 20 red diamonds.
        Assert.Equal(2, cells.Length);
        Assert.Equal("9", cells[1].m_NumLabel.text);
        Assert.Equal("20 red diamonds", cells[1].m_CostLabel.text);
        Assert.Equal(string.Empty, cells[0].m_CostLabel.text);
        cells[0].SendMessage("OnClick");
        // The free cell gives 1 flower for 6 exp. Cancelling closes the box without sending
        // anything.
        Assert.Equal("Give Edda 1 flowers for free? (+6 exp)", MessageBoxShown().Message);
        MessageBoxShown().SendMessage("OnClickCancel");

        cells[1].SendMessage("OnClick");
        Assert.Equal("Give Edda 9 flowers for 20 red diamonds? (+60 exp)", MessageBoxShown().Message);
        // Confirming the paid cell sends the gift to Edda (33) as type 2 and closes the screen.
        // The script answers with the deletion of item 901, which empties slot 0.
        MessageBoxShown().SendMessage("OnClickOK");
        RunUntil(delegate() { return !screen.activeSelf; });
        Assert.Contains("C2S_FLOWER_GRANT (106015) C2SSendFlower {\"role_id_to\":33,\"type\":2}", ServerLog());
        Assert.Null(Client.Inventory.GetMainBag().LookItem(0));

        screen.SetActive(true);
        Engine.Tick(0.02f);
        // Reopening the screen recounts the bag, which is now empty, so it shows 0.
        Assert.Equal("You have 0 flowers.", present.Lbl_FlowerNum.text);
        present.FlowerParent.GetComponentsInChildren<FlowerCell>(false)[1].SendMessage("OnClick");
        MessageBoxShown().SendMessage("OnClickOK");
        Engine.Tick(0.02f);
        // With no flowers held, confirming shows only tip 7336 and sends no second gift request.
        Assert.Equal(new List<string> { CDataMgr.GetText(7336) }, m_Tips);
        Assert.Equal(1, Count(ServerLog(), "C2S_FLOWER_GRANT ("));
    }

    /// <summary>
    /// Builds the guild screen with nine buttons. Each button gets a child label named "Label", and
    /// the screen starts inactive until the caller enables it.
    /// </summary>
    private GangMainUIcontroller BuildGuildScreen()
    {
        GameObject screen = NewObject("GangMain");
        screen.SetActive(false);
        GangMainUIcontroller gang = screen.AddComponent<GangMainUIcontroller>();
        gang.ManagerUI = Widget<UISprite>(screen, "Manager").gameObject;
        gang.Btns = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            gang.Btns[i] = Widget<UIImageButton>(screen, "Btn" + i).gameObject;
            Widget<UILabel>(gang.Btns[i], "Label");
        }
        gang.lblContibutionNow = Widget<UILabel>(screen, "Contribution");
        gang.lblGangPrestige = Widget<UILabel>(screen, "Prestige");
        gang.lblGangPrestigeValue = Widget<UILabel>(screen, "PrestigeValue");
        gang.lblName = Widget<UILabel>(screen, "Name");
        gang.lblLevel = Widget<UILabel>(screen, "Level");
        gang.lblPeopleCount = Widget<UILabel>(screen, "PeopleCount");
        gang.lblMasterName = Widget<UILabel>(screen, "MasterName");
        gang.GongGaoInput = Widget<UIInput>(screen, "Notice");
        gang.lblPeopleMax = Widget<UILabel>(screen, "PeopleMax");
        gang.lblExpNeed = Widget<UILabel>(screen, "ExpNeed");
        gang.MemberInfoUI = Widget<UISprite>(screen, "Members").gameObject;
        gang.PopBtn = Widget<UIImageButton>(screen, "Pop").gameObject;
        gang.ChooseBtn = Widget<GangButtonPopList>(screen, "Choose");
        gang.QuitOrDisBand = Widget<UILabel>(screen, "QuitOrDisband");
        gang.m_passiveSkill = Widget<UISprite>(screen, "PassiveSkill").gameObject;
        return gang;
    }

    [Fact]
    public void GuildLeaderSeesTheGuildAndDisbandsOnlyAfterTwoConfirmations()
    {
        EnterHall();
        // Me is filled from the member list. There Ayla (10002) holds position 9 and matches
        // leader_id, so this session is the leader.
        RunUntil(delegate() { return Client.gangManager.Me != null; });
        GangMainUIcontroller gang = BuildGuildScreen();
        gang.gameObject.SetActive(true);
        // PopBtn turning on is the sign that the leader's view is ready.
        RunUntil(delegate() { return gang.PopBtn.activeSelf; });

        Assert.Equal("Owls", gang.lblName.text);
        // Count and master come from the member list (2 members) and leader_id. The needed exp
        // (500) and member cap (25) are not in the replies, so they come from the client's own
        // data.
        Assert.Equal("2", gang.lblPeopleCount.text);
        Assert.Equal("Ayla", gang.lblMasterName.text);
        Assert.Equal("500", gang.lblExpNeed.text);
        Assert.Equal("25", gang.lblPeopleMax.text);
        Assert.Equal("Hunt at dusk", gang.GongGaoInput.text);
        Assert.Equal(CDataMgr.GetText(8219), gang.QuitOrDisBand.text);
        Assert.True(gang.Btns[1].activeSelf);
        Assert.True(gang.Btns[6].activeSelf);
        Assert.False(gang.Btns[7].activeSelf);
        // The application list is requested once while the leader's screen opens.
        Assert.Equal(1, Count(ServerLog(), "C2S_GANG_APPLY_LIST"));

        gang.Btns[5].SendMessage("OnClick");
        // The disband button asks twice. The first OK only opens the second box, and a cancel
        // there still sends nothing.
        Assert.Equal(CDataMgr.GetText(9004), MessageBoxShown().Message);
        MessageBoxShown().SendMessage("OnClickOK");
        Assert.Equal(CDataMgr.GetText(9005), MessageBoxShown().Message);
        Assert.DoesNotContain("C2S_GANG_DISBAND", ServerLog());
        MessageBoxShown().SendMessage("OnClickCancel");
        Assert.DoesNotContain("C2S_GANG_DISBAND", ServerLog());

        gang.Btns[5].SendMessage("OnClick");
        MessageBoxShown().SendMessage("OnClickOK");
        MessageBoxShown().SendMessage("OnClickOK");
        // After the second OK the disband request goes out. Once the reply arrives the current
        // gang is cleared and a C2S_GANG_ENTER request appears in the log.
        RunUntil(delegate() { return Client.gangManager.CurGang == null && ServerLog().Contains("C2S_GANG_ENTER"); });
        Assert.Equal(1, Count(ServerLog(), "C2S_GANG_DISBAND"));
        Assert.Contains(CDataMgr.GetText(9018), m_Tips);
    }

    [Fact]
    public void APlainMemberIsNotShownTheApplicationsButton()
    {
        EnterHall();
        RunUntil(delegate() { return Client.gangManager.Me != null; });
        // Switching the role id to 41 makes the session Fenn, a position 0 member, before the
        // screen reads it.
        Client.ClientRole.role_id = 41;
        GangMainUIcontroller gang = BuildGuildScreen();
        gang.gameObject.SetActive(true);
        RunUntil(delegate() { return Client.gangManager.GangMessageList != null; });

        Assert.Equal(CDataMgr.GetText(8218), gang.QuitOrDisBand.text);
        // The application list is still fetched and holds Gale, yet the button that leads to it
        // stays hidden for a member.
        Assert.Single(Client.gangManager.GangMessageList.member);
        Assert.False(gang.PopBtn.activeSelf);
    }

    [Fact]
    public void OnlyTheLeaderEditsTheNoticeAndOnlyAfterConfirming()
    {
        EnterHall();
        RunUntil(delegate() { return Client.gangManager.Me != null; });
        // A UI camera is set up because the test later looks for message boxes among the camera's
        // children.
        GameObject camera = NewObject("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        GameObject notice = NewObject("Notice");
        UIInput input = notice.AddComponent<UIInput>();
        notice.AddComponent<GangIntroController>().input = input;

        // Selecting the input fills it with the current intro from the gang reply.
        notice.SendMessage("OnSelect", true);
        Assert.Equal("Hunt at dusk", input.text);
        input.text = "Meet at noon";
        notice.SendMessage("OnSelect", false);
        Assert.Equal(CDataMgr.GetText(9049), MessageBoxShown().Message);
        // Cancelling the confirmation puts the old intro back into the input.
        MessageBoxShown().SendMessage("OnClickCancel");
        Assert.Equal("Hunt at dusk", input.text);

        input.text = "Meet at noon";
        notice.SendMessage("OnSelect", false);
        MessageBoxShown().SendMessage("OnClickOK");
        // The script echoes the sent text as the new intro. Waiting for it means the reply has
        // been applied, and tip 9019 follows.
        RunUntil(delegate() { return Client.gangManager.CurGang.intro == "Meet at noon"; });
        Assert.Contains("C2S_GANG_INTRO_MODIFY (100092) PBString {\"str_value\":\"Meet at noon\"}", ServerLog());
        Assert.Contains(CDataMgr.GetText(9019), m_Tips);

        // Leaving the input when the text already equals the intro sends nothing.
        notice.SendMessage("OnSelect", false);
        // Demoted to member, the role can no longer change the notice.
        Client.gangManager.Me.gang_position = PBGangPosition._GANG_POSITION_MEMBER;
        input.text = "Gone fishing";
        notice.SendMessage("OnSelect", false);
        notice.SendMessage("OnSelect", true);
        // No box is open under the camera and the input keeps the member's text. Select no longer
        // resets it, and the log still holds a single modify request.
        Assert.Empty(camera.GetComponentsInChildren<UIMessageBoxController>(false));
        Assert.Equal("Gone fishing", input.text);
        Assert.Equal(1, Count(ServerLog(), "C2S_GANG_INTRO_MODIFY"));
    }

    [Fact]
    public void GangPveRankingListsTheHighestFloorFirst()
    {
        EnterHall();
        // The template row stays active here. The wait for exactly three rows still holds once the
        // list is built, because the check counts only the children of ItemParent.
        GameObject row = NewObject("TopItem");
        TopItem item = row.AddComponent<TopItem>();
        item.NameLabel = Widget<UILabel>(row, "Name");
        item.FloorLabel = Widget<UILabel>(row, "Floor");
        item.PieceLabel = Widget<UILabel>(row, "Piece");
        item.CountLabel = Widget<UILabel>(row, "Count");
        GameObject screen = NewObject("TopList");
        screen.SetActive(false);
        TopList top = screen.AddComponent<TopList>();
        top.ItemPrefab = row;
        top.ItemParent = Widget<UIGrid>(screen, "Items").transform;
        screen.SetActive(true);
        RunUntil(delegate() { return top.ItemParent.GetComponentsInChildren<TopItem>(false).Length == 3; });

        Assert.Contains("C2S_GANG_PVE_RANK", ServerLog());
        TopItem[] items = top.ItemParent.GetComponentsInChildren<TopItem>(false);
        // Lux has the highest floor (7) and leads. Mae and Kai tie on floor 4 and on 9 pieces, and
        // Mae is placed ahead of Kai.
        Assert.Equal("Lux", items[0].NameLabel.text);
        Assert.Equal("7", items[0].FloorLabel.text);
        Assert.Equal("Mae", items[1].NameLabel.text);
        Assert.Equal("Kai", items[2].NameLabel.text);
        // Rows start at y 77 and step down 50, so the third row sits at 77 − 2·50 = −23.
        Assert.Equal(77f - 2 * 50f, items[2].transform.localPosition.y);
    }
}

/// <summary>
/// A player without a guild: the guild list and applying to join.
/// </summary>
[Collection("Game singletons")]
public class GuildJoinTests : GameSession
{
    /// <summary>
    /// Entering the hall sends one guild. A page request copies its page number into gang_id, so
    /// page n adds a guild with id n, and an application echoes the guild id it names.
    /// </summary>
    private const string Replies =
        "C2S_ENTER:PBLong S2C_GANG_LIST S2CGangList {\"gang_list\":[{\"gang_id\":1,\"gang_name\":\"Page\",\"leader_name\":\"Hale\",\"gang_level\":1}]}\n"
        + "C2S_GANG_LIST:PBInt S2C_GANG_LIST S2CGangList {\"gang_list\":[{\"gang_id\":\"$request.int_value\",\"gang_name\":\"Page\",\"leader_name\":\"Hale\",\"gang_level\":1}]}\n"
        + "C2S_GANG_APPLY:PBLong S2C_GANG_APPLY PBGangMember {\"gang_id\":\"$request.long_value\",\"member_role_id\":10002,\"member_role_name\":\"Ayla\"}\n";

    public GuildJoinTests() : base(Replies)
    {
    }

    [Fact]
    public void JoiningNeedsASelectedGuildAndTheListLoadsPageByPage()
    {
        EnterHall();
        // The guild list arrives with the hall entry, before any list screen exists.
        Assert.True(Client.gangManager.GangListInited);

        GameObject row = NewObject("GangRow");
        row.SetActive(false);
        row.AddComponent<LKUITableViewCell>().identifier = "GangItem";
        GangInfoController info = row.AddComponent<GangInfoController>();
        info.nameLabel = Widget<UILabel>(row, "Name");
        info.levelLabel = Widget<UILabel>(row, "Level");
        info.leaderLabel = Widget<UILabel>(row, "Leader");
        info.memberLabel = Widget<UILabel>(row, "Members");
        info.appliedMark = Widget<UISprite>(row, "Applied").gameObject;
        GameObject screen = NewObject("GangList");
        screen.SetActive(false);
        GangInfoGetControler list = screen.AddComponent<GangInfoGetControler>();
        list.GangJoinButton = Widget<UIImageButton>(screen, "Join").gameObject;
        list.gangTableView = Widget<GangTableView>(screen, "Table");
        list.gangSelectedBgSprite = Widget<UISprite>(screen, "Selected").gameObject;
        list.gangInfoPerfab = row;
        screen.SetActive(true);
        Engine.Tick(0.02f);

        GangInfoController[] rows = list.gangTableView.GetComponentsInChildren<GangInfoController>(false);
        Assert.Single(rows);
        Assert.Equal("Page", rows[0].nameLabel.text);
        // Joining with nothing selected only shows tip 9031 and sends no application.
        list.GangJoinButton.SendMessage("OnClick");
        Assert.Equal(new List<string> { CDataMgr.GetText(9031) }, m_Tips);
        Assert.DoesNotContain("C2S_GANG_APPLY (", ServerLog());
        rows[0].SendMessage("OnClick");
        list.GangJoinButton.SendMessage("OnClick");
        // The applied mark and HaveApplyThisGang are set as soon as the player joins, before the
        // server answers. Tip 9009 comes once the reply arrives.
        Assert.True(rows[0].appliedMark.activeSelf);
        Assert.True(Client.gangManager.HaveApplyThisGang(1));
        RunUntil(delegate() { return m_Tips.Count == 2; });
        Assert.Contains("C2S_GANG_APPLY (100061) PBLong {\"long_value\":1}", ServerLog());
        Assert.Equal(CDataMgr.GetText(9009), m_Tips[1]);

        // Two upward drags bring a second row from page 2. A third drag loads page 3 and brings
        // the guild count to three, and each page is requested exactly once.
        list.gangTableView.gameObject.SendMessage("OnDrag", new Vector2(0f, 30f));
        list.gangTableView.gameObject.SendMessage("OnDrag", new Vector2(0f, 30f));
        RunUntil(delegate() { return list.gangTableView.GetComponentsInChildren<GangInfoController>(false).Length == 2; });
        list.gangTableView.gameObject.SendMessage("OnDrag", new Vector2(0f, 30f));
        RunUntil(delegate() { return Client.gangManager.GangDictionList.Count == 3; });
        string log = ServerLog();
        Assert.Equal(1, Count(log, "C2S_GANG_LIST (100094) PBInt {\"int_value\":2}"));
        Assert.Equal(1, Count(log, "C2S_GANG_LIST (100094) PBInt {\"int_value\":3}"));
    }
}

/// <summary>
/// Chat lines the server sends: kept in the chat list, and the chat screen of the hall marks them.
/// </summary>
[Collection("Game singletons")]
public class ChatTests : GameSession
{
    /// <summary>
    /// Entering the hall brings a type 4 chat line. The friend-list request brings an empty list
    /// and then a type 1 line from Dara.
    /// </summary>
    private const string Replies =
        "C2S_ENTER:PBLong S2C_CHAT_MESSAGE S2CChatMessage {\"message_type\":4,\"message\":\"Double exp tonight\",\"send_role_id\":3,\"send_role_vip\":0}\n"
        + "C2S_FRIEND_LIST S2C_FRIEND_LIST S2CFriendList {}\n"
        + "C2S_FRIEND_LIST S2C_CHAT_MESSAGE S2CChatMessage {\"message_type\":1,\"message\":\"Anyone for the tower?\",\"send_role_id\":32,\"send_role_name\":\"Dara\",\"send_role_vip\":2}\n";

    public ChatTests() : base(Replies)
    {
    }

    /// <summary>
    /// Adds a ChatMain as the hall loads so the hall has a chat screen for incoming lines to mark.
    /// </summary>
    protected override void OnLevelLoaded(string name)
    {
        base.OnLevelLoaded(name);
        if (name == "GameHall")
        {
            new GameObject("ChatMain").AddComponent<ChatMain>();
        }
    }

    [Fact]
    public void ChatLinesAreKeptAndMarkTheChatScreen()
    {
        EnterHall();
        // The type 4 line from the entry is kept but does not mark the chat screen.
        Assert.Single(Client.Chats);
        Assert.False(ChatMain.MessageEffect);

        // A friends screen with only its list set is enough here. Activating it sends the
        // friend-list request that brings Dara's line.
        GameObject friends = NewObject("Friends");
        friends.SetActive(false);
        friends.AddComponent<FrinedsUIController>().listParent = Widget<UIGrid>(friends, "List").gameObject;
        friends.SetActive(true);
        RunUntil(delegate() { return Client.Chats.Count == 2; });
        Assert.True(ChatMain.MessageEffect);
    }
}

/// <summary>
/// What the server pushes once the role is in: ranks and titles, broadcasts, notices and GM mail, and the
/// chat cooldown.
/// </summary>
[Collection("Game singletons")]
public class ServerNoticeTests : GameSession
{
    /// <summary>
    /// Entering returns the role (its id copied from the request) with ranks of type 1 (5) and type
    /// 2 (9) and rank_state 1. Rank updates for types 1 to 3 follow, then title changes, a
    /// broadcast, a splurge, three notices and two GM mails.
    /// </summary>
    private const string Replies =
        "C2S_ENTER:PBLong S2C_ENTER S2CEnterResp {\"result\":0,\"data\":{\"role_attr\":{\"role_id\":\"$request.long_value\",\"name\":\"Ayla\",\"level\":12,\"occupation\":1},"
        + "\"rank_list\":[{\"rank_type\":1,\"rank\":5},{\"rank_type\":2,\"rank\":9}],\"rank_state\":1}}\n"
        + "C2S_ENTER:PBLong S2C_RANK_UPDATE S2CRankData {\"rank_type\":1,\"rank_list\":{\"rank_rows\":[{\"obj_id\":77,\"rank_index\":1,\"rank_value\":90},{\"obj_id\":10002,\"rank_index\":3,\"rank_value\":50}]}}\n"
        + "C2S_ENTER:PBLong S2C_RANK_UPDATE S2CRankData {\"rank_type\":2,\"rank_list\":{\"rank_rows\":[{\"obj_id\":77,\"rank_index\":1,\"rank_value\":90}]}}\n"
        + "C2S_ENTER:PBLong S2C_RANK_UPDATE S2CRankData {\"rank_type\":3,\"rank_list\":{\"rank_rows\":[{\"obj_id\":10002,\"rank_index\":2,\"rank_value\":60}]}}\n"
        + "C2S_ENTER:PBLong S2C_TITLE_CHANGE PBLong {\"long_value\":7}\n"
        + "C2S_ENTER:PBLong S2C_CITY_TITLE_CHANGE PlayerAttr {\"role_id\":88,\"occupation\":1,\"title\":4}\n"
        + "C2S_ENTER:PBLong S2C_BROADCAST PBString {\"str_value\":\"Maintenance at noon\"}\n"
        + "C2S_ENTER:PBLong S2C_SPLURGE S2CSplurge {\"role_name\":\"Ayla\",\"type\":2,\"param1\":\"Sun Blade\"}\n"
        + "C2S_ENTER:PBLong S2C_SERVER_DO_TISHI_CENTER S2CNotice {\"type\":1,\"message_id\":6300,\"param\":[\"Ayla\",\"5\"]}\n"
        + "C2S_ENTER:PBLong S2C_SERVER_DO_TISHI_CENTER S2CNotice {\"type\":2,\"message_id\":6301,\"param\":[\"Dara\"]}\n"
        + "C2S_ENTER:PBLong S2C_SERVER_DO_TISHI_CENTER S2CNotice {\"type\":2,\"message_id\":6399,\"param\":[\"Dara\"]}\n"
        + "C2S_ENTER:PBLong S2C_POP_GM_UI S2CSendMail {\"type\":36,\"body\":\"A gift for new heroes\"}\n"
        + "C2S_ENTER:PBLong S2C_POP_GM_UI S2CSendMail {\"type\":1,\"body\":\"Support answered\"}\n";

    /// <summary>
    /// Collect what the client's events hand out, for the assertions.
    /// </summary>
    private List<string> m_Pretty = new List<string>();
    private List<string> m_Titles = new List<string>();
    private int m_GmButtons;

    public ServerNoticeTests() : base(Replies)
    {
        // The mail queue is reached through the type, so it is cleared to keep mail from an
        // earlier test out of the count.
        Client.GmMailMsgQueue.Clear();
        Singleton<Client>.Instance.PrettyTishiCentreDisplay += OnPretty;
        Singleton<Client>.Instance.PlayerTitleChange += OnTitle;
        Singleton<Client>.Instance.PopGmBtn += OnGmButton;
    }

    /// <summary>
    /// The handlers are removed before the base cleanup. Otherwise they would stay attached to the
    /// singleton client after this test.
    /// </summary>
    public override void Dispose()
    {
        Singleton<Client>.Instance.PrettyTishiCentreDisplay -= OnPretty;
        Singleton<Client>.Instance.PlayerTitleChange -= OnTitle;
        Singleton<Client>.Instance.PopGmBtn -= OnGmButton;
        base.Dispose();
    }

    private void OnPretty(int textId, string text, int color)
    {
        m_Pretty.Add(text);
    }

    private void OnTitle(long roleId, long title)
    {
        m_Titles.Add(roleId + ":" + title);
    }

    private void OnGmButton()
    {
        m_GmButtons++;
    }

    [Fact]
    public void BroadcastsNoticesAndGmMailReachThePlayer()
    {
        EnterHall();
        // The test waits until the GM button event has fired once, which follows the mail replies
        // at the end of the script.
        RunUntil(delegate() { return m_GmButtons == 1; });

        // The broadcast text comes through as it is. The splurge and notice 6300 are formatted
        // with their names and parameters.
        Assert.Equal(new List<string> { "Maintenance at noon", "Ayla opened Sun Blade!", "Ayla won 5 gold coins." }, m_Pretty);
        // Notice 6301 becomes a tip, and 6399 adds nothing.
        Assert.Equal(new List<string> { "Dara came online." }, m_Tips);
        // Only the type 36 mail body is queued, and the type 1 mail is not.
        Assert.Equal(new string[] { "A gift for new heroes" }, Client.GmMailMsgQueue.ToArray());
    }

    [Fact]
    public void RoomBroadcastHandsTheInnerMessageToItsHandler()
    {
        EnterHall();
        // Entering already delivered the hall broadcasts, so the list is cleared to count only
        // what the handler relays.
        m_Pretty.Clear();
        CClientHandleMessage handler = new CClientHandleMessage();
        handler.HandleMessage(RoomBroadcast(NetOpcodes_S2CEnum.S2C_BROADCAST, "Relayed to the room"));
        handler.HandleMessage(RoomBroadcast(NetOpcodes_S2CEnum.MAX, "Nobody reads this"));
        handler.HandleMessage(RoomBroadcast(7, "Nor this"));
        // Only the inner S2C_BROADCAST id reaches the notice display. The MAX id and 7 produce
        // nothing.
        Assert.Equal(new List<string> { "Relayed to the room" }, m_Pretty);
    }

    /// <summary>
    /// Builds a room broadcast body as the inner id in 4 bytes, from BitConverter in machine byte
    /// order, followed by the protobuf-serialized PBString.
    /// </summary>
    private static CNetRecvMsg RoomBroadcast(int innerId, string text)
    {
        PBString inner = new PBString();
        inner.str_value = text;
        MemoryStream body = new MemoryStream();
        ProtoBuf.Serializer.Serialize(body, inner);
        CNetRecvMsg msg = new CNetRecvMsg();
        msg.m_nMsgID = NetOpcodes_S2CEnum.S2C_ROOM_BROADCAST;
        msg.m_DataMsg = new MemoryStream();
        msg.m_DataMsg.Write(System.BitConverter.GetBytes(innerId), 0, 4);
        msg.m_DataMsg.Write(body.ToArray(), 0, (int)body.Length);
        return msg;
    }

    [Fact]
    public void EachChatChannelWaitsOutItsOwnCooldown()
    {
        EnterHall();
        ChatSpeed speed = Client.ChatSpeedControl;
        // Marking channel 0 blocks it, and channel 1 stays free.
        Assert.True(speed.canChat(0));
        speed.MarkTime(0);
        Assert.False(speed.canChat(0));
        Assert.True(speed.canChat(1));
        speed.MarkTime(2);
        Assert.False(speed.canChat(2));
        // After 120 ms channel 2 is open again while channel 0 is still closed, so channel 0 waits
        // longer than channel 2.
        System.Threading.Thread.Sleep(120);
        Assert.True(speed.canChat(2));
        Assert.False(speed.canChat(0));
        // Channels 8 and −1 are refused outright.
        Assert.False(speed.canChat(8));
        Assert.False(speed.canChat(-1));
    }

    [Fact]
    public void RankUpdatesSetTheRolesStoredRanksAndTitlesFollowTheirRole()
    {
        EnterHall();
        RunUntil(delegate() { return m_GmButtons == 1; });

        // Only the two rank types from the entry reply are stored, so the type 3 update adds no
        // entry.
        Assert.Equal(2, Client.ClientRanks.Count);
        // The type 1 update lists 10002 at index 3, which replaces the stored 5. The type 2 update
        // omits 10002, so that rank becomes −1.
        Assert.Equal(3, Client.ClientRanks[0].rank);
        Assert.Equal(-1, Client.ClientRanks[1].rank);
        Assert.Equal(1, Singleton<Client>.Instance.m_PveRankState);
        Assert.Equal(7L, Client.PlayerTitle);
        // The title event fires for the player's own role with 7 and for role 88 with 4.
        Assert.Equal(new List<string> { "10002:7", "88:4" }, m_Titles);
    }
}
