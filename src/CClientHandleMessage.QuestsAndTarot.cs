using net_protocol;

public partial class CClientHandleMessage : ILogicHandleMessage
{
	#region Quests
	/// <summary>
	/// The role's main quests, each in the list of its state.
	/// </summary>
	private void HandleQuestList(CNetRecvMsg msg)
	{
		S2CQuests quests = msg.DeSerializeProtocol<S2CQuests>();
		Client.QuestMgr.SetQuests(quests.quests);
		Client.DoConditionUpdate();
	}

	private void HandleQuestState(CNetRecvMsg msg)
	{
		PBQuestState quest = msg.DeSerializeProtocol<PBQuestState>();
		QuestState state = (QuestState)quest.state;
		Client.QuestMgr.SetState(quest.quest_id, state);
		switch (state)
		{
			case QuestState.QS_Acceptable:
				Client.DoQuestAccpetable(quest.quest_id);
				break;
			case QuestState.QS_Accepted:
				Client.DoQuestAccpeted(quest.quest_id);
				break;
			case QuestState.QS_Finishable:
				Client.DoQuestFinishable(quest.quest_id);
				break;
			case QuestState.QS_Finished:
				Client.DoQuestFinished(quest.quest_id);
				break;
		}
	}

	/// <summary>
	/// Today's daily quests with their states and star levels.
	/// </summary>
	private void HandleDailyQuest(CNetRecvMsg msg)
	{
		S2CDailyQuest daily = msg.DeSerializeProtocol<S2CDailyQuest>();
		Client.QuestMgr.SetDailyQuests(daily.quests);
		Client.DoGetDailyQuest();
	}

	/// <summary>
	/// A daily quest taken, abandoned (acceptable again), done or handed in.
	/// </summary>
	private void HandleDailyQuestState(CNetRecvMsg msg)
	{
		PBQuestState quest = msg.DeSerializeProtocol<PBQuestState>();
		QuestState state = (QuestState)quest.state;
		Client.QuestMgr.SetState(quest.quest_id, state);
		switch (state)
		{
			case QuestState.QS_Acceptable:
				Client.DoDailyQuestAbandon(quest.quest_id);
				break;
			case QuestState.QS_Accepted:
				Client.DoDailyQuestAccepted(quest.quest_id);
				break;
			case QuestState.QS_Finishable:
				Client.DoDailyQuestFinishable(quest.quest_id);
				break;
			case QuestState.QS_Finished:
				Client.DoDailyQuestFinished(quest.quest_id);
				break;
		}
	}

	/// <summary>
	/// New stars for a daily quest (a refresh or full stars).
	/// </summary>
	private void HandleDailyQuestRefresh(CNetRecvMsg msg)
	{
		PBQuestState quest = msg.DeSerializeProtocol<PBQuestState>();
		Client.QuestMgr.SetState(quest.quest_id, (QuestState)quest.state);
		Client.QuestMgr.SetLevel(quest.quest_id, quest.level);
		Client.DoDailyQuestRefresh(quest.quest_id, quest.state, quest.level);
	}
	#endregion

	/// <summary>
	/// Achievements completed after entering (the enter data holds the list up to then): each counts once.
	/// </summary>
	private void HandleAchiComplete(CNetRecvMsg msg)
	{
		CompleteAchis(msg.DeSerializeProtocol<S2CAchievements>());
	}

	private static void CompleteAchis(S2CAchievements achis)
	{
		AchiMgr mgr = Client.AchiMgr;
		if (mgr.TotalCount == 0 && CDataMgr.Achi != null)
		{
			mgr.Init();
		}
		foreach (PBAchievement achi in achis.achievements)
		{
			AchiDataClient data;
			if (mgr.m_Data.TryGetValue(achi.id, out data) && !data.finished)
			{
				Client.DoAchiChanged(mgr.CompleteAchi(achi.id, achi.time));
			}
		}
	}

	#region Tarot cards
	/// <summary>
	/// The 16 cards of the board with the refresh and sell prices.
	/// </summary>
	private void HandleTLShow(CNetRecvMsg msg)
	{
		Client.DoTLShow(msg.DeSerializeProtocol<S2CTLCardList>());
	}

	private void HandleTLOpen(CNetRecvMsg msg)
	{
		Client.DoTLOpen(msg.DeSerializeProtocol<S2CTLCard>());
	}

	/// <summary>
	/// The board turned face down again: the refreshes used today out of the limit.
	/// </summary>
	private void HandleTLRefresh(CNetRecvMsg msg)
	{
		S2CTLCardList board = msg.DeSerializeProtocol<S2CTLCardList>();
		Client.DoTLReSet(board.refreshCount, board.refreshLtd);
	}

	private void HandleTLSell(CNetRecvMsg msg)
	{
		Client.DoTLSell();
	}

	private void HandleTLAwardShow(CNetRecvMsg msg)
	{
		Client.DoTLAwardShow(msg.DeSerializeProtocol<S2CTLAwardList>());
	}

	/// <summary>
	/// A set award claimed: the board after the set cards were handed in.
	/// </summary>
	private void HandleTLAwardGet(CNetRecvMsg msg)
	{
		Client.DoTLAwardGet(msg.DeSerializeProtocol<S2CTLCardList>());
	}
	#endregion

	#region Slot machine
	/// <summary>
	/// The paid start and the three multiplier prices (type 1 blue or red diamonds, type 5 red only).
	/// </summary>
	private void HandleSlotMachinePrice(CNetRecvMsg msg)
	{
		Client.DoGetSlotMachinePrice(msg.DeSerializeProtocol<S2CSlotMachinePrice>());
	}

	private void HandleSlotAwardList(CNetRecvMsg msg)
	{
		Client.DoTigerLog(msg.DeSerializeProtocol<S2CSlotAwardList>().awards);
	}

	/// <summary>
	/// One round of VIP auto-play: its award and whether the server lets the next round start.
	/// </summary>
	private void HandleSlotSingleOper(CNetRecvMsg msg)
	{
		S2CSlotSingleOper round = msg.DeSerializeProtocol<S2CSlotSingleOper>();
		Client.DoVipSingleStart(round.awardType, round.awardCount, round.isContinue);
	}
	#endregion
}
