/*
 * Turns player actions on items into client work: opening UI panels, showing tips or confirmation
 * boxes, and sending requests through CClientSendMessage. UseOrder dispatches on an ItemOperCode,
 * and several of its cases go through UseItem. UseItem checks CanUseItem, handles a few function
 * codes locally and then sends the use request. FitItemOperCodeSp decides which codes apply to an
 * item. The nested EquipCraftOperator builds a view of one equipment craft recipe from table data
 * and the current inventory, and looks up a usable de-craft item.
 */
using System;
using UnityEngine;
using net_protocol;

// 点击物品产生的操作 如装备等
public class ItemOperator
{
	/// <summary>
	/// Groups a craft-recipe snapshot type and a de-craft lookup; both read shared client state
	/// (Client.Inventory, CDataMgr) and keep none of their own.
	/// </summary>
	public class EquipCraftOperator
	{
		/// <summary>
		/// Holds one recipe: its table row, the equipment to consume (a real inventory item or a
		/// display-only placeholder), the result item to show, and per-slot material protos with
		/// their bag counts. Call Init first; Usable reports whether Init succeeded, and
		/// Refresh(bag) re-reads the inventory later.
		/// </summary>
		public class EquipCraftDetail
		{
			/// <summary>
			/// Assigned only after both the table load and Refresh succeed, so a non-null value
			/// means the other fields were filled.
			/// </summary>
			public DBProtoBase m_DB;
			public CItemData m_EquipItem;
			public CItemData m_MakeEquip;
			public int m_nCraftID = 0;
			public int m_nBag = 0;
			/// <summary>
			/// Slot i pairs with m_Materials[i] and with MaterialIndex[i] and MaterialCount[i] in
			/// the table; a count stays 0 for slots the recipe leaves empty.
			/// </summary>
			public int[] m_nMaterialCounts = new int[CEquipCraftTableConst.MAX_MATERIAL_COUNT];
			public CItemProto[] m_Materials = new CItemProto[CEquipCraftTableConst.MAX_MATERIAL_COUNT];
			/// <summary>
			/// Resets to the unusable state. m_MakeEquip gets a fresh instance rather than null
			/// because Refresh calls Init on it directly.
			/// </summary>
			public void Clear()
			{
				m_nCraftID = 0;
				m_DB = null;
				m_EquipItem = null;
				for (int i = 0; i < CEquipCraftTableConst.MAX_MATERIAL_COUNT; ++i)
				{
					m_nMaterialCounts[i] = 0;
					m_Materials[i] = null;
				}
				m_MakeEquip = new CItemData();
				m_nBag = 0;
			}
			/// <summary>
			/// Clear runs first, so a failed Init leaves m_DB null and Usable false even when this
			/// object held an earlier recipe. The row is loaded into a local and stored only once
			/// Refresh succeeds.
			/// </summary>
			public bool Init(int craftID, int bag)
			{
				Clear();
				m_nCraftID = craftID;
				DBProtoBase db = new DBProtoBase();
				if (db.InitDB(m_nCraftID, CDataMgr.EquipCraft))
				{
					if(Refresh(db, bag))
					{
						m_DB = db;
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// For a loaded recipe it needs at least one of the equipment item, and for each slot
			/// with a material proto, a bag count of at least that slot's MaterialCount; for
			/// example, a count of 3 against a required 5 fails.
			/// </summary>
			public bool CanCraft()
			{
				if (Usable())
				{
					if (m_EquipItem.m_nQuantity < 1)
						return false;
					for (int i = 0; i < CEquipCraftTableConst.MAX_MATERIAL_COUNT; ++i)
					{
						CItemProto mt = m_Materials[i];
						if (mt != null && m_nMaterialCounts[i] < (int)m_DB.GetData(CEquipCraftTableField.MaterialCount[i]))
							return false;
					}
				}
				return true;
			}
			/// <summary>
			/// Fails when the row names no equipment (index 0 or less), when a placeholder or
			/// material proto cannot be initialized, when the equipment has no Mutable data, or
			/// when the result item cannot be built.
			/// </summary>
			bool Refresh(DBProtoBase db, int bag)
			{
				int equipIndex = (int)db.GetData(CEquipCraftTableField.EquipItem);
				if (equipIndex > 0)
				{
					m_nBag = bag;
					// The first match in the given bag is taken as the equipment to consume.
					var ir = Client.Inventory.FindItem(m_nBag, equipIndex);
					if (ir != null && ir.Count > 0)
					{
						m_EquipItem = (CItem)ir[0];
					}
					else //没有的话构建虚拟物品， 方便显示
					{
						// Built from the table index alone, so the recipe can still be shown when
						// the player lacks the equipment.
						m_EquipItem = new CItemData();
						if (!m_EquipItem.Init(equipIndex, 0, 0, String.Empty))
						{
							return false;
						}
					}
					if (m_EquipItem.Mutable == null)
						return false;
					// Material counts are refreshed on every call, but protos are created only for
					// slots that are still null, so repeated refreshes reuse them. Counts come
					// from CountInBagItem, which takes no bag argument.
					for (int i = 0; i < CEquipCraftTableConst.MAX_MATERIAL_COUNT; ++i)
					{
						int item = (int)db.GetData(CEquipCraftTableField.MaterialIndex[i]);
						if (item > 0)
						{
							m_nMaterialCounts[i] = Client.Inventory.CountInBagItem(item);
							CItemProto ip = m_Materials[i];
							if (ip == null)
							{
								ip = new CItemProto();
								if (!ip.Init(item))
								{
									return false;
								}
								m_Materials[i] = ip;
							}
						}
					}
					// The result shows the equipment's strength level lowered by
					// CPlayerConfig.EquipCraftStrDown and clamped at 0. With StrLevel 5 and a drop
					// of 3 it shows 2; with StrLevel 2 it shows 0.
					var copyEquipAttrib = m_EquipItem.Mutable.Copy();
					copyEquipAttrib.SetStrLevel(Math.Max(m_EquipItem.Mutable.StrLevel - CPlayerConfig.EquipCraftStrDown, 0));
					// The result item's index comes from the Success column, and its attributes
					// from the packed, lowered copy.
					if (!m_MakeEquip.Init((int)db.GetData(CEquipCraftTableField.Success), 1, 0, copyEquipAttrib.PackString()))
					{
						return false;
					}
					return true;
				}
				return false;
			}

			public bool Usable()
			{
				return m_DB != null;
			}

			/// <summary>
			/// Does nothing before a successful Init; the bool from the private Refresh is not used
			/// here.
			/// </summary>
			public void Refresh(int bag)
			{
				if (m_DB != null)
					Refresh(m_DB, bag);
			}
		}
		/// <summary>
		/// The finder's sheet row for the equipment index gives an item ID, and the first inventory
		/// match is taken. Null comes back when there is no row, no match, or the item cannot be
		/// used now.
		/// </summary>
		public static CItem FindEquipDeCraft(int equip_index)
		{
			WDBSheetLine apply = null;
			if (CDataMgr.EquipDeCraftFinder.GetEquipDeCraft(equip_index, out apply))
			{
				int applyid = (int)apply.GetData(CEquipCraftTableField.ID);
				var ir = Client.Inventory.FindItem(applyid);
				if (ir != null && ir.Count > 0)
				{
					var item = (CItem)ir[0];
					if (item.CanUseItem())
					{
						return item;
					}
				}
			}
			return null;
		}
	}
	

	static MessageBox.OnOK hu;
	/// <summary>
	/// Shorthand that never shows error texts.
	/// </summary>
	public static bool UseItem(CItem item, bool tips)
	{
		return UseItem(item, tips, false);
	}
	/// <summary>
	/// Only a usable item reaches the server. Function 40 opens the craft panel with this item and
	/// returns without sending. The 506 and 527 branches open UI or load a level and then still
	/// send the use request. When the item cannot be used, showError shows one text per failed
	/// check, so several texts can appear together.
	/// </summary>
	public static bool UseItem(CItem item, bool tips, bool showError)
	{
		if (item.CanUseItem())
		{
			int func = (int)item.GetData(CItemTableField.Function);
			// 提示
			if (tips && func == 20)
			{
			}
			long fairyId = -1;
			// Function 21 needs at least one fairy. The use request then carries the first open
			// fairy's ID, or a fixed fallback when the open list is empty; every other function
			// sends -1.
			if (func == 21)
			{
				if (Client.FairyMgr.GetFairyCount() <= 0)
					return false;

				var arr = Client.FairyMgr.OpenFairy;
				fairyId = arr.Count > 0 ? (long)arr[0] : 16;
			}
			else if (func == 40)
			{
				Client.DoOpenUI(new OpenEquipCraftData(0, item), "EquipCraft");
				return true;
			}
			else if (func == 506)//战魂被动技能【506,"战魂被动技能类型"】
			{
				int value = item.GetData<int>(CItemTableField.ItemID);
				// Item IDs outside both ranges open nothing but still send the use request.
				if (value >= 40028 && value <= 40041)
				{
					Client.DoOpenUI(0, "SkillPassive");
				}
				else if (value >= 40042 && value <= 40047)
				{
					Client.DoOpenUI(0, "FairyPassive");

				}
			}
			else if (func == 527)//符石的使用
			{
				CClientSendMessage.SendRingInfo();
				Client.Instance.AsyncLoadLevel("MagicRing", EClientState.E_CS_MagicRing);
				// Runs after the level load has started, freeing assets that are no longer
				// referenced.
				Resources.UnloadUnusedAssets();
			}

			CClientSendMessage.SendUseItem(item.m_lItemID, fairyId);
			return true;
		}

		if (showError)
		{
			if (!item.CheckRoleLevel())
			{
				Client.ShowSystemText(EClientText.E_CT_1100);
			}
			if (!item.CheckRoleType())
			{
				Client.ShowSystemText(EClientText.E_CT_1103);
			}
			if (!item.IsFieldEnable())
			{
				Client.ShowSystemText(EClientText.E_CT_1105);
			}
		}
		return false;
	}

	/// <summary>
	/// Decides whether an operation code applies to an item. Sale needs IsSold plus either
	/// unlimited money or function 200, and PowerSell needs IsSold plus unlimited money. Desert
	/// defers to CanDelete, and every other code passes.
	/// </summary>
	public static bool FitItemOperCodeSp(CItem item, int code)
	{
		switch ((ItemOperCode)code)
		{
			case ItemOperCode.E_IOC_Desert:
				return item.CanDelete();
			case ItemOperCode.E_IOC_Sale:
				return (item.IsSold() && Client.Instance.IsMoneyNotLimited()) ||
					(item.IsSold() && item.GetFunction() == 200);
			case ItemOperCode.E_IOC_PowerSell:
				return item.IsSold() && Client.Instance.IsMoneyNotLimited();
		}
		return true;
	}

	public static bool DeleteItem(CItem item)
	{
		// A non-zero IsDesert column blocks deletion with a system text and sends nothing.
		if ((int)item.GetData(CItemTableField.IsDesert) != 0)
		{
			Client.ShowSystemText(EClientText.E_CT_105);
			return false;
		}
		return CClientSendMessage.SendDeleteItem(item.m_lItemID);
	}

	/// <summary>
	/// Anything that is not a CItem, and any code without a case, returns false. Most cases send a
	/// request or open UI and then return true, so the result reports the client-side action, not a
	/// server reply. A few buy cases return false after sending.
	/// </summary>
	public static bool UseOrder(CItemProto item_proto, int order)
	{
		CItem item = item_proto as CItem;
		if (item != null)
		{
			switch ((ItemOperCode)order)
			{
				case ItemOperCode.E_IOC_Desert://丢弃
					return CClientSendMessage.SendDeleteItem(item.m_lItemID);
				case ItemOperCode.E_IOC_Sale://售卖
					// Functions 507, 517 and 520 ask for confirmation inside a named UI object,
					// and the sell request is sent from the OK callback. If that object is not
					// found, nothing is sent, yet true is still returned.
					if (item.GetFunction() == 507)
					{
						var g = GameObject.Find("GemStoneUI");
						if (g != null)
						{
							string text = String.Format(Client.GetText(13001), item.GetColorName());
							var mgr = new MessageBox();
							// The lambda captures item, so its ID and slot are read when OK is
							// pressed.
							mgr.Show(text, g, () =>
							{
								CClientSendMessage.SendSoldItem(item.m_lItemID, item.m_nSlot);
							}, null);
						}
						return true;
					}
					else if (item.GetFunction() == 517)
					{
						var g = GameObject.Find("Skill");
						if (g != null)
						{
							var mgr = new MessageBox();
							mgr.Show(string.Format(CDataMgr.GetText(10681)), g, () =>
							{
								CClientSendMessage.SendSoldItem(item.m_lItemID, item.m_nSlot);
							}, null);
						}
						return true;
					}
					else if (item.GetFunction() == 520)
					{
						var g = GameObject.Find("Skill");
						if (g != null)
						{
							var mgr = new MessageBox();
							mgr.Show(string.Format(CDataMgr.GetText(10683)), g, () =>
							{
								CClientSendMessage.SendSoldItem(item.m_lItemID, item.m_nSlot);
							}, null);
						}
						return true;
					}
					
					return CClientSendMessage.SendSoldItem(item.m_lItemID, item.m_nSlot);
				case ItemOperCode.E_IOC_UnEquip://脱下
					return CClientSendMessage.SendEquipOffItem(item.m_lItemID, CContainer.INVAILD_SLOT);
				case ItemOperCode.E_IOC_Equip://装备
					// Function 20 opens the Role panel and any other function opens FairyUI; the
					// use request then goes through UseItem with errors shown.
					int func = item_proto.GetFunction();
					if (func == 20)
					{
						Client.DoOpenUI(func, "Role");
					}
					else
					{
						Client.DoOpenUI(func, "FairyUI");
					}
					return UseItem(item, false, true);
				#region new_bag
				case ItemOperCode.E_IOC_Open://打开
					return UseItem(item, false, true);
				case ItemOperCode.E_IOC_PowerSell:
					CClientSendMessage.SendRequestPowerSellInBag(item.m_nSlot);
					return true;
				case ItemOperCode.E_IOC_PowerEquip:
					{
						CClientSendMessage.SendRequestPowerEquip(Client.AngelMgr.GetGroup(), item.m_nSlot);
					}
					return true;
				case ItemOperCode.E_IOC_PowerUnLoad:
					{
						// Unloading uses the position in the item's GodGold_Mutable data together
						// with the current angel group.
						CClientSendMessage.SendRequestOffLoad(Client.AngelMgr.GetGroup(), item.GodGold_Mutable.Pos);
					}
					return true;
				case ItemOperCode.E_IOC_FairyFeed:
					{
						// Feeding is refused when there is no current fairy, or when the fairy is
						// at CFairy.MinLevelID, which also shows a centred tip.
						CFairy fairy = Client.FairyMgr.GetFairy();
						if (fairy == null)
							return false;
						if (fairy.ID == CFairy.MinLevelID)
						{
							string text = CDataMgr.GetText(6307);//不能喂1级灵兽。）
							Client.DoTishiCentre(0, text, (int)TishiCentreUI.ENUM_TIP_POS.CENTER);
							return false;
						}
						CClientSendMessage.SendSpriteFeed(fairy.ID, item.m_lItemID);
						// After the request is sent, true is returned only if ItemCollector still
						// finds the item with a quantity of exactly 1; otherwise the case returns
						// false.
						CItem relatedItem = null;
						Client.ItemCollector.FindItem(item.m_lItemID, out relatedItem);
						if(relatedItem !=null && relatedItem.m_nQuantity==1)
						{
							return true;
						}
					}
					return false;
				case ItemOperCode.E_IOC_GemLayIn:
					Client.GemStoneMgr.GemLayIn(item);
					return true;
				case ItemOperCode.E_IOC_GemCompose:
					Client.GemStoneMgr.GemCompose(item);
					return true;
				case ItemOperCode.E_IOC_GemUnLoad:
					CClientSendMessage.SendGemUnLoad(Client.GemStoneMgr.CurEqipItemID, Client.GemStoneMgr.LayinIndex);
					return true;
				case ItemOperCode.E_IOC_EquipLayIn:
					Client.GemStoneMgr.GemLayInWeapon(item);//将装备升序排序后将宝石镶嵌到升序排第1个装备上
					Client.DoSelectGemEquip(item);
					return true;
				case ItemOperCode.E_IOC_RuneEquipLayIn:
					CClientSendMessage.SendRuneEmbed(Client.RuneMgr.CurEqipID, item.m_lItemID, -1);
					return true;
				case ItemOperCode.E_IOC_RuneUnLoad:
					// Rune unload and heritage use only the first rune slot. Unload sends nothing
					// when there are no slots, while heritage still opens.
					if (item.Rune_slots.Count > 0)
					{
						CClientSendMessage.SendRuneUnLoad(Client.RuneMgr.CurEqipID, item.Rune_slots[0].slot, -1);
					}
					return true;
				case ItemOperCode.E_IOC_RuneXilian_Eqip:
					Client.DoXiLian(item, Enum_XiLianType.Enum_XiLian_Equip);
					return true;
				case ItemOperCode.E_IOC_RuneXilian_Bag:
					Client.DoXiLian(item, Enum_XiLianType.Enum_XiLian_Bag);
					return true;
				case ItemOperCode.E_IOC_RuneHeritage:
					if (item.Rune_slots.Count > 0)
					{
						Client.RuneMgr.InitCurHeritage(Client.RuneMgr.CurEqipID, item.Rune_slots[0].slot);
					}
					Client.DoHeritage(item);
					return true;
				case ItemOperCode.E_IOC_GEMBUY://宝石购买
					CClientSendMessage.SendShopBuyItem(item.GetID(), 1);
					return false;
				case ItemOperCode.E_IOC_EQUIPBUY://装备购买
					CClientSendMessage.SendShopBuyItem(item.GetID(), 1);
					return true;
				case ItemOperCode.E_IOC_MapChange://迁城
					CClientSendMessage.SendShopBuyItem(item.GetID(), 1);
					return true;
				case ItemOperCode.E_IOC_RuneShopBuy://符石购买
					CClientSendMessage.SendShopBuyItem(item.GetID(), 1);
					return false;
				case ItemOperCode.E_IOC_CONTRIBUTEBUY://贡献商店
					CClientSendMessage.SendGangShopChange(item.GetID());
					return true;
				case ItemOperCode.E_IOC_SkillShopBuy://技能药水购买
					CClientSendMessage.SendShopBuyItem(item.GetID(), 1);
					return true;
				case ItemOperCode.E_IOC_PVSShopBuy://元素商店购买
					CClientSendMessage.SendShopBuyItem(item.GetID(), 1);
					return false;
				case ItemOperCode.E_IOC_CANCEL://取消操作
					return true;
				case ItemOperCode.E_IOC_SKILLCOMPOSE://背包中技能书点击合成
					return ItemOperator.UseItem(item, false, true);
				case ItemOperCode.E_IOC_Use://普通道具点击使用
					return ItemOperator.UseItem(item, false, true);
				case ItemOperCode.E_IOC_LimitMarket://限时商店购买
					// The item ID is wrapped in a PBInt and sent straight through the network
					// layer with C2S_OFFSHOP_BUY, then false is returned.
					PBInt useItemIntCmd = new net_protocol.PBInt();
			        useItemIntCmd.int_value = item.GetID();
			        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_OFFSHOP_BUY, useItemIntCmd);
					return false;
				case ItemOperCode.E_IOC_GodSoulEquip:
					CClientSendMessage.SendGodWeaponEmbed(item);
					return true;
				case ItemOperCode.E_IOC_GodSoulUnload:
					CClientSendMessage.SendGodWeaponOffLoad(item.MutableGodGhost.Pos);
					return true;
				case ItemOperCode.E_IOC_MagicBoxLayin:
					// Returns true even when the drag request fails; the failure only shows a
					// centred tip.
					if (!CClientSendMessage.SendMagicBoxDragItem(item.m_lItemID))
					{
						Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7197), (int)TishiCentreUI.ENUM_TIP_POS.CENTER);
					}
					return true;
				case ItemOperCode.E_IOC_MagicBoxUnload:
					CClientSendMessage.SendMagicBoxDragToBag();
					return true;
				case ItemOperCode.E_IOC_StoneEnchant:
					// The owning equipment comes from the equip bag when CryStalMgr.StateID is 0
					// and from the sprite bag otherwise. When no owner is found, the request
					// carries 0 as the owner ID.
					CItem owner_item;
					if (Client.CryStalMgr.StateID == 0)
					{
						owner_item = Client.Inventory.GetEquipBag().LookItem(Client.Instance.choosedEquip);
					}
					else
					{
						owner_item = Client.Inventory.GetSpriteBag().LookItem(Client.Instance.choosedFairyEquip);
					}
					if (owner_item != null)
					{
						CClientSendMessage.SendStoneEmbed(item.m_lItemID, owner_item.m_lItemID);
					}
					else
					{
						CClientSendMessage.SendStoneEmbed(item.m_lItemID, 0);
					}
					return true;

				case ItemOperCode.E_IOC_StoneDeCompose:
					CClientSendMessage.SendCrystalDeCompose(item.m_lItemID);
					return true;

				case ItemOperCode.E_IOC_GvGShopBuy:
					CClientSendMessage.SendKingUnionShopCharge(item.GetID());
					return true;
				case ItemOperCode.E_IOC_SendPresent:
					FriendItemController friend_controller = Client.PresentMgr.GetActiveFriendItem();
					PresentItemController present_controller = Client.PresentMgr.GetActivePresentItem();

					// Both a friend entry and a present entry must be active, or a tip is shown
					// instead; true is returned either way.
					if (null != friend_controller && null != present_controller)
					{
						int item_no = present_controller.GetPresentID();
						int item_num = present_controller.GetPresentCount();
						long friendID = friend_controller.GetFriendID();
						CClientSendMessage.GiftShopBuyItem(item_no, item_num, friendID);
					}
					else
					{
						string text = CDataMgr.GetText(EClientText.E_CT_10505);//您还没有选择好友或赠送物品！
						Client.DoTishiCentre(0, text, (int)TishiCentreUI.ENUM_TIP_POS.LEFT_BOTTOM);
					}
					return true;

				case ItemOperCode.E_IOC_OpenPetEgg:
					return (ItemOperator.UseItem(item, false, true));
				case ItemOperCode.E_IOC_FLOWER:
					Client.DoUINodeShow("Friends", true);
					return true;

				case ItemOperCode.E_IOC_PETSKILLSET:
					//直接喂配饰（特殊技能）
					Client.PetMgr.CurPetSkill = item;
					// CurPetSkill is set to the item just before this check. Table type 2 needs a
					// selected cell (-1 means none), an unlocked slot and a confirmation. Type 1
					// sends -1 as the cell at once. Other types, or a missing row, send nothing.
					if (null != Client.PetMgr.CurPetSkill)
					{
						int ImageID = Client.PetMgr.CurPetSkill.GetID();
						WDBSheetLine row = CDataMgr.PetSkill.GetData(ImageID);

						if (null != row)
						{
							int type = row.GetData<int>(WDB_PetSkill.type);
							if (type == 2)
							{
								if (Client.PetMgr.SelectPetskillCell == -1)
								{
									Client.DoTishiCentre(0, CDataMgr.GetText(10652), (int)TishiCentreUI.ENUM_TIP_POS.CENTER);
								}
								else
								{
									var g = GameObject.Find("Skill");
									if (null != g)
									{
										SkillUI SkillPanel = g.GetComponent<SkillUI>();
										if (SkillPanel.m_petSkillArray[Client.PetMgr.SelectPetskillCell].lockSprite.enabled)
										{
											Client.DoTishiCentre(0, CDataMgr.GetText(-50040), (int)TishiCentreUI.ENUM_TIP_POS.CENTER);
										}
										else
										{
											var m = new MessageBox();
											m.Show(String.Format(CDataMgr.GetText(10654)), g, () =>
											{
												// The selected cell is read when OK is pressed, not
												// when the box opens.
												CClientSendMessage.SendPetSkillEmbed(Client.PetMgr.SelectPetskillCell);
											}, null);
										}
									}
								}
							}
							else if (type == 1)
							{
								CClientSendMessage.SendPetSkillEmbed(-1);
							}
						}
					}

					return true;

				case ItemOperCode.E_IOC_PowerSplit:
					{
						// Splitting is allowed only for qualities GodSplitMgr accepts; otherwise
						// its DiscribeString is shown. The request is sent from a confirmation in
						// AngelBelssUI, and nothing happens if that object is missing.
						if (CDataMgr.GodSplitMgr.JudgeInGodSplits(item.GetQuality()))
						{
							var angelbelssUi = GameObject.Find("AngelBelssUI");
							if (null != angelbelssUi)
							{
								var m = new MessageBox();
								string angelSplitText = CDataMgr.GetText(EClientText.E_CT_12002);
								m.Show(angelSplitText, angelbelssUi, () =>
								{
									CClientSendMessage.SendPowerSplit(item.m_lItemID);
								}, null);
							}
						}
						else
						{
							Client.DoTishiCentre(0, CDataMgr.GodSplitMgr.DiscribeString, (int)TishiCentreUI.ENUM_TIP_POS.CENTER);
						}
					}
					return true;
				case ItemOperCode.E_IOC_GemChange://宝石转换
					// Both IDs are stored on GemStoneMgr before the list opens. Only gems whose
					// table level is above 1 open GemChangeList.
					Client.GemStoneMgr.ChangeID = item.GetID();
					Client.GemStoneMgr.mChangeLongID = (item).m_lItemID;
					var _temp = CDataMgr.Gem.GetData(item.GetID());
					if (_temp.GetData<int>(CGemTableField.Level) > 1)
					{
						Client.DoUINodeShow("GemChangeList", true);
					}
					else
					{
						Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_10661), (int)TishiCentreUI.ENUM_TIP_POS.LEFT_BOTTOM);
					}
					return true;

