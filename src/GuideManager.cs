/*
 * Runs the tutorial one guide at a time. A guide is queued by its trigger: a role level checked on
 * each Update, an item id checked in OnCreateItem, or any lost PVE fight. Update starts a queued
 * guide once none is running and its FinishableQuest, if set, is finishable. Starting shows the
 * optional hint box and the first pop-up, which reaches the view through the matching Open action.
 * NextPopUp walks the NextPopUp chain; at its end the guide is stored as finished under a per-role
 * PlayerPrefs key and GuideSectionOver is raised.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tutorial: each row of the guide table starts on its trigger (a role level, a new item, a
/// lost PVE fight), once the quest it names is finishable, and then shows its hint box and its
/// chain of pop-ups (pop-up table, linked by NextPopUp). Finished guides are kept per role in
/// PlayerPrefs, and the buttons they opened are opened again when the hall view comes back.
/// </summary>
public class GuideManager
{
    /// <summary>
    /// Values of the guide table's Trigger column; TriggerParam then holds the level to reach or
    /// the item id.
    /// </summary>
    private const int TriggerLevel = 1;
    private const int TriggerCreateItem = 2;
    private const int TriggerPVEFailed = 3;

    /// <summary>
    /// Values of the pop-up table's PopUpType; the first four are shown through the Open actions,
    /// and open-button pop-ups run at once.
    /// </summary>
    private const int PopUpDialog = 1;
    private const int PopUpIcon = 2;
    private const int PopUpGameHallBG = 3;
    private const int PopUpPVPMain = 4;
    private const int PopUpOpenButton = 5;

    /// <summary>
    /// The guide view's method that opens a button of each bar (PopUpParam of an open-button pop-up).
    /// </summary>
    private static readonly string[] m_OpenButtonMethods = new string[]
    {
        "OpenBottomHorizontal", "OpenBottomVertical", "OpenTopRightHorizontal", "OpenGameHallBgBtn"
    };

    /// <summary>
    /// ShowPopUp raises one of these, chosen by pop-up type; if that action is unset, nothing shows
    /// and the guide waits for NextPopUp.
    /// </summary>
    public Action<PopUp> OpenGuideDialog;
    public Action<PopUp> OpenGuideIcon;
    public Action<PopUp> OpenGameHallBGGuideIcon;
    public Action<PopUp> OpenPVPMainGuideIcon;
    /// <summary>
    /// Raised each time a guide finishes, after its finished state is saved.
    /// </summary>
    public Action GuideSectionOver;

    /// <summary>
    /// Guide ids in table order; every trigger scan, and so the queue order, follows it.
    /// </summary>
    private List<int> m_Guides = new List<int>();
    private HashSet<int> m_FinishedGuides = new HashSet<int>();
    /// <summary>
    /// Guides waiting to start, in the order their triggers fired.
    /// </summary>
    private List<int> m_Pending = new List<int>();
    /// <summary>
    /// -1 means no role's finished list is loaded; LoadFinished compares this with the current role
    /// to reload after a role change.
    /// </summary>
    private long m_RoleId = -1;
    /// <summary>
    /// 0 means no guide is running; Update starts nothing while it is non-zero.
    /// </summary>
    private int m_CurGuide;
    private PopUp m_CurPopUp;

    public GuideManager()
    {
    }

    public void Clear()
    {
        // The guide list is emptied too, so Init must run again before any guide can trigger.
        m_Guides.Clear();
        m_FinishedGuides.Clear();
        m_Pending.Clear();
        // With -1 the next Update or InitOpenedButton reloads the finished list from PlayerPrefs.
        m_RoleId = -1;
        m_CurGuide = 0;
        m_CurPopUp = null;
    }

    /// <summary>
    /// Reads the guide table; the finished guides are read when the role is known.
    /// </summary>
    public void Init()
    {
        WDBData data = CDataMgr.Guide;
        if (data == null)
        {
            return;
        }
        int count = data.GetRecordCount();
        for (int i = 0; i < count; i++)
        {
            m_Guides.Add(data.GetDataByNumber<int>(i, WDB_GuideField.Id));
        }
    }

    public void OnCreateItem(CItem item)
    {
        // The new item's ItemID is matched against TriggerParam of item-triggered guides; the
        // guide still waits for Update to start.
        int itemId = item.GetData<int>(CItemTableField.ItemID);
        foreach (int guide in m_Guides)
        {
            if (GetGuideInt(guide, WDB_GuideField.Trigger) == TriggerCreateItem
                && GetGuideInt(guide, WDB_GuideField.TriggerParam) == itemId)
            {
                AddPending(guide);
            }
        }
    }

    public void OnPVEFailed()
    {
        foreach (int guide in m_Guides)
        {
            if (GetGuideInt(guide, WDB_GuideField.Trigger) == TriggerPVEFailed)
            {
                AddPending(guide);
            }
        }
    }

    /// <summary>
    /// The hint box's "EquipCraft" link: opens crafting for the hint's data.
    /// </summary>
    public void OpenCraft(int data)
    {
        Client.DoOpenUI(new OpenEquipCraftData(data, null), "EquipCraft");
    }

    /// <summary>
    /// Ticked by the guide view: starts a waiting or a level guide when none is running.
    /// </summary>
    public void Update()
    {
        // Only one guide runs at a time; queued ones wait.
        if (m_CurGuide != 0 || Client.ClientRole == null)
        {
            return;
        }
        // Loaded before queuing, so AddPending refuses guides this role has already finished.
        LoadFinished();
        foreach (int guide in m_Guides)
        {
            if (GetGuideInt(guide, WDB_GuideField.Trigger) == TriggerLevel
                && Client.ClientRole.level >= GetGuideInt(guide, WDB_GuideField.TriggerParam))
            {
                AddPending(guide);
            }
        }
        // At most one guide starts per call. A guide whose quest is not finishable keeps its place
        // and the next is tried: with the queue [12, 7] and guide 12 waiting on quest 300, guide 7
        // starts and 12 stays.
        for (int i = 0; i < m_Pending.Count; i++)
        {
            int guide = m_Pending[i];
            int quest = GetGuideInt(guide, WDB_GuideField.FinishableQuest);
            if (quest > 0 && !Client.QuestMgr.FinishableQuests.Contains(quest))
            {
                continue;
            }
            m_Pending.RemoveAt(i);
            StartGuide(guide);
            return;
        }
    }

    /// <summary>
    /// Opens again, on the new guide view, the buttons the finished guides opened.
    /// </summary>
    public void InitOpenedButton()
    {
        if (Client.ClientRole == null)
        {
            return;
        }
        LoadFinished();
        foreach (int guide in m_FinishedGuides)
        {
            int popUpId = GetGuideInt(guide, WDB_GuideField.PopUp);
            // Walks each finished guide's whole pop-up chain but acts only on open-button pop-ups;
            // the other kinds need the player.
            while (popUpId > 0)
            {
                PopUp pop = ReadPopUp(popUpId);
                if (pop == null)
                {
                    break;
                }
                if (pop.PopUpType == PopUpOpenButton)
                {
                    OpenButton(pop);
                }
                popUpId = pop.NextPopUp;
            }
        }
    }

    /// <summary>
    /// The player did what the current pop-up asked: the next one opens, or the guide ends.
    /// </summary>
    public void NextPopUp()
    {
        if (m_CurGuide == 0)
        {
            return;
        }
        if (m_CurPopUp != null && m_CurPopUp.NextPopUp > 0)
        {
            ShowPopUp(m_CurPopUp.NextPopUp);
            return;
        }
        FinishGuide();
    }

    private void StartGuide(int guide)
    {
        m_CurGuide = guide;
        int hint = GetGuideInt(guide, WDB_GuideField.GuideHint);
        GuideViewController view = FindView();
        // The hint box is optional and needs a hint id, the guide view in the scene and the hint
        // table.
        if (hint > 0 && view != null && CDataMgr.GuideHint != null)
        {
            WDBData hints = CDataMgr.GuideHint;
            GuideHintBox box = new GuideHintBox();
            box.Show(hints.GetData<string>(hint, WDB_GuideHint.Message), hints.GetData<string>(hint, WDB_GuideHint.Title),
                hints.GetData<string>(hint, WDB_GuideHint.Icon), hints.GetData<string>(hint, WDB_GuideHint.LinkButton),
                GetGuideInt(guide, WDB_GuideField.Extra), view.gameObject, null);
        }
        int popUpId = GetGuideInt(guide, WDB_GuideField.PopUp);
        if (popUpId > 0)
        {
            ShowPopUp(popUpId);
        }
        else
        {
            // A guide with no pop-ups is finished at once.
            FinishGuide();
        }
    }

    private void ShowPopUp(int popUpId)
    {
        // A pop-up id with no row ends the whole guide instead of skipping to a later pop-up.
        m_CurPopUp = ReadPopUp(popUpId);
        if (m_CurPopUp == null)
        {
            FinishGuide();
            return;
        }
        switch (m_CurPopUp.PopUpType)
        {
            case PopUpDialog:
                Raise(OpenGuideDialog, m_CurPopUp);
                break;
            case PopUpIcon:
                Raise(OpenGuideIcon, m_CurPopUp);
                break;
            case PopUpGameHallBG:
                Raise(OpenGameHallBGGuideIcon, m_CurPopUp);
                break;
            case PopUpPVPMain:
                Raise(OpenPVPMainGuideIcon, m_CurPopUp);
                break;
            case PopUpOpenButton:
                // Open-button and unknown types need no player action, so the chain moves on at
                // once; several in a row all run within one call.
                OpenButton(m_CurPopUp);
                NextPopUp();
                break;
            default:
                NextPopUp();
                break;
        }
    }

    private void FinishGuide()
    {
        m_FinishedGuides.Add(m_CurGuide);
        // Cleared before the event and DoGuideUpdate, so these see no guide running and Update can
        // start the next one.
        m_CurGuide = 0;
        m_CurPopUp = null;
        SaveFinished();
        if (GuideSectionOver != null)
        {
            GuideSectionOver();
        }
        Client.DoGuideUpdate();
    }

    private void OpenButton(PopUp pop)
    {
        GuideViewController view = FindView();
        // PopUpParam counts from 1: 1 calls OpenBottomHorizontal and 4 calls OpenGameHallBgBtn,
        // each with WindowName as the argument; other values, or no view, do nothing.
        if (view != null && pop.PopUpParam >= 1 && pop.PopUpParam <= m_OpenButtonMethods.Length)
        {
            view.SendMessage(m_OpenButtonMethods[pop.PopUpParam - 1], pop.WindowName, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void AddPending(int guide)
    {
        // Skips the running guide, finished guides and ones already queued, so a trigger that
        // fires repeatedly, like a level check on each Update, queues a guide once.
        if (guide != m_CurGuide && !m_FinishedGuides.Contains(guide) && !m_Pending.Contains(guide))
        {
            m_Pending.Add(guide);
        }
    }

    private void LoadFinished()
    {
        // PlayerPrefs is read only when the role changes.
        if (m_RoleId == Client.ClientRole.role_id)
        {
            return;
        }
        m_RoleId = Client.ClientRole.role_id;
        m_FinishedGuides.Clear();
        // The stored value is a list of ids separated by commas, such as "3,8"; a missing or empty
        // key gives no finished guides.
        foreach (string id in PlayerPrefs.GetString(PrefsKey(), string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            m_FinishedGuides.Add(int.Parse(id));
        }
        // Drops guides that were queued before this role's list was known and that the role has
        // already finished.
        m_Pending.RemoveAll(m_FinishedGuides.Contains);
    }

    private void SaveFinished()
    {
        // Nothing is saved until a role's list is loaded, because the key needs the role id.
        if (m_RoleId < 0)
        {
            return;
        }
        PlayerPrefs.SetString(PrefsKey(), string.Join(",", m_FinishedGuides));
        PlayerPrefs.Save();
    }

    private string PrefsKey()
    {
        // Role 1001, for example, gives the key "Guide1001".
        return "Guide" + m_RoleId;
    }

    private static void Raise(Action<PopUp> handler, PopUp pop)
    {
        if (handler != null)
        {
            handler(pop);
        }
    }

    private static GuideViewController FindView()
    {
        return (GuideViewController)UnityEngine.Object.FindObjectOfType(typeof(GuideViewController));
    }

    private static int GetGuideInt(int guide, int column)
    {
        return CDataMgr.Guide.GetData<int>(guide, column);
    }

    private static PopUp ReadPopUp(int popUpId)
    {
        WDBData data = CDataMgr.PopUp;
        // With no pop-up table, or no row for the id, the result is null, which ends a guide or
        // stops a chain walk.
        if (data == null || data.GetData(popUpId) == null)
        {
            return null;
        }
        PopUp pop = new PopUp();
        pop.PopUpType = data.GetData<int>(popUpId, WDB_PopUpField.PopUpType);
        pop.PopUpParam = data.GetData<int>(popUpId, WDB_PopUpField.PopUpParam);
        pop.WindowName = data.GetData<string>(popUpId, WDB_PopUpField.WindowName);
        pop.Text = data.GetData<string>(popUpId, WDB_PopUpField.Text);
        pop.OffsetX = data.GetData<int>(popUpId, WDB_PopUpField.OffsetX);
        pop.OffsetY = data.GetData<int>(popUpId, WDB_PopUpField.OffsetY);
        pop.NextPopUp = data.GetData<int>(popUpId, WDB_PopUpField.NextPopUp);
        return pop;
    }
}
