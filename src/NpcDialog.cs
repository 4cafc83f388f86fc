/*
 * Awake wires the close, take and hand-in buttons. OnOpen shows the window, scans the quest table
 * for one quest to take and one to hand in at this NPC, shows a button only for a quest it found,
 * then fills the name, greeting and portrait from the NPC row. A click on take or hand-in sends
 * the quest id found by the last OnOpen to QuestMgr and hides the window. When the NPC row is
 * missing, the buttons are still updated but the labels and portrait keep their earlier contents.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The talk window of a city NPC: its name, portrait and greeting (the first line of the first
/// paragraph of its dialog row), with the NPC's quest to take or hand in.
/// </summary>
public class NpcDialog : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel DialogLabel;
    public UITexture Portrait;
    public GameObject CloseButton;
    public GameObject TakeButton;
    public GameObject HandInButton;

    private int m_TakeQuestId;
    private int m_HandInQuestId;

    void Awake()
    {
        if (CloseButton != null)
        {
            Button.SetDelegateToButton(CloseButton, OnCloseClick);
        }
        if (TakeButton != null)
        {
            Button.SetDelegateToButton(TakeButton, OnTakeClick);
        }
        if (HandInButton != null)
        {
            Button.SetDelegateToButton(HandInButton, OnHandInClick);
        }
    }

    public void OnOpen(int npcId)
    {
        gameObject.SetActive(true);
        // The quest ids are looked up before the NPC-table check, so the buttons match the quest
        // state even when the NPC has no row.
        m_TakeQuestId = NpcQuest(npcId, QuestState.QS_Acceptable);
        m_HandInQuestId = NpcQuest(npcId, QuestState.QS_Finishable);
        if (TakeButton != null)
        {
            TakeButton.SetActive(m_TakeQuestId != 0);
        }
        if (HandInButton != null)
        {
            HandInButton.SetActive(m_HandInQuestId != 0);
        }
        WDBData npcs = CDataMgr.NPC;
        if (npcs == null || npcs.GetData(npcId) == null)
        {
            return;
        }
        if (NameLabel != null)
        {
            NameLabel.text = npcs.GetData<string>(npcId, WDB_NpcField.Name);
        }
        if (DialogLabel != null)
        {
            DialogLabel.text = Greeting(npcs.GetData<int>(npcId, WDB_NpcField.Dialog));
        }
        if (Portrait != null)
        {
            // A null texture leaves the portrait as it was.
            Texture2D texture = Portrait.AysnLoadTex(npcs.GetData<string>(npcId, WDB_NpcField.Image_1));
            if (texture != null)
            {
                Portrait.material.mainTexture = texture;
                // MakePixelPerfect sizes the widget to the new texture's pixel size.
                Portrait.MakePixelPerfect();
            }
        }
    }

    private void OnCloseClick()
    {
        gameObject.SetActive(false);
    }

    private void OnTakeClick()
    {
        // An id of 0 only closes the window, with no request to QuestMgr.
        if (m_TakeQuestId != 0)
        {
            Client.QuestMgr.TakeQuest(m_TakeQuestId);
        }
        gameObject.SetActive(false);
    }

    private void OnHandInClick()
    {
        if (m_HandInQuestId != 0)
        {
            Client.QuestMgr.CompleteQuest(m_HandInQuestId);
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The first quest (daily ones aside) in the given state that is taken at this NPC
    /// (acceptable) or handed in there (finishable); 0 when there is none.
    /// </summary>
    private static int NpcQuest(int npcId, QuestState state)
    {
        WDBData table = CDataMgr.Quest;
        if (table == null)
        {
            return 0;
        }
        int count = table.GetRecordCount();
        // Rows are scanned in table order, and the first matching quest wins, so at most one quest
        // of each kind is offered per NPC.
        for (int i = 0; i < count; i++)
        {
            int questId = table.GetDataByNumber(i).GetData<int>(WDB_QuestField.Id);
            // Daily quests are never offered here, whatever their state.
            if (Client.QuestMgr.DailyQuests.Contains(questId))
            {
                continue;
            }
            Quest quest = Client.QuestMgr.GetQuest(questId);
            if (quest == null || quest.State != state)
            {
                continue;
            }
            // A finishable quest is matched on the NPC that takes it back; any other state is
            // matched on the NPC that gives it.
            int questNpc = state == QuestState.QS_Finishable ? quest.FinishNPC : quest.AccecptNPC;
            if (questNpc == npcId)
            {
                return questId;
            }
        }
        return 0;
    }

    private static string Greeting(int dialogId)
    {
        if (dialogId <= 0 || CDataMgr.Dialog == null || CDataMgr.Dialog.GetData(dialogId) == null)
        {
            return string.Empty;
        }
        // Column 1 of the dialog row holds the whole text.
        string text = CDataMgr.Dialog.GetData<string>(dialogId, 1);
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        // Newlines are dropped before splitting, so "#ParagraphHi\nthere#ParagraphBye" gives
        // "Hithere" and "Bye", and only the first part is used.
        string[] paragraphs = text.Replace("\n", string.Empty).Split(new string[] { "#Paragraph" }, StringSplitOptions.RemoveEmptyEntries);
        if (paragraphs.Length == 0)
        {
            return string.Empty;
        }
        List<QuestDialogItem> lines = QuestData.ParseDialogList(paragraphs[0]);
        // The greeting is the text of the first parsed line, or empty when parsing yields nothing.
        return lines.Count > 0 ? lines[0].m_strDialog : string.Empty;
    }
}