				case ItemOperCode.E_IOC_LUCKYSTONE:
					CClientSendMessage.SendPetSkillUseLuckyItem();
					return true;
				case ItemOperCode.E_IOC_PetSkillActive:
					var skillActiveUI = GameObject.Find("SkillActive");
					if (null != skillActiveUI)
					{
						// Quality above 4 asks for confirmation first. Both paths send the request
						// and then call itemsUpdate on the SkillActive object; DontRequireReceiver
						// means a missing handler raises no error. Without that object, nothing is
						// sent.
						if (item.GetQuality() > 4)
						{
							var m = new MessageBox();
							m.Show(CDataMgr.GetText(EClientText.E_CT_10691), skillActiveUI, () =>
							{
								CClientSendMessage.SendPetSkillActive(item.m_lItemID);
								skillActiveUI.SendMessage("itemsUpdate", item.m_lItemID, SendMessageOptions.DontRequireReceiver);
							}, null);
						}
						else
						{
							CClientSendMessage.SendPetSkillActive(item.m_lItemID);
							skillActiveUI.SendMessage("itemsUpdate", item.m_lItemID, SendMessageOptions.DontRequireReceiver);
						}
					}
					return true;

				case ItemOperCode.E_IOC_GemSplit:
					Client.DoGemPutIn(item);
					return true;

				case ItemOperCode.E_IOC_TotemMerge:
					// Totem merge and update require the role level to reach the value TotemConfig
					// holds at (1, 3). Merge also puts the item into the panel after it opens.
					if (Client.ClientRole.level >= CDataMgr.TotemConfig.GetData<int>(1, 3))
					{
						Client.DoUINodeShow("FairyTotemMergeUI", true);
						Client.DoPutInSpriteItem(item.GetID(), item.m_lItemID);
					}
					else
					{
						Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3444), (int)TishiCentreUI.ENUM_TIP_POS.LEFT_BOTTOM);
					}
					return true;
				case ItemOperCode.E_IOC_TotemUpdate:
					if (Client.ClientRole.level >= CDataMgr.TotemConfig.GetData<int>(1, 3))
					{
						Client.DoUINodeShow("FairyTotemUI", true);
					}
					else
					{
						Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3444), (int)TishiCentreUI.ENUM_TIP_POS.LEFT_BOTTOM);
					}
					return true;
				case ItemOperCode.E_IOC_TotemRemove:
					Client.DoRemoveFromSpriteItem(item.m_lItemID, item.m_nSlot);
					return true;
					#endregion
			}
		}
		return false;
	}
}
