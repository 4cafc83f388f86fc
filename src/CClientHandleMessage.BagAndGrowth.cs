using net_protocol;

public partial class CClientHandleMessage : ILogicHandleMessage
{
	/// <summary>
	/// What the enter data holds for the bags, the soul companion, the constellations and the
	/// occupation challenges.
	/// </summary>
	private void InitBagAndGrowth(S2CEnterData data)
	{
		if (data.role_attr != null)
		{
			Client.Inventory.SetRuneBagMagSize(data.role_attr.rune_bag_size);
			Client.Inventory.SetStoneBagMagSize(data.role_attr.stone_bag_size);
			Client.Inventory.SetPetBagMagSize(data.role_attr.pet_skill_bag_size);
			Client.Inventory.SetAngleMagSize(data.role_attr.godpower_bag_size);
		}
		if (data.item_attrs != null)
		{
			FillInventory(data.item_attrs);
		}
		Client.GhostMar.Init(data.equip_soul, data.displaySoul);
		if (data.constellation != null)
		{
			Client.StarMgr.Init(data.constellation.constellation);
		}
		Client.ChallengeMgr.init(data.finishedOccupationQuests);
	}

	/// <summary>
	/// The whole inventory as the server holds it (after a rearrange): every bag is emptied and
	/// filled again.
	/// </summary>
	private void HandleInventory(CNetRecvMsg msg)
	{
		FillInventory(msg.DeSerializeProtocol<S2CInventory>());
	}

	private static void FillInventory(S2CInventory inventory)
	{
		foreach (CContainer container in Client.Inventory.Containers)
		{
			for (int i = 0; i < container.GetCapability(); i++)
			{
				container.SetItem(i, null);
			}
		}
		foreach (S2CInventoryAddItem one in inventory.items)
		{
			CItem item = new CItem();
			item.Init(one.item_data, one.item_id);
			item.m_nSlot = one.item_slot;
			SetInSlot(item.m_nSlot, item);
		}
		Client.RuneMgr.Init();
	}

	private static void SetInSlot(int slot, CItem item)
	{
		Client.Inventory.GetContainerEx(InventoryFormula.GetBag(slot)).SetItem(InventoryFormula.GetBagSlot(slot), item);
	}

	/// <summary>
	/// An item that is new, or one whose slot, quantity or data the server changed. An item moved
	/// into a taken slot changes places with the item there.
	/// </summary>
	private void HandleInventoryAddItem(CNetRecvMsg msg)
	{
		S2CInventoryAddItem add = msg.DeSerializeProtocol<S2CInventoryAddItem>();
		CItem item;
		Client.ItemCollector.FindItem(add.item_id, out item);
		if (item == null)
		{
			item = new CItem();
			item.Init(add.item_data, add.item_id);
			item.m_nSlot = add.item_slot;
			SetInSlot(item.m_nSlot, item);
			Client.DoItemCreated(item);
			return;
		}

		int quantity = item.m_nQuantity;
		string data = item.m_sData;
		item.Init(add.item_data, add.item_id);
		if (item.m_nSlot != add.item_slot)
		{
			int srcSlot = item.m_nSlot;
			CItem other = Client.Inventory.GetContainerEx(InventoryFormula.GetBag(add.item_slot)).LookItem(InventoryFormula.GetBagSlot(add.item_slot));
			SetInSlot(srcSlot, other);
			item.m_nSlot = add.item_slot;
			SetInSlot(item.m_nSlot, item);
			Client.DoItemSet(item, srcSlot);
			if (other != null)
			{
				other.m_nSlot = srcSlot;
				Client.DoItemSet(other, add.item_slot);
			}
		}
		if (item.m_nQuantity != quantity)
		{
			Client.DoItemQuantityChange(item, item.m_nQuantity - quantity);
		}
		if (item.m_sData != data)
		{
			Client.DoItemDataChange(item);
		}
	}

	/// <summary>
	/// An item leaves the bags; a destroyed one is cleared once the screens have been told.
	/// </summary>
	private void HandleInventoryDelItem(CNetRecvMsg msg)
	{
		S2CInventoryDelItem del = msg.DeSerializeProtocol<S2CInventoryDelItem>();
		CItem item;
		Client.ItemCollector.FindItem(del.item_id, out item);
		if (item == null)
		{
			return;
		}
		int slot = item.m_nSlot;
		SetInSlot(slot, null);
		Client.DoItemDeleted(item, slot);
		if (del.destroy)
		{
			item.UnInit();
		}
	}

	/// <summary>
	/// The soul contract the role has equipped, by item id; 0 when none.
	/// </summary>
	private void HandleSoulEquip(CNetRecvMsg msg)
	{
		PBLong equip = msg.DeSerializeProtocol<PBLong>();
		Client.GhostMar.CurEquipItemID = equip.long_value;
		Client.DoEquipGhost(Client.GhostMar.GetEquipGhostItem() != null);
	}

	private void HandleSoulDisplay(CNetRecvMsg msg)
	{
		PBInt display = msg.DeSerializeProtocol<PBInt>();
		Client.GhostMar.DisplaySoul = display.int_value;
		Client.DoSoulDisplay(display.int_value);
	}

	/// <summary>
	/// The star after a level-up try; the star screen compares it with the level it had.
	/// </summary>
	private void HandleStarLevelUp(CNetRecvMsg msg)
	{
		Client.DoStarUpgrade(msg.DeSerializeProtocol<PBStar>());
	}

	private void HandlePandoraBoxOpen(CNetRecvMsg msg)
	{
		Client.MagicBoxManager.InitData(msg.DeSerializeProtocol<PBPandoraBoxSmelt>());
		Client.DoMagicBoxOpen();
	}

	private void HandlePandoraBoxChange(CNetRecvMsg msg)
	{
		Client.MagicBoxManager.InitData(msg.DeSerializeProtocol<PBPandoraBoxSmelt>());
		Client.DoMagicItemDrag();
	}

	private void HandlePandoraBoxAddDiamond(CNetRecvMsg msg)
	{
		Client.MagicBoxManager.InitData(msg.DeSerializeProtocol<PBPandoraBoxSmelt>());
		Client.DoMagicBoxAdd();
	}

	private void HandlePandoraBoxSmelt(CNetRecvMsg msg)
	{
		Client.MagicBoxManager.InitData(msg.DeSerializeProtocol<PBPandoraBoxSmelt>());
		Client.DoMagicBoxCompose();
	}

	/// <summary>
	/// The occupation challenge the server accepted as finished.
	/// </summary>
	private void HandleOccupationTaskSubmit(CNetRecvMsg msg)
	{
		PBInt task = msg.DeSerializeProtocol<PBInt>();
		Client.ChallengeMgr.addQuestToFinished(task.int_value);
		Client.DoFinishedChalleneg(task.int_value);
	}
}
