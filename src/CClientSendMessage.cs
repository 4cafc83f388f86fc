/*
 * Builds the client's requests from game values and sends each through Client.NetWork in one of
 * three forms: a serialized message with a C2S code, an empty message that carries only the code,
 * or a Us* struct turned into bytes and wrapped in C2S_ROOM_BROADCAST under an S2C code. Several
 * private helpers give one payload shape to many requests, so the public methods that use them
 * differ only in the code they pass. A few methods first check client state, such as the held
 * item, free bag slots, magic box cells or the pet skill selection, and return false or send
 * nothing when the check fails. The class keeps no fields; every value it reads comes from
 * Client's managers at the moment of the call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

/// <summary>
/// Builds every request the client sends and hands it to Client.NetWork with its request code.
/// Shared-scene messages (the Us* structs) go out as room broadcasts carrying the code the other
/// clients handle them under.
/// </summary>
public static class CClientSendMessage
{
	/// <summary>
	/// Wraps a single int in PBInt for requests whose whole payload is one id, index, page or
	/// result. Only the code tells the server how to read the number.
	/// </summary>
	private static void SendInt(int code, int value)
	{
		PBInt msg = new PBInt();
		msg.int_value = value;
		Client.NetWork.SendNetMessage<PBInt>(code, msg);
	}

	/// <summary>
	/// The long counterpart of SendInt, used for instance ids of items, roles and gangs, for
	/// sessions, and for the UTC ticks of SendPing.
	/// </summary>
	private static void SendLong(int code, long value)
	{
		PBLong msg = new PBLong();
		msg.long_value = value;
		Client.NetWork.SendNetMessage<PBLong>(code, msg);
	}

	/// <summary>
	/// Copies a Unity Vector3 into the PBVector3 that the C2S messages use. Each call makes a new
	/// object, so no two message fields share the same vector.
	/// </summary>
	private static PBVector3 ToPB(Vector3 v)
	{
		PBVector3 pb = new PBVector3();
		pb.x = v.x;
		pb.y = v.y;
		pb.z = v.z;
		return pb;
	}

	/// <summary>
	/// Makes the same copy into UsVector3 for the room broadcast structs. Those are serialized by
	/// UsStructTo.StructToBytes, not by the message serializer.
	/// </summary>
	private static UsVector3 ToUs(Vector3 v)
	{
		UsVector3 us = new UsVector3();
		us.x = v.x;
		us.y = v.y;
		us.z = v.z;
		return us;
	}

	/// <summary>
	/// Returns what FindItem leaves in its out parameter for this instance id. Callers treat null
	/// as "not held" and then send nothing.
	/// </summary>
	private static CItem HeldItem(long itemId)
	{
		CItem item;
		Client.ItemCollector.FindItem(itemId, out item);
		return item;
	}

	private static void BroadcastToRoom(int innerCode, object us)
	{
		// The server receives C2S_ROOM_BROADCAST. innerCode is an S2C code, and the other room
		// clients handle these bytes under that code as if the server had sent them. Because us is
		// typed as object, a struct passed here is boxed before conversion.
		Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_ROOM_BROADCAST, innerCode, UsStructTo.StructToBytes(us));
	}

	#region login and session
	public static void SendAuth(string userName, string password, int type, string extend)
	{
		// Player login and manager login send the same C2SAuth fields and differ only in code.
		SendAuthMessage(NetOpcodes_C2SEnum.C2S_AUTH, userName, password, type, extend);
	}

	public static void SendManagerAuth(string userName, string password, int type, string extend)
	{
		SendAuthMessage(NetOpcodes_C2SEnum.C2S_MANAGER_AUTH, userName, password, type, extend);
	}

	private static void SendAuthMessage(int code, string userName, string password, int type, string extend)
	{
		// type and extend are passed through unchanged; nothing here reads them.
		C2SAuth msg = new C2SAuth();
		msg.user_name = userName;
		msg.password = password;
		msg.type = type;
		msg.extend = extend;
		Client.NetWork.SendNetMessage<C2SAuth>(code, msg);
	}

	/// <summary>
	/// The push registration id from the platform SDK.
	/// </summary>
	public static void SendRegisterId(string registerId)
	{
		PBString msg = new PBString();
		msg.str_value = registerId;
		Client.NetWork.SendNetMessage<PBString>(NetOpcodes_C2SEnum.C2S_APP_MSG_PUSH, msg);
	}

	public static void SendGetRandomName()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_GET_RANDOM_ROLE);
	}

	public static void SendCreateRole(int profession, string name)
	{
		C2SCreateRole msg = new C2SCreateRole();
		msg.profession = profession;
		msg.name = name;
		Client.NetWork.SendNetMessage<C2SCreateRole>(NetOpcodes_C2SEnum.C2S_CREATE_ROLE, msg);
	}

	public static void SendEnter(long roleId)
	{
		SendLong(NetOpcodes_C2SEnum.C2S_ENTER, roleId);
	}

	public static void SendLogout()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_PLAYER_LOGOUT);
	}

	public static void SendClearRole()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_CLEAR_ROLE);
	}

	/// <summary>
	/// Carries the client's UTC ticks, which the reply echoes back as client_time.
	/// </summary>
	public static void SendPing()
	{
		// DateTime ticks count 10,000 per millisecond. For example, if the echoed client_time is T
		// and the clock now reads T + 5,000,000, the round trip took 0.5 s.
		SendLong(NetOpcodes_C2SEnum.C2S_PING_TIME, DateTime.UtcNow.Ticks);
	}

	public static void SendGetServerTime(long clientTicks)
	{
		// The caller's ticks are sent as given, so the caller chooses what time they measure.
		SendLong(NetOpcodes_C2SEnum.C2S_GET_SERVER_TIME, clientTicks);
	}

	/// <summary>
	/// The answer to the server's alive check (S2C_MONTER_ACTIVE).
	/// </summary>
	public static void SendMonterActive()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_MONITOR_ALIVE);
	}

	public static void SendGetGiftContentRequest()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_GIFTPKG_CONTENT);
	}

	public static void SendGetPlayerBattleAttr()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_PLAYER_BATTLE_ATTR);
	}

	public static void SendOfflineAction(List<PBCount> monsters)
	{
		C2SHangOfflineAction msg = new C2SHangOfflineAction();
		// AddRange copies the caller's PBCount references into the message list. An empty list
		// sends a message with no monsters.
		msg.monsters.AddRange(monsters);
		Client.NetWork.SendNetMessage<C2SHangOfflineAction>(NetOpcodes_C2SEnum.C2S_HANG_OFFLINE_ACTION, msg);
	}
	#endregion

	#region items and shops
	public static void SendUseItem(long itemId, long targetId)
	{
		C2SUseItem msg = new C2SUseItem();
		msg.item_id = itemId;
		msg.target_id = targetId;
		Client.NetWork.SendNetMessage<C2SUseItem>(NetOpcodes_C2SEnum.C2S_USE_ITEM, msg);
	}

	/// <summary>
	/// False, with nothing sent, when the item is not held or cannot be discarded.
	/// </summary>
	public static bool SendDeleteItem(long itemId)
	{
		CItem item = HeldItem(itemId);
		// The null test comes first, so CanDelete is called only on an item that was found.
		if (item == null || !item.CanDelete())
		{
			return false;
		}
		SendLong(NetOpcodes_C2SEnum.C2S_DELETE_ITEM, itemId);
		return true;
	}

	/// <summary>
	/// False, with nothing sent, when the item is not held or cannot be sold.
	/// </summary>
	public static bool SendSoldItem(long itemId, int slot)
	{
		CItem item = HeldItem(itemId);
		if (item == null || !item.IsSold())
		{
			return false;
		}
		// Selling uses the shared item-id-plus-slot payload under its own code.
		SendItemSlot(NetOpcodes_C2SEnum.C2S_SOLD_ITEM, itemId, slot);
		return true;
	}

	/// <summary>
	/// False, with nothing sent, when the item is not held or the bag has no free slot for it.
	/// </summary>
	public static bool SendEquipOffItem(long itemId, int slot)
	{
		CItem item = HeldItem(itemId);
		// Taking gear off needs at least one free slot in the main bag. With 0 free slots nothing
		// is sent, even though the item is held.
		if (item == null || Client.Inventory.GetMainBag().GetFreeCount() <= 0)
		{
			return false;
		}
		SendItemSlot(NetOpcodes_C2SEnum.C2S_EQUIP_OFF_ITEM, itemId, slot);
		return true;
	}

	/// <summary>
	/// One item id plus slot payload is shared by sell, equip off, gem slot making and gem
	/// unloading. For the two gem requests the id is the equipment's and the slot is the gem index.
	/// </summary>
	private static void SendItemSlot(int code, long itemId, int slot)
	{
		C2SItemSlot msg = new C2SItemSlot();
		msg.item_id = itemId;
		msg.slot = slot;
		Client.NetWork.SendNetMessage<C2SItemSlot>(code, msg);
	}

	public static void SendInventoryRearrange(int bag)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_INVENTORY_REARRANGE, bag);
	}

	public static void SendShopBuyItem(int itemId, int count)
	{
		C2SShopBuyItem msg = new C2SShopBuyItem();
		msg.item_id = itemId;
		msg.count = count;
		Client.NetWork.SendNetMessage<C2SShopBuyItem>(NetOpcodes_C2SEnum.C2S_SHOP_BUY_ITEM, msg);
	}

	public static void SendGangShopChange(int itemId)
	{
		// The shop item id travels as a single int; the gang shop and king shop requests differ
		// only in code.
		SendInt(NetOpcodes_C2SEnum.C2S_GANG_SHOP_CHARGE, itemId);
	}

	public static void SendKingUnionShopCharge(int itemId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_KING_SHOP_CHARGE, itemId);
	}

	public static void GiftShopBuyItem(int itemId, int itemNum, long friendId)
	{
		C2SGiftShopBuyItem msg = new C2SGiftShopBuyItem();
		msg.item_id = itemId;
		msg.item_num = itemNum;
		msg.friend_id = friendId;
		Client.NetWork.SendNetMessage<C2SGiftShopBuyItem>(NetOpcodes_C2SEnum.C2S_GIFTSHOP_BUY_ITEM, msg);
	}

	public static void SendAlchemy()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ALCHEMY);
	}

	/// <summary>
	/// Puts the item, by its table id, in the magic box (pandora box) cell last clicked, or in the
	/// first empty cell when that one is taken. False, with nothing sent, when the item is not held
	/// or every cell is full.
	/// </summary>
	public static bool SendMagicBoxDragItem(long itemId)
	{
		CItem item = HeldItem(itemId);
		if (item == null)
		{
			return false;
		}
		// Each cell has a pos and an itemId, and an itemId above 0 means the cell is taken. The
		// list comes from MagicBoxManager at call time.
		List<MagicBoxMgr.ST_MagicItem> cells = Client.MagicBoxManager.MagicData;
		int pos = -1;
		// Only free cells are considered. A free cell at CurDragPos wins at once; otherwise the
		// first free cell seen is kept. For cells at pos 0 to 3 with items in 0 and 2: CurDragPos
		// 2 gives pos 1, and CurDragPos 3 gives pos 3.
		for (int i = 0; i < cells.Count; i++)
		{
			if (cells[i].itemId > 0)
			{
				continue;
			}
			if (cells[i].pos == Client.MagicBoxManager.CurDragPos)
			{
				pos = cells[i].pos;
				break;
			}
			if (pos < 0)
			{
				pos = cells[i].pos;
			}
		}
		// pos is still -1 only when no cell was free.
		if (pos < 0)
		{
			return false;
		}
		// Sends the item's table id from GetID(), not the instance id the method was given.
		SendPandoraBoxChange(item.GetID(), pos);
		return true;
	}

	/// <summary>
	/// Takes the item in the cell last clicked back to the bag (item id -1).
	/// </summary>
	public static void SendMagicBoxDragToBag()
	{
		// Item id -1 asks for removal. The cell is MagicBoxManager.CurDragPos, so the screen must
		// have set it before this call.
		SendPandoraBoxChange(-1, Client.MagicBoxManager.CurDragPos);
	}

	private static void SendPandoraBoxChange(int itemId, int pos)
	{
		// One message shape serves both placing an item and taking it back; only the item id tells
		// them apart.
		C2SPandoraBoxAddItem msg = new C2SPandoraBoxAddItem();
		msg.item_id = itemId;
		msg.pos = pos;
		Client.NetWork.SendNetMessage<C2SPandoraBoxAddItem>(NetOpcodes_C2SEnum.C2S_PANDORABOX_CHANGE, msg);
	}

	public static void SendGemEmbed(long equipId, int gemId, int index)
	{
		C2SGemEmbed msg = new C2SGemEmbed();
		msg.equip_item_id = equipId;
		msg.gem_id = gemId;
		// The caller's index goes in gem_slot, while equip_item_id names the equipment the gem
		// goes into.
		msg.gem_slot = index;
		Client.NetWork.SendNetMessage<C2SGemEmbed>(NetOpcodes_C2SEnum.C2S_GEM_EMBED, msg);
	}

	public static void SendGemMerge(long itemId1, long itemId2)
	{
		C2SGemMerge msg = new C2SGemMerge();
		// The two instance ids go in the order given.
		msg.item_id1 = itemId1;
		msg.item_id2 = itemId2;
		Client.NetWork.SendNetMessage<C2SGemMerge>(NetOpcodes_C2SEnum.C2S_GEM_MERGE, msg);
	}

	public static void SendGemMakeSlot(long equipId, int index)
	{
		// The equipment id goes in item_id and the gem index in slot, through the shared item-slot
		// shape.
		SendItemSlot(NetOpcodes_C2SEnum.C2S_GEM_MAKE_SLOT, equipId, index);
	}

	public static void SendGemUnLoad(long equipId, int index)
	{
		SendItemSlot(NetOpcodes_C2SEnum.C2S_GEM_UNLOAD, equipId, index);
	}

	public static void SendRingInfo()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_RING_INFO);
	}

	public static void SendRingElementUpgrade(int ringId, int elementId, bool useDiamond)
	{
		C2SRingElemUpgrade msg = new C2SRingElemUpgrade();
		// The ring id and the element id pick the element; useDiamond is sent as a plain bool.
		msg.ringId = ringId;
		msg.ringElemId = elementId;
		msg.useDiamond = useDiamond;
		Client.NetWork.SendNetMessage<C2SRingElemUpgrade>(NetOpcodes_C2SEnum.C2S_RING_ELEMENT_UPGRADE, msg);
	}

	public static void SendRingBreakGem(long itemId)
	{
		// Sends the instance id of the item as a long.
		SendLong(NetOpcodes_C2SEnum.C2S_RING_BREAK_GEM, itemId);
	}

	public static void SendRuneEmbed(long equipId, long runeId, int slot)
	{
		C2SRuneEmbed msg = new C2SRuneEmbed();
		// The equipment, the rune instance and the target slot travel together in one request.
		msg.equip_id = equipId;
		msg.rune_id = runeId;
		msg.slot = slot;
		Client.NetWork.SendNetMessage<C2SRuneEmbed>(NetOpcodes_C2SEnum.C2S_RUNE_EMBED, msg);
	}

	public static void SendRuneUnLoad(long equipId, int slot, int bagSlot)
	{
		// bag_slot is sent next to the rune slot on the equipment.
		C2SRuneUnload msg = new C2SRuneUnload();
		msg.equip_id = equipId;
		msg.slot = slot;
		msg.bag_slot = bagSlot;
		Client.NetWork.SendNetMessage<C2SRuneUnload>(NetOpcodes_C2SEnum.C2S_RUNE_UNLOAD, msg);
	}

	public static void SendRuneHeritage(long itemId, int slot, long targetId)
	{
		// item_id and slot name the rune source, and target_id the other item.
		C2SRuneInherit msg = new C2SRuneInherit();
		msg.item_id = itemId;
		msg.slot = slot;
		msg.target_id = targetId;
		Client.NetWork.SendNetMessage<C2SRuneInherit>(NetOpcodes_C2SEnum.C2S_RUNE_INHERIT, msg);
	}
	#endregion

	#region enchant stones
	// Crystals and hardening are the ENCHANT requests.
	public static void SendStoneEmbed(long stoneId, long equipId)
	{
		C2SEnchantEmbed msg = new C2SEnchantEmbed();
		// The stone comes first, then the equipment it is embedded into.
		msg.stone_id = stoneId;
		msg.equip_id = equipId;
		Client.NetWork.SendNetMessage<C2SEnchantEmbed>(NetOpcodes_C2SEnum.C2S_ENCHANT_EMBED, msg);
	}

	public static void SendCrystalDeCompose(long stoneId)
	{
		SendLong(NetOpcodes_C2SEnum.C2S_ENCHANT_STONE_BREAKDOWN, stoneId);
	}

	public static void SendCrystalCraft(int pieceId)
	{
		// Crafting takes a piece id as an int, while breakdown above takes the stone's instance id
		// as a long.
		SendInt(NetOpcodes_C2SEnum.C2S_ENCHANT_PIECE_CRAFT, pieceId);
	}

	public static void SendPowerInfusion(long equipId)
	{
		SendLong(NetOpcodes_C2SEnum.C2S_ENCHANT_POWERINFUSION, equipId);
	}

	public static void SendHardening()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ENCHANT_REFINE);
	}

	public static void SendHardening10()
	{
		// The batch refine request carries no count; only the code differs from the single refine.
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ENCHANT_REFINE_BATCH);
	}
	#endregion

	#region god power
	public static void SendRequestPowerCollect(int index)
	{
		// The index is sent as a single int, and so are the sell and create indexes below.
		SendInt(NetOpcodes_C2SEnum.C2S_POWER_COLLECT, index);
	}

	public static void SendRequestPowerSell(int index)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_POWER_SELL, index);
	}

	/// <summary>
	/// Selling from the bag sends a bag slot, not a summon-slot index.
	/// </summary>
	public static void SendRequestPowerSellInBag(int slot)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_POWER_SELL_IN_BAG, slot);
	}

	public static void SendRequestPowerEquip(int group, int slot)
	{
		// Equip and offload share the group-and-slot payload and differ only in code.
		SendPowerSlot(NetOpcodes_C2SEnum.C2S_POWER_EQUIP, group, slot);
	}

	public static void SendRequestOffLoad(int group, int slot)
	{
		SendPowerSlot(NetOpcodes_C2SEnum.C2S_POWER_OFFLOAD, group, slot);
	}

	private static void SendPowerSlot(int code, int group, int slot)
	{
		// group picks the set of worn powers and slot the position inside it.
		C2SPowerSlot msg = new C2SPowerSlot();
		msg.group = group;
		msg.slot = slot;
		Client.NetWork.SendNetMessage<C2SPowerSlot>(code, msg);
	}

	public static void SendRequestPowerCreate(int index)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_POWER_GENERATE, index);
	}

	public static void SendRequestGeneratePatch()
	{
		// The batch generate request carries no index, unlike SendRequestPowerCreate.
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_POWER_GENERATE_BATCH);
	}

	public static void SendRequestEnableNpc()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_POWER_ENABLE_NPC);
	}

	public static void SendPowerExchange(int id)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_POWER_EXCHANGE, id);
	}

	public static void SendPowerSplit(long itemId)
	{
		// Breaking down a power sends its instance id as a long.
		SendLong(NetOpcodes_C2SEnum.C2S_GODPOWER_BREAK_DOWN, itemId);
	}

	public static void SendGodPowerGraft(int id, long itemId1, long itemId2)
	{
		C2SGodPowerCraft msg = new C2SGodPowerCraft();
		// id goes in first, followed by the two item instance ids in the order given.
		msg.id = id;
		msg.item_id1 = itemId1;
		msg.item_id2 = itemId2;
		Client.NetWork.SendNetMessage<C2SGodPowerCraft>(NetOpcodes_C2SEnum.C2S_GODPOWER_CRAFT, msg);
	}
	#endregion

	#region god weapon and souls
	public static void SendGodWeaponEmbed(CItem item)
	{
		// Reads m_lItemID from the given item, so the caller must pass an item and not null.
		SendLong(NetOpcodes_C2SEnum.C2S_GODWEAPON_EMBED, item.m_lItemID);
	}

	public static void SendGodWeaponOffLoad(int pos)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_GODWEAPON_OFFLOAD, pos);
	}

	public static void SendGodWeaponOutScene(int sceneId, int result)
	{
		// Uses the shared scene id plus result shape, as the activity out-scene request does.
		SendOutScene(NetOpcodes_C2SEnum.C2S_GODWEAPON_OUT_SCENE, sceneId, result);
	}

	public static void SendSoulDisplay(int display)
	{
		// The display value goes through as an int without any checks.
		SendInt(NetOpcodes_C2SEnum.C2S_SOUL_DISPLAY, display);
	}

	public static void SendSoulChallengeEnd(int result)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_SOUL_CHALLENGE_END, result);
	}
	#endregion

	#region sprites and skills
	public static void SendSpriteFeed(int spriteId, long itemId)
	{
		C2SSpriteFeed msg = new C2SSpriteFeed();
		// The fairy id and the instance id of the fed item travel together.
		msg.sprite_id = spriteId;
		msg.item_id = itemId;
		Client.NetWork.SendNetMessage<C2SSpriteFeed>(NetOpcodes_C2SEnum.C2S_SPRITE_FEED, msg);
	}

	public static void SendRequstSprite_advance(int spriteId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_SPRITE_ADVANCE, spriteId);
	}

	public static void SendSpriteDisplayChange(int spriteId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_SPRITE_DISPLAY_CHANGE, spriteId);
	}

	public static void SendSpriteStirp(int spriteId, int race)
	{
		C2SSpriteStirps msg = new C2SSpriteStirps();
		// race goes along with the fairy id; no check on it is done here.
		msg.sprite_id = spriteId;
		msg.race = race;
		Client.NetWork.SendNetMessage<C2SSpriteStirps>(NetOpcodes_C2SEnum.C2S_SPRITE_STIRPS, msg);
	}

	public static void SendGenSpriteSkill(int index)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_SPRITE_SKILL_GEN, index);
	}

	public static void SendTotemMerge(long[] itemIds)
	{
		C2SSpriteTotemMerge msg = new C2SSpriteTotemMerge();
		// Every id goes in one message. AddRange throws ArgumentNullException when itemIds is
		// null, and an empty array sends an empty list.
		msg.item_ids.AddRange(itemIds);
		Client.NetWork.SendNetMessage<C2SSpriteTotemMerge>(NetOpcodes_C2SEnum.C2S_SPRITE_TOTEM_MERGE, msg);
	}

	public static void SendSkillUpdate(int skillId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_SKILL_UPDATE, skillId);
	}

	public static void SendUnfreezeSysCD(int group, int index)
	{
		C2SUnfreezeSysCD msg = new C2SUnfreezeSysCD();
		// group and index pick one system cooldown to unfreeze, sent as two ints.
		msg.group = group;
		msg.index = index;
		Client.NetWork.SendNetMessage<C2SUnfreezeSysCD>(NetOpcodes_C2SEnum.C2S_UNFREEZE_SYSCD, msg);
	}
	#endregion

	#region pets
	public static void SendPetDomest(int petId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_PET_DOMEST, petId);
	}

	public static void SendPetFeed()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_PET_FEED);
	}

	public static void SendPetFollow()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_PET_FOLLOW);
	}

	public static void SendPetTrainUpdate(int attr)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_PET_TRAIN_UPGRADE, attr);
	}

	public static void SendPetSkillActive(long stoneId)
	{
		// Single and batch skill activation share one message; the ePetSkillActiveOpType value
		// cast to int is all that tells them apart.
		SendPetSkillActive(stoneId, (int)ePetSkillActiveOpType.E_ACTIVE_SKILL);
	}

	public static void SendPetSkillActiveBatch(long stoneId)
	{
		SendPetSkillActive(stoneId, (int)ePetSkillActiveOpType.E_ACTIVE_SKILL_BATCH);
	}

	private static void SendPetSkillActive(long stoneId, int type)
	{
		C2SPetSkillActive msg = new C2SPetSkillActive();
		// stoneId is the instance id of the skill stone being used.
		msg.stoneId = stoneId;
		msg.type = type;
		Client.NetWork.SendNetMessage<C2SPetSkillActive>(NetOpcodes_C2SEnum.C2S_PET_SKILL_ACTIVE, msg);
	}

	public static void SendPetSkillAddWish()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_PET_SKILL_ADD_WISH);
	}

	public static void SendPetSkillEmbed(int cell)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_PET_SKILL_EMBED, cell);
	}

	/// <summary>
	/// Locks the pet skill cell selected on the skill screen.
	/// </summary>
	public static void SendPetSkillLock()
	{
		// Reads PetMgr.SelectPetskillCell when called, so the screen must set the cell first.
		// Unlock below reads the same field.
		SendInt(NetOpcodes_C2SEnum.C2S_PET_SKILL_LOCK, Client.PetMgr.SelectPetskillCell);
	}

	public static void SendPetSkillUnLock()
	{
		SendInt(NetOpcodes_C2SEnum.C2S_PET_SKILL_UNLOCK, Client.PetMgr.SelectPetskillCell);
	}

	public static void SendPetSkillSpecialize(int petId, int page)
	{
		C2SPetSkillSpecialize msg = new C2SPetSkillSpecialize();
		// The pet id goes in toPetId and the page as given.
		msg.toPetId = petId;
		msg.page = page;
		Client.NetWork.SendNetMessage<C2SPetSkillSpecialize>(NetOpcodes_C2SEnum.C2S_PET_SKILL_SPECIALIZE, msg);
	}

	/// <summary>
	/// Uses the pet skill item picked on the skill screen on the pet being viewed; nothing is sent
	/// while either is missing.
	/// </summary>
	public static void SendPetSkillUseLuckyItem()
	{
		CItem stone = Client.PetMgr.CurPetSkill;
		Pet pet = Client.PetMgr.GetViewPetItem();
		// Either missing object ends the call silently; the caller gets no result to check.
		if (stone == null || pet == null)
		{
			return;
		}
		C2SPetSkillUseLuckyItem msg = new C2SPetSkillUseLuckyItem();
		// The stone's instance id and the viewed pet's id make up the whole message.
		msg.stoneId = stone.m_lItemID;
		msg.toPetId = pet.PetID;
		Client.NetWork.SendNetMessage<C2SPetSkillUseLuckyItem>(NetOpcodes_C2SEnum.C2S_PET_SKILL_USE_LUCKY_ITEM, msg);
	}
	#endregion

	#region gang
	public static void SendEnterGang()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_GANG_ENTER);
	}

	public static void SendGangApply(long gangId)
	{
		// The gang id goes out as a long; member list requests use the same form.
		SendLong(NetOpcodes_C2SEnum.C2S_GANG_APPLY, gangId);
	}

	public static void SendGangApplyList()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_GANG_APPLY_LIST);
	}

	public static void SendGangChangeIntro(string intro)
	{
		PBString msg = new PBString();
		// The intro text is sent as given, with no length or content check here.
		msg.str_value = intro;
		Client.NetWork.SendNetMessage<PBString>(NetOpcodes_C2SEnum.C2S_GANG_INTRO_MODIFY, msg);
	}

	public static void SendGangDisBand()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_GANG_DISBAND);
	}

	public static void SendGangGetList(int page)
	{
		// The page number is the whole request payload.
		SendInt(NetOpcodes_C2SEnum.C2S_GANG_LIST, page);
	}

	public static void SendGangLevelUp()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_GANG_LEVELUP);
	}

	public static void SendGangQuit()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_GANG_QUIT);
	}

	public static void SendGetGangMemberList(long gangId)
	{
		SendLong(NetOpcodes_C2SEnum.C2S_GANG_GET_MEMBER_DATA, gangId);
	}

	public static void SendGangPveRankList()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_GANG_PVE_RANK);
	}
	#endregion

	#region king battle and GvG
	/// <summary>
	/// Asks for the kingdom land data again; its reply loads the GvG scene.
	/// </summary>
	public static void SendGetOpenGvgPageData()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_ENTER);
	}

	public static void SendKingBattleState(ENUM_PLAYER_STATE state)
	{
		C2SKingPlayerState msg = new C2SKingPlayerState();
		// The role id is read from Client.ClientRole, so this request only reports this client's
		// own state. The enum is cast to int.
		msg.role_id = Client.ClientRole.role_id;
		msg.state = (int)state;
		Client.NetWork.SendNetMessage<C2SKingPlayerState>(NetOpcodes_C2SEnum.C2S_KING_PLAYER_STATE, msg);
	}

	public static void SendKingGVEEnterScene()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_GVE_ENTER_SCENE);
	}

	public static void SendKingGVEGetAward()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_GVE_GET_AWARD);
	}

	public static void SendKingGVEOutScene(bool isWin, int killNum)
	{
		C2SKingGveOutScene msg = new C2SKingGveOutScene();
		msg.isWin = isWin;
		msg.killNum = killNum;
		Client.NetWork.SendNetMessage<C2SKingGveOutScene>(NetOpcodes_C2SEnum.C2S_KING_GVE_OUT_SCENE, msg);
	}

	public static void SendKingGVERank()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_GVE_RANK);
	}

	public static void SendKingJoinBattleInfo()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_JOIN_BATTLE_INFO);
	}

	public static void SendKingJoinBattleSet(C2SKingJoinBattleSet msg)
	{
		// The caller fills the whole message, and it is sent unchanged.
		Client.NetWork.SendNetMessage<C2SKingJoinBattleSet>(NetOpcodes_C2SEnum.C2S_KING_JOIN_BATTLE_SET, msg);
	}

	public static void SendKingPowerEnter()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_POWER_BATTLE_ENTER);
	}

	public static void SendKingPowerGangList(int unionId)
	{
		// The union id goes out as a single int, as it does for union support.
		SendInt(NetOpcodes_C2SEnum.C2S_KING_POWER_GANG_LIST, unionId);
	}

	public static void SendKingPowerGangSet(long gangId, int index)
	{
		C2SKingPowerGangSet msg = new C2SKingPowerGangSet();
		// gangId and index go together in one request.
		msg.gangId = gangId;
		msg.index = index;
		Client.NetWork.SendNetMessage<C2SKingPowerGangSet>(NetOpcodes_C2SEnum.C2S_KING_POWER_GANG_SET, msg);
	}

	public static void SendKingPowerInfo()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_POWER_INFO);
	}

	public static void SendKingPowerRemainTime()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_POWER_REMAIN_TIME);
	}

	public static void SendKingPowerUnionSupport(int unionId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_KING_UNION_SUPPORT, unionId);
	}

	public static void SendKingPowerVSList()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_POWER_VS_LIST);
	}
	#endregion

	#region convoy
	public static void SendConvoyEnter()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_CONVOY_ENTER);
	}

	public static void SendConvoyRefresh()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_CONVOY_REFRESH);
	}

	public static void SendConvoyDirectComplete()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_CONVOY_DIRECT_COMPLETE);
	}

	public static void SendConvoyDrawAward()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_CONVOY_DRAW_AWARD);
	}

	public static void SendConvoyLog()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_CONVOY_LOG);
	}

	public static void SendConvoyWrest(long roleId)
	{
		// The target's role id is sent as a long; the end request below carries only the result
		// int.
		SendLong(NetOpcodes_C2SEnum.C2S_CONVOY_WREST, roleId);
	}

	public static void SendConvoyWrestEnd(int result)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_CONVOY_WREST_END, result);
	}
	#endregion

	#region scenes
	public static void SendEnterScene(int sceneId)
	{
		// The scene id is the whole request, and the same is true for buying daily counts and
		// reviving.
		SendInt(NetOpcodes_C2SEnum.C2S_SCENE_ENTER_SCENE, sceneId);
	}

	public static void SendBuySceneDayCount(int sceneId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_SCENE_ADD_DAY_COUNT, sceneId);
	}

	public static void SendSceneRelive(int sceneId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_SCENE_RELIVE, sceneId);
	}

	public static void SendPlayerDead(int sceneIndex)
	{
		// Sends a scene index, not a scene id.
		SendInt(NetOpcodes_C2SEnum.C2S_SCENE_PLAYER_DEAD, sceneIndex);
	}

	public static void SendScenePassed(int sceneId, int sceneType, int result, int time, int maxCombo, int star,
		List<PBMonsterCount> monsters, int money, int bossId)
	{
		// A solo scene reports its result on leaving, as the god weapon and wing scenes do.
		C2SScenePassed msg = new C2SScenePassed();
		// Every figure comes from the caller and passes through unchanged; the request goes out
		// under C2S_SCENE_OUT_SCENE.
		msg.scene_id = sceneId;
		msg.scene_type = sceneType;
		msg.result = result;
		msg.time = time;
		msg.max_combo = maxCombo;
		msg.star = star;
		// AddRange copies the caller's monster counts, and a null list throws
		// ArgumentNullException.
		msg.monsters.AddRange(monsters);
		msg.money = money;
		msg.boss_id = bossId;
		Client.NetWork.SendNetMessage<C2SScenePassed>(NetOpcodes_C2SEnum.C2S_SCENE_OUT_SCENE, msg);
	}

	public static void SendActivityQuitScene(int sceneId, int result)
	{
		SendOutScene(NetOpcodes_C2SEnum.C2S_ACTIVITY_OUT_SCENE, sceneId, result);
	}

	private static void SendOutScene(int code, int sceneId, int result)
	{
		// The shared scene id plus result shape, used by activity and god weapon scene exits.
		C2SOutScene msg = new C2SOutScene();
		msg.scene_id = sceneId;
		msg.result = result;
		Client.NetWork.SendNetMessage<C2SOutScene>(code, msg);
	}

	public static void SendWingOutScene(bool isWin)
	{
		PBBool msg = new PBBool();
		// The wing scene reports only win or lose.
		msg.bool_value = isWin;
		Client.NetWork.SendNetMessage<PBBool>(NetOpcodes_C2SEnum.C2S_WING_OUT_SCENE, msg);
	}

	public static void SendArenaEnd(int result)
	{
		// The arena and the world-war AI fight each report only a result int.
		SendInt(NetOpcodes_C2SEnum.C2S_ARENA_END, result);
	}

	public static void SendWorldWarPvAiEnd(int result)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_WORLDWAR_PVI_END, result);
	}

	public static void SendOccupationTaskSubmit(int taskId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_NEW_OCCUPATION_TASK_SUBMIT, taskId);
	}
	#endregion

	#region shared PVE rooms
	public static void SendPveGameSceneLoaded(int roomId)
	{
		// The room id is the only payload of loaded, dead and relive requests.
		SendInt(NetOpcodes_C2SEnum.C2S_PVE_GAME_SCENE_LOADED, roomId);
	}

	public static void SendPveGameSceneOrder(int roomId, int sceneOrder, int sceneId)
	{
		C2SPveGameNextOrder msg = new C2SPveGameNextOrder();
		// Room, scene order and scene id travel together to request the next stage of the room.
		msg.room_id = roomId;
		msg.scene_order = sceneOrder;
		msg.scene_id = sceneId;
		Client.NetWork.SendNetMessage<C2SPveGameNextOrder>(NetOpcodes_C2SEnum.C2S_PVE_GAME_NEXT_ORDER, msg);
	}

	public static void SendPvePlayerDead(int roomId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_PVE_PLAYER_DEAD, roomId);
	}

	public static void SendPvePlayerReliveServer(int roomId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_PVE_PLAYER_DEAD_RELIVE, roomId);
	}

	public static void SendPveServerEnd(int result, int roomId, int money)
	{
		// Sends the result, the room and the money picked up in one request.
		C2SPveGameEnd msg = new C2SPveGameEnd();
		msg.result = result;
		msg.room_id = roomId;
		msg.money = money;
		Client.NetWork.SendNetMessage<C2SPveGameEnd>(NetOpcodes_C2SEnum.C2S_PVE_GAME_END, msg);
	}

	/// <summary>
	/// type 1 is a monster, 2 a crossing (the only one with a next scene), 3 a trap.
	/// </summary>
	public static void SendPveBeforeInit(int type, int id, long session, int orderId, Vector3 position, int outType,
		int dir, float zoom, int nextScene = 0)
	{
		// nextScene defaults to 0, which is what the monster and trap calls send.
		UsPveBeforeInit us = new UsPveBeforeInit();
		us.type = type;
		us.id = id;
		us.session = session;
		us.order_id = orderId;
		us.position = ToUs(position);
		us.out_type = outType;
		us.dir = dir;
		us.zoom = zoom;
		us.next_scene = nextScene;
		// Room clients handle this under S2C_PVE_BEFORE_INIT, the same code a server message of
		// that kind would use.
		BroadcastToRoom(NetOpcodes_S2CEnum.S2C_PVE_BEFORE_INIT, us);
	}

	public static void SendPveCross(int id, long session, int orderId, Vector3 position, int outType, int dir,
		float zoom, int count)
	{
		// count goes along with the crossing's position, direction and zoom.
		UsPveCross us = new UsPveCross();
		us.id = id;
		us.session = session;
		us.order_id = orderId;
		us.position = ToUs(position);
		us.out_type = outType;
		us.dir = dir;
		us.zoom = zoom;
		us.count = count;
		BroadcastToRoom(NetOpcodes_S2CEnum.S2C_PVE_CROSS, us);
	}

	public static void SendPveClearCross(int id, long session, long targetSession)
	{
		// session and target_session go together, and the other clients receive them under
		// S2C_PVE_CLEAR_CROSS.
		UsPveClearCross us = new UsPveClearCross();
		us.id = id;
		us.session = session;
		us.target_session = targetSession;
		BroadcastToRoom(NetOpcodes_S2CEnum.S2C_PVE_CLEAR_CROSS, us);
	}

	public static void SendPveAddMonster(int brushIndex, long session, int modelId, int orderId, long targetSession,
		Vector3 position, int dir)
	{
		// brush_monster_index and session go with the model, order and target, so each client
		// creates the same monster.
		UsPveAddMonster us = new UsPveAddMonster();
		us.brush_monster_index = brushIndex;
		us.session = session;
		us.model_id = modelId;
		us.order_id = orderId;
		us.target_session = targetSession;
		us.position = ToUs(position);
		us.dir = dir;
		BroadcastToRoom(NetOpcodes_S2CEnum.S2C_PVE_ADD_MONSTER, us);
	}

	public static void SendPveGo(int sceneOrder)
	{
		// Only the scene order travels in this broadcast.
		UsPveGoGo us = new UsPveGoGo();
		us.scene_order = sceneOrder;
		BroadcastToRoom(NetOpcodes_S2CEnum.S2C_PVE_GO, us);
	}

	public static void SendPveEnd(int result, int star, int time, int deathMonster)
	{
		// The result, stars, time and number of dead monsters go out as one room broadcast.
		UsPveEnd us = new UsPveEnd();
		us.result = result;
		us.star = star;
		us.time = time;
		us.death_monster = deathMonster;
		BroadcastToRoom(NetOpcodes_S2CEnum.S2C_PVE_END, us);
	}

	public static void SendPveGameNextScene(long session, int sceneId, Vector3 position)
	{
		// Goes out under S2C_PVE_PLAYER_POSITION and carries the session, scene id and position.
		UsPvePosition us = new UsPvePosition();
		us.session = session;
		us.scene_id = sceneId;
		us.position = ToUs(position);
		BroadcastToRoom(NetOpcodes_S2CEnum.S2C_PVE_PLAYER_POSITION, us);
	}

	public static void BroadCastPveLeft(long session, int sceneOrder)
	{
		// The session and scene order go out under S2C_GAME_SET_LEFT.
		UsPveSetRange us = new UsPveSetRange();
		us.session = session;
		us.scene_order = sceneOrder;
		BroadcastToRoom(NetOpcodes_S2CEnum.S2C_GAME_SET_LEFT, us);
	}

	/// <summary>
	/// The struct holds six buffs; null entries are skipped and buffs past the sixth are not sent.
	/// </summary>
	public static void SendBuffers(long session, ModelBufferParams[] buffers)
	{
		UsBuffer[] slots = new UsBuffer[6];
		int number = 0;
		// number counts the filled slots, so the loop stops at the end of the input or after six.
		// For input [a, null, b], a goes in slot 0, b in slot 1, and number is 2. With nine
		// entries and none null, only the first six are sent.
		for (int i = 0; i < buffers.Length && number < slots.Length; i++)
		{
			ModelBufferParams p = buffers[i];
			if (p == null)
			{
				continue;
			}
			// Each entry is copied field by field into the next free slot, so the filled slots
			// stay packed at the front.
			slots[number].Effect_Id = p.EffectId;
			slots[number].Level = p.Level;
			slots[number].Param1 = p.Param1;
			slots[number].Param2 = p.Param2;
			slots[number].Param3 = p.Param3;
			slots[number].Time = p.Time;
			number++;
		}
		NewUsBuffers us = new NewUsBuffers();
		us.session_id = session;
		// number tells receivers how many of the six slots hold buffs; the slots past it keep
		// their default values.
		us.number = number;
		us.buffer0 = slots[0];
		us.buffer1 = slots[1];
		us.buffer2 = slots[2];
		us.buffer3 = slots[3];
		us.buffer4 = slots[4];
		us.buffer5 = slots[5];
		BroadcastToRoom(NetOpcodes_S2CEnum.S2C_BUFFERS, us);
	}

	/// <summary>
	/// role_session is this client's role, so the other clients can skip their own bullets.
	/// </summary>
	public static void SendCreateBullet(long attackSession, int emitterId, long startSessionId)
	{
		UsBulletCreateNotify us = new UsBulletCreateNotify();
		// The bullet creator's session comes from the caller, while role_session is always read
		// from Client.ClientRole.
		us.role_session = Client.ClientRole.role_id;
		us.emitterId = emitterId;
		us.StartSessionID = startSessionId;
		us.attacksession = attackSession;
		BroadcastToRoom(NetOpcodes_S2CEnum.S2C_CREATE_BULLET, us);
	}
	#endregion

	#region PVP rooms
	public static void SendPvpAddCount()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_PVP_ADD_DAYCOUNT);
	}

	public static void SendPvpRoomList(int index, PVP_RoomType roomType)
	{
		C2SRoomList msg = new C2SRoomList();
		msg.index = index;
		msg.room_type = (int)roomType;
		Client.NetWork.SendNetMessage<C2SRoomList>(NetOpcodes_C2SEnum.C2S_ROOM_LIST, msg);
	}

	public static void SendPvpEnterRoom(int roomId, PVP_RoomType roomType)
	{
		C2SRoomEnter msg = new C2SRoomEnter();
		msg.room_id = roomId;
		// The room type goes with the room id, so the same id can be looked up per type.
		msg.room_type = (int)roomType;
		Client.NetWork.SendNetMessage<C2SRoomEnter>(NetOpcodes_C2SEnum.C2S_ROOM_ENTER_ROOM, msg);
	}

	public static void SendPvpEnterZSZZ()
	{
		// The event battle is entered through PVP matching.
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROOM_PVP_ENTER_MATCH);
	}

	public static void SendPvpPlayerReady()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROOM_PLAYER_READY);
	}

	public static void SendPvpPlayerUnready()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROOM_PLAYER_UNREADY);
	}

	public static void SendPvpStartGame()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROOM_START_GAME);
	}

	public static void SendPvpQuit()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROOM_OUT_ROOM);
	}

	public static void SendPvpRoomQuit()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROOM_QUIT);
	}

	public static void SendPvpSceneLoad()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROOM_GAME_LOAD);
	}

	public static void SendPvpDeath(long session)
	{
		// The dead object's session is sent as a long.
		SendLong(NetOpcodes_C2SEnum.C2S_ROOM_PLAYER_DEAD, session);
	}

	/// <summary>
	/// The life left on each side when a PVP fight runs out of time.
	/// </summary>
	public static void SendPvpBattleInfoList(Dictionary<long, ModelGameObject> friends, Dictionary<long, ModelGameObject> enemies)
	{
		C2SRoomPvpTimeupSummary msg = new C2SRoomPvpTimeupSummary();
		// Friends and enemies fill separate lists; an empty dictionary gives an empty list.
		AddBattleInfo(msg.friends, friends);
		AddBattleInfo(msg.enemies, enemies);
		Client.NetWork.SendNetMessage<C2SRoomPvpTimeupSummary>(NetOpcodes_C2SEnum.C2S_ROOM_PVP_TIMEUP_SUMMARY, msg);
	}

	private static void AddBattleInfo(List<PBPvpBattleInfo> infos, Dictionary<long, ModelGameObject> objs)
	{
		foreach (ModelGameObject obj in objs.Values)
		{
			// Null values are skipped, so only objects present in the scene are reported.
			if (obj == null)
			{
				continue;
			}
			PBPvpBattleInfo info = new PBPvpBattleInfo();
			info.session = obj.SessionId;
			// GetLifePer's value is cast to float to fit the message.
			info.life = (float)obj.CUnderAttack.GetLifePer();
			infos.Add(info);
		}
	}
	#endregion

	#region fight sync
	public static void SendWalk(long session, Vector3 position, Vector3 dir, float speed, Vector3 end, int moveType)
	{
		SendWalkMessage(NetOpcodes_C2SEnum.C2S_WALK, session, position, dir, speed, end, moveType);
	}

	public static void SendCityWalk(long session, Vector3 position, Vector3 dir, float speed, Vector3 end)
	{
		// City, gang battle and king battle walks always send move type 1; only C2S_WALK passes
		// the caller's moveType.
		SendWalkMessage(NetOpcodes_C2SEnum.C2S_CITY_WALK, session, position, dir, speed, end, 1);
	}

	public static void SendGangBattleCityWalk(long session, Vector3 position, Vector3 dir, float speed, Vector3 end)
	{
		SendWalkMessage(NetOpcodes_C2SEnum.C2S_GANG_BATTLE_WALK, session, position, dir, speed, end, 1);
	}

	public static void SendKingBattleCityWalk(long session, Vector3 position, Vector3 dir, float speed, Vector3 end)
	{
		SendWalkMessage(NetOpcodes_C2SEnum.C2S_KING_BATTLE_WALK, session, position, dir, speed, end, 1);
	}

	private static void SendWalkMessage(int code, long session, Vector3 position, Vector3 dir, float speed, Vector3 end, int moveType)
	{
		// One walk message shape serves four codes; position, direction and end point are copied
		// into new vectors.
		C2SWalk msg = new C2SWalk();
		msg.session = session;
		msg.position = ToPB(position);
		msg.dir = ToPB(dir);
		msg.speed = speed;
		msg.end = ToPB(end);
		msg.move_type = moveType;
		Client.NetWork.SendNetMessage<C2SWalk>(code, msg);
	}

	public static void SendWalkStop(long session, Vector3 position, Vector3 dir, int moveType)
	{
		// The stop message carries no speed or end point, only where the walk ended and the
		// facing.
		C2SWalkStop msg = new C2SWalkStop();
		msg.session = session;
		msg.position = ToPB(position);
		msg.dir = ToPB(dir);
		msg.move_type = moveType;
		Client.NetWork.SendNetMessage<C2SWalkStop>(NetOpcodes_C2SEnum.C2S_WALK_STOP, msg);
	}

	public static void SendSkillWalk(long session, Vector3 position, Vector3 dir, float speed)
	{
		// A skill walk sends position, direction and speed, but no end point or move type.
		C2SSkillWalk msg = new C2SSkillWalk();
		msg.session = session;
		msg.position = ToPB(position);
		msg.dir = ToPB(dir);
		msg.speed = speed;
		Client.NetWork.SendNetMessage<C2SSkillWalk>(NetOpcodes_C2SEnum.C2S_SKILL_WALK, msg);
	}

	public static void SendSkillWalkStop(long session, Vector3 position, Vector3 dir)
	{
		C2SSkillWalkStop msg = new C2SSkillWalkStop();
		msg.session = session;
		msg.position = ToPB(position);
		msg.dir = ToPB(dir);
		Client.NetWork.SendNetMessage<C2SSkillWalkStop>(NetOpcodes_C2SEnum.C2S_SKILL_WALK_STOP, msg);
	}

	public static void SendInterim(long session, int dir, float speed, Point stopPoint)
	{
		C2SInterim msg = new C2SInterim();
		msg.session = session;
		msg.dir = dir;
		msg.speed = speed;
		// With a null stopPoint the field stays unset. Otherwise x and y are copied, with z set to
		// 0.
		if (stopPoint != null)
		{
			msg.stop_point = ToPB(new Vector3(stopPoint.x, stopPoint.y, 0f));
		}
		Client.NetWork.SendNetMessage<C2SInterim>(NetOpcodes_C2SEnum.C2S_INTERIM, msg);
	}

	public static void SendSkillStart(long session, int index, Vector3 position, int dir)
	{
		C2SSkillStart msg = new C2SSkillStart();
		msg.session = session;
		// index picks the skill. dir is an int here, while walks send a Vector3 direction.
		msg.index = index;
		msg.position = ToPB(position);
		msg.dir = dir;
		Client.NetWork.SendNetMessage<C2SSkillStart>(NetOpcodes_C2SEnum.C2S_SKILL_START, msg);
	}

	public static void SendAttackStopPoint(long session, string state, Vector3 position, Vector3 stopPoint)
	{
		C2SAttackStopPoint msg = new C2SAttackStopPoint();
		msg.session = session;
		// state is a free string passed through as given.
		msg.state = state;
		msg.position = ToPB(position);
		msg.stop_point = ToPB(stopPoint);
		Client.NetWork.SendNetMessage<C2SAttackStopPoint>(NetOpcodes_C2SEnum.C2S_ATTACK_STOP_POINT, msg);
	}

	public static void SendUnderAttack(long session, long attackSession, int damage, int dir, int effectId, Vector3 position,
		E_DamageColorTP color)
	{
		C2SUnderAttack msg = new C2SUnderAttack();
		msg.session = session;
		msg.attack_session = attackSession;
		msg.damage = damage;
		msg.dir = dir;
		msg.effect_id = effectId;
		msg.position = ToPB(position);
		// The damage colour enum is sent as an int.
		msg.color = (int)color;
		Client.NetWork.SendNetMessage<C2SUnderAttack>(NetOpcodes_C2SEnum.C2S_UNDER_ATTACK, msg);
	}

	public static void SendUnderAttackColor(long session)
	{
		SendLong(NetOpcodes_C2SEnum.C2S_UNDER_ATTACK_COLOR, session);
	}

	public static void SendUnderAttackMove(long session, int dir, bool changeDir, float speed, float dis, Vector3 position)
	{
		C2SUnderAttackMove msg = new C2SUnderAttackMove();
		msg.session = session;
		msg.dir = dir;
		// change_dir says whether the hit object turns; speed and distance go with it.
		msg.change_dir = changeDir;
		msg.speed = speed;
		msg.dis = dis;
		msg.position = ToPB(position);
		Client.NetWork.SendNetMessage<C2SUnderAttackMove>(NetOpcodes_C2SEnum.C2S_UNDER_ATTACK_MOVE, msg);
	}

	public static void SendUnderAttackFly(long session, int dir, bool changeDir, float angle, Vector3 position, Vector3 stopPoint)
	{
		C2SUnderAttackFly msg = new C2SUnderAttackFly();
		msg.session = session;
		msg.dir = dir;
		msg.change_dir = changeDir;
		// angle goes along with the stop point, which SendDeath also sends.
		msg.angle = angle;
		msg.position = ToPB(position);
		msg.stop_point = ToPB(stopPoint);
		Client.NetWork.SendNetMessage<C2SUnderAttackFly>(NetOpcodes_C2SEnum.C2S_UNDER_ATTACK_FLY, msg);
	}

	public static void SendDeath(long session, int dir, int deathId, Vector3 stopPoint, long attackSession)
	{
		C2SDeath msg = new C2SDeath();
		msg.session = session;
		msg.dir = dir;
		// death_id goes with the attacker's session, so receivers know who made the kill.
		msg.death_id = deathId;
		msg.stop_point = ToPB(stopPoint);
		msg.attack_session = attackSession;
		Client.NetWork.SendNetMessage<C2SDeath>(NetOpcodes_C2SEnum.C2S_DEATH, msg);
	}

	public static void SendBulletClear(long session, long startSession, int next)
	{
		C2SBulletClear msg = new C2SBulletClear();
		msg.session = session;
		// next is sent as a plain int beside the two sessions.
		msg.start_session = startSession;
		msg.next = next;
		Client.NetWork.SendNetMessage<C2SBulletClear>(NetOpcodes_C2SEnum.C2S_BULLET_CLEAR, msg);
	}

	public static void SendPlayEffect(int type, float x, float y)
	{
		C2SPlayEffect msg = new C2SPlayEffect();
		// The effect position is two floats, not a vector.
		msg.type = type;
		msg.x = x;
		msg.y = y;
		Client.NetWork.SendNetMessage<C2SPlayEffect>(NetOpcodes_C2SEnum.C2S_PLAY_EFFECT, msg);
	}

	public static void SendRelive(long session, int dir, Vector3 position)
	{
		C2SRelive msg = new C2SRelive();
		// The revive position is copied into a new PBVector3.
		msg.session = session;
		msg.dir = dir;
		msg.position = ToPB(position);
		Client.NetWork.SendNetMessage<C2SRelive>(NetOpcodes_C2SEnum.C2S_RELIVE, msg);
	}
	#endregion

	#region activities and draws
	// Tiger is the slot machine, goddess the LAKESS requests, lantern the NEW_YEAR_GIFT ones.
	public static void SendRouletteShow()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROULETTE_SHOW);
	}

	public static void SendRouletteBuy()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROULETTE_BUY);
	}

	public static void SendRouletteAwardShow()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROULETTE_LEVELS_SHOW);
	}

	public static void SendRouletteAwardGet(int level)
	{
		// The level is the only payload of the roulette award request.
		SendInt(NetOpcodes_C2SEnum.C2S_ROULETTE_LEVEL_GET, level);
	}

	public static void SendGetRouletteLog()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROULETTE_AWARD_LOG);
	}

	public static void SendGetTigerLog()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_SLOT_AWARD_LIST);
	}

	public static void SendTigerVipCost()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_SLOT_MACHINE_BATCH_COST);
	}

	public static void SendVipSingleStart()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_SLOT_SINGLE_OPER);
	}

	public static void SendNewTigerObtain(int index)
	{
		// The index is sent as a single int.
		SendInt(NetOpcodes_C2SEnum.C2S_NEWTIGER_BUY, index);
	}

	public static void SendGetGoddessPrice()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_LAKESS_GET_PRICE);
	}

	public static void SendGetGoddessAward()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_LAKESS_GET_AWARD);
	}

	public static void SendGoddessPray(int goddessId)
	{
		// The goddess id is the whole payload of a prayer.
		SendInt(NetOpcodes_C2SEnum.C2S_LAKESS_PRAY, goddessId);
	}

	public static void SendObtainGoddessAward(int goddessId, int day)
	{
		C2SLakessGetDailyAward msg = new C2SLakessGetDailyAward();
		// The goddess id and the day pick one daily award.
		msg.goddess_id = goddessId;
		msg.day = day;
		Client.NetWork.SendNetMessage<C2SLakessGetDailyAward>(NetOpcodes_C2SEnum.C2S_LAKESS_GET_DAILY_AWARD, msg);
	}

	public static void SendGetLantern()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_NEW_YEAR_GIFT);
	}

	public static void SendLanternChange(int index)
	{
		// The index of the exchange is sent as an int.
		SendInt(NetOpcodes_C2SEnum.C2S_NEW_YEAR_GIFT_EXCHANGE, index);
	}

	public static void SendPvSConsumeGetAward(int step, int rank)
	{
		C2SWorldConsumeGetAward msg = new C2SWorldConsumeGetAward();
		// step and rank together pick the consumption award.
		msg.step = step;
		msg.rank = rank;
		Client.NetWork.SendNetMessage<C2SWorldConsumeGetAward>(NetOpcodes_C2SEnum.C2S_WORLDCONSUME_GETAWARD, msg);
	}
	#endregion

	#region store house
	// The store house board is the AUTHUR_MAP requests.
	public static void SendStoreHouseRecovery()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_AUTHUR_MAP_RECOVERY_NOTIFY);
	}

	public static void SendPlayBoult()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_AUTHUR_MAP);
	}

	public static void SendBuyBoatHp()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_AUTHUR_MAP_PAY);
	}

	public static void SendAutherStartBatch()
	{
		// Start and end of the batch are two separate empty requests; the batch awards come back
		// in the end-batch reply.
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_AUTHUR_MAP_START_BATCH);
	}

	public static void SendAutherEndBatch()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_AUTHUR_MAP_END_BATCH);
	}

	public static void SendGetAutherAwardLog()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_AUTHUR_MAP_LIST_AWARD);
	}

	public static void SendGetAutherSumAwardLog()
	{
		// This asks for the awards summed by type, while SendGetAutherAwardLog asks for the full
		// list.
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_AUTHUR_MAP_COUNT_AWARD);
	}
	#endregion

	public static void SendRooomList(int towerId)
	{
		// The ROOOM requests send a tower id for list, create and fast enter, a room id for enter,
		// and nothing for ready, start and quit.
		SendInt(NetOpcodes_C2SEnum.C2S_ROOOM_LIST, towerId);
	}

	public static void SendRooomCreate(int towerId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_ROOOM_CREATE, towerId);
	}

	public static void SendRooomEnter(int roomId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_ROOOM_ENTER, roomId);
	}

	public static void SendRooomFastEnter(int towerId)
	{
		SendInt(NetOpcodes_C2SEnum.C2S_ROOOM_FAST_ENTER, towerId);
	}

	public static void SendRooomPlayerReady()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROOOM_PLAYER_READY);
	}

	public static void SendRooomStartGame()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROOOM_START_GAME);
	}

	public static void SendRooomQuit()
	{
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ROOOM_QUIT);
	}

	public static void SendCityEnter()
	{
		// An empty request; only the code asks to enter the city.
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_CITY_ENTER);
	}
}
