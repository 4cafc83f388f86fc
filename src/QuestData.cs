/*
 * Builds a client-side quest record from one row of the quest table and exposes its fields,
 * awards, conditions and dialog. Init must run first with a row index: it copies named columns,
 * resolves NPC names and fills the award and condition arrays from fixed column offsets. The
 * dialog properties are lazy: the first one read calls ParseDialog, which splits the dialog row
 * into stage sections, and each property then turns its section into a cached list through
 * ParseDialogList. The three award text properties all write the shared m_strAwardText field, so
 * AwardText's cached string is whatever was last stored there.
 */
using System;
using System.Collections.Generic;

public class QuestData
{
    /// <summary>
    /// These three limits size the fixed arrays and set how many column groups Init reads: 4 awards
    /// of 3 columns start at column 10 (10..21), 3 finish conditions of 4 columns start at 22
    /// (22..33), and 3 accept conditions of 4 columns start at 34 (34..45).
    /// </summary>
    private const int MaxAward			= 4;
	private const int MaxAcceptCondition  = 3;
    private const int MaxCompleteCondition = 3;

	protected int			m_ID;
    protected int           m_Level;
    protected string        m_strName;
	protected QuestType		m_eQuestType;
	protected int			m_PreQuestID;
	protected int			m_AcceptNPC;
    protected string        m_strAcceptNPCName;
	protected int			m_FinishNPC;
    protected string        m_strFinishNPCName;

    protected int           m_DialogId;
    /// <summary>
    /// Dialog sections indexed by DialogType values; stays null until ParseDialog first runs.
    /// </summary>
    private string[] m_Dialogs;

    /// <summary>
    /// Splits the whole dialog row into stage sections; empty entries are dropped, so a leading
    /// "#Paragraph" does not leave an empty section at index 0.
    /// </summary>
    private static string[] m_Separator = new string[] { "#Paragraph" }; 
    /// <summary>
    /// Braces split a section into alternating flag and text tokens, e.g. "{1}Hello{0}Bye" gives
    /// "1", "Hello", "0", "Bye".
    /// </summary>
    private static char[] m_cSeparator = new char[] { '{', '}' };
    /// <summary>
    /// Parsed dialog lists, each built on its property's first read and reused afterwards.
    /// </summary>
    private List<QuestDialogItem> m_AcceptDialog;
    private List<QuestDialogItem> m_NotFinishDialog;
    private List<QuestDialogItem> m_FinishDialog;

    protected string        m_strDesc;
	protected int			m_Direct;
    protected string        m_strTarget;
    protected string        m_strShowTarget;
    protected string        m_killMonster;
    /// <summary>
    /// Shared by AwardText, DailyAwardText and DailyAwardTextDouble; only AwardText treats it as a
    /// cache.
    /// </summary>
    protected string        m_strAwardText;

    public int ID
    {
        get { return m_ID; }
    }
    public int Level
    {
        get { return m_Level; }
        set { m_Level = value; }
    }
    public string Name
    {
        get { return m_strName; }
    }
    public QuestType Type
    {
        get { return m_eQuestType; }
    }
    public int PreQuestID
    {
        get { return m_PreQuestID; }
    }
    public int AccecptNPC
    {
        get { return m_AcceptNPC; }
    }
    public string AcceptNPCName
    {
        get { return m_strAcceptNPCName; }
    }
    public int FinishNPC
    {
        get { return m_FinishNPC; }
    }
    public string FinishNPCName
    {
        get { return m_strFinishNPCName; }
    }
    public int DialogId
    {
        get { return m_DialogId; }
    }
    public List<QuestDialogItem> AcceptDialog
    {
        get
        {
            // Because the list is cached, the award line below is appended once, not on every
            // read.
            if (m_AcceptDialog == null)
            {
                // Any of the three dialog properties may be read first, so each one triggers the
                // shared parse when it is still pending.
                if (m_Dialogs == null)
                {
                    ParseDialog();
                }
                // Needs at least as many sections as the DialogType index; a shorter dialog row
                // throws here.
                m_AcceptDialog = ParseDialogList(m_Dialogs[(int)DialogType.DT_Accept]);
                // The award line goes onto the second-to-last item if its flag is non-zero,
                // otherwise onto the last item if that flag is non-zero. Example: flags [0, 1, 0]
                // give Count 3, so index 1 (flag 1) gets it. Lists with fewer than two items get
                // no award line.
                if (m_AcceptDialog.Count >= 2)
                {
                    if (m_AcceptDialog[m_AcceptDialog.Count - 2].m_Flag != 0)
                    {
                        QuestDialogItem dialgItem = m_AcceptDialog[m_AcceptDialog.Count - 2];
                        // Uses AwardText, so the appended text is whatever m_strAwardText holds at
                        // this moment.
                        dialgItem.m_strDialog = dialgItem.m_strDialog + "\n" + CDataMgr.GetText(EClientText.E_CT_3016) + InnerLocalization.Instance.Blank + AwardText;
                    }
                    else if (m_AcceptDialog[m_AcceptDialog.Count - 1].m_Flag != 0)
                    {
                        QuestDialogItem dialgItem = m_AcceptDialog[m_AcceptDialog.Count - 1];
                        dialgItem.m_strDialog = dialgItem.m_strDialog + "\n" + CDataMgr.GetText(EClientText.E_CT_3016) + InnerLocalization.Instance.Blank + AwardText;
                    }
                }
            }
            return m_AcceptDialog;
        }
    }
    public List<QuestDialogItem> NotFinishDialog
    {
        get
        {
            if (m_NotFinishDialog == null)
            {
                if (m_Dialogs == null)
                {
                    ParseDialog();
                }
                // Same lazy pattern as AcceptDialog, without appending award text.
                m_NotFinishDialog = ParseDialogList(m_Dialogs[(int)DialogType.DT_NotFinish]);
            }
            return m_NotFinishDialog;
        }
    }
    public List<QuestDialogItem> FinishDialog
    {
        get
        {
            if (m_FinishDialog == null)
            {
                if (m_Dialogs == null)
                {
                    ParseDialog();
                }
                // Same lazy pattern as AcceptDialog, without appending award text.
                m_FinishDialog = ParseDialogList(m_Dialogs[(int)DialogType.DT_Finish]);
            }
            return m_FinishDialog;
        }
    }

    public string Desc
    {
        get { return m_strDesc; }
    }
    public int Direct
    {
        get { return m_Direct; }
    }
    public string Target
    {
        get { return m_strShowTarget; }
    }
    public string KillMonster
    {
        get { return m_killMonster; }
    }

	protected QuestAward[]  m_Awards    = new QuestAward[MaxAward];
	protected QuestCondition[] m_AcceptConditions	= new QuestCondition[MaxAcceptCondition];
	protected QuestCondition[] m_FinishConditions   = new QuestCondition[ MaxCompleteCondition ];

    public QuestAward[] Awards
    {
        get
        {
            return m_Awards;
        }
    }

	public QuestCondition[] AcceptConditions
	{
		get
		{
			return m_AcceptConditions;
		}
	}

    public QuestCondition[] FininshConditions
    {
        get
        {
            return m_FinishConditions;
        }
    }

    /// <summary>
    /// Joins one colored entry per award into a single markup string, e.g. "label [6fff20]100[-]"
    /// followed by a double blank.
    /// </summary>
    public string AwardText
	{
		get
		{
            // Built only when the field is null; a string left there by a daily variant is
            // returned as is.
            if (m_strAwardText == null)
            {
                m_strAwardText = string.Empty;
                foreach (QuestAward award in m_Awards)
                {
                    // Award types without a case here add nothing to the text.
                    switch (award.m_AwardType)
                    {
                        case AwardType.AT_EXP:
                            {
                                m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3003) + InnerLocalization.Instance.Blank + "[6fff20]" + award.m_Param1 + "[-]" + InnerLocalization.Instance.BlankDouble;
                                break;
                            }
                        case AwardType.AT_Money:
                            {
                                m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3004) + InnerLocalization.Instance.Blank + "[6fff20]" + award.m_Param1 + "[-]" + InnerLocalization.Instance.BlankDouble;
                                break;
                            }
                        case AwardType.AT_Item:
                            {
                                // m_Param1 holds comma-separated item ids; entries that fail
                                // TryParse are skipped.
                                string[] itemids = award.m_Param1.Split(',');
                                foreach (string itemid in itemids)
                                {
                                    int iitemid = 0;
                                    if (int.TryParse(itemid, out iitemid))
                                    {
                                        int occupation = CDataMgr.Item.GetData<int>(iitemid, CItemTableField.UseProfession);
                                        // UseProfession -1 shows the item to every role; otherwise
                                        // the value must equal the single bit for the role's
                                        // occupation, e.g. occupation 2 needs exactly 4.
                                        if (occupation == -1 || occupation == (0x01 << Client.ClientRole.occupation))
                                        {
                                            // Item name plus a blank, then the count from m_Param2
                                            // in the reward color.
                                            m_strAwardText += string.Format("{0}[6fff20]x{1:D}[-]", CDataMgr.Item.GetData<string>(iitemid, CItemTableField.ItemName) + InnerLocalization.Instance.Blank,
                                                award.m_Param2 + InnerLocalization.Instance.BlankDouble);
                                        }
                                    }
                                }
                                break;
                            }
                        case AwardType.AT_Honour:
                            {
                                m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3005) + InnerLocalization.Instance.Blank + "[6fff20]" + award.m_Param1 + "[-]" + InnerLocalization.Instance.BlankDouble;
                                break;
                            }
                        case AwardType.AT_StarStone:
                            {
                                m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3006) + InnerLocalization.Instance.Blank + "[6fff20]" + award.m_Param1 + "[-]" + InnerLocalization.Instance.BlankDouble;
                                break;
                            }
                    }
                }
            }
            return m_strAwardText;
		}
	}

    public string DailyAwardText
    {
        get
        {
            // Rebuilt on every read and stored in the shared field, replacing any AwardText
            // result.
            m_strAwardText = string.Empty;
            foreach (QuestAward award in m_Awards)
            {
                switch (award.m_AwardType)
                {
                    case AwardType.AT_EXP:
                        {
                            // Daily EXP and money come from WDB_Daily by the player's current
                            // level, not from the award's own parameters.
                            m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3003) + InnerLocalization.Instance.Blank + "[6fff20]" + WDB_Daily.GetDailyExp(Client.ClientRole.level) + "[-]  ";
                            break;
                        }
                    case AwardType.AT_Money:
                        {
                            m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3004) + InnerLocalization.Instance.Blank + "[6fff20]" + WDB_Daily.GetDailyMoney(Client.ClientRole.level) + "[-]  ";
                            break;
                        }
                    case AwardType.AT_Item:
                        {
                            string[] itemids = award.m_Param1.Split(',');
                            foreach (string itemid in itemids)
                            {
                                int iitemid = 0;
                                if (int.TryParse(itemid, out iitemid))
                                {
                                    int occupation = (int)CDataMgr.Item.GetData(iitemid, CItemTableField.UseProfession);
                                    if (occupation == -1 || occupation == (0x01 << Client.ClientRole.occupation))
                                    {
                                        m_strAwardText += string.Format("{0}[6fff20]" + InnerLocalization.Instance.Blank + "x{1:D}[-]  ",
                                            CDataMgr.Item.GetData<string>(iitemid, CItemTableField.ItemName), award.m_Param2);
                                    }
                                }
                            }
                            break;
                        }
                    case AwardType.AT_Honour:
                        {
                            m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3005) + InnerLocalization.Instance.Blank + "[6fff20]" + award.m_Param1 + "[-]  ";
                            break;
                        }
                    case AwardType.AT_StarStone:
                        {
                            m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3006) + InnerLocalization.Instance.Blank + "[6fff20]" + award.m_Param1 + "[-]  ";
                            break;
                        }
                }
            }
            return m_strAwardText;
        }
    }

    public string DailyAwardTextDouble
    {
        get
        {
            string mutip1 = string.Empty;
            string mutip2 = string.Empty;
            // Multiplier labels appear only for quest levels 2 to 5; the level picks an entry from
            // each comma list, e.g. level 3 reads index 2, the third entry. Other levels leave
            // both labels empty.
            if (m_Level > 1 && m_Level <= 5)
            {
                string[] multiple = CPlayerConfig.DailyQuestMoneyMultiple.Split(',');
                mutip1 = string.Format("x{0}", multiple[m_Level - 1]);
                string[] multiple2 = CPlayerConfig.DailyQuestExpMultiple.Split(',');
                mutip2 = string.Format("x{0}", multiple2[m_Level - 1]);
            }
            m_strAwardText = string.Empty;
            foreach (QuestAward award in m_Awards)
            {
                switch (award.m_AwardType)
                {
                    case AwardType.AT_EXP:
                        {
                            // The EXP line shows the EXP-list multiplier in gold after the amount.
                            m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3003) + InnerLocalization.Instance.Blank + "[6fff20]" + WDB_Daily.GetDailyExp(Client.ClientRole.level) + "[-] "
                                + "[ffd200]" + mutip2 + "[-] ";
                            break;
                        }
                    case AwardType.AT_Money:
                        {
                            // The money line shows the money-list multiplier.
                            m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3004) + InnerLocalization.Instance.Blank + "[6fff20]" + WDB_Daily.GetDailyMoney(Client.ClientRole.level) + "[-] "
                                + "[ffd200]" + mutip1 + "[-] ";
                            break;
                        }
                    case AwardType.AT_Flower:
                        {
                            // Flowers are listed only at level 5, with the amount taken from row 1
                            // of the flower table.
                            if (m_Level==5)
                            {
                                m_strAwardText += CDataMgr.GetText(EClientText.E_CT_7308) + "[6fff20]" + InnerLocalization.Instance.Blank + CDataMgr.FlowerNum.GetData<int>(1, WDB_FlowerNum.DailyFlower) + "[-] ";
                            }
                            break;
                        }
                    case AwardType.AT_Item:
                        {
                            string[] itemids = award.m_Param1.Split(',');
                            foreach (string itemid in itemids)
                            {
                                int iitemid = 0;
                                if (int.TryParse(itemid, out iitemid))
                                {
                                    int occupation = CDataMgr.Item.GetData<int>(iitemid, CItemTableField.UseProfession);
                                    if (occupation == -1 || occupation == (0x01 << Client.ClientRole.occupation))
                                    {
                                        m_strAwardText += string.Format("{0}[6fff20]" + InnerLocalization.Instance.Blank + "x{1:D}[-] ",
                                            CDataMgr.Item.GetData<string>(iitemid, CItemTableField.ItemName), award.m_Param2);
                                    }
                                }
                            }
                            break;
                        }
                    case AwardType.AT_Honour:
                        {
                            m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3005) + InnerLocalization.Instance.Blank + "[6fff20]" + award.m_Param1 + "[-] ";
                            break;
                        }
                    case AwardType.AT_StarStone:
                        {
                            m_strAwardText += CDataMgr.GetText(EClientText.E_CT_3006) + InnerLocalization.Instance.Blank + "[6fff20]" + award.m_Param1 + "[-] ";
                            break;
                        }
                }
            }
            return m_strAwardText;
        }
    }
    /// <summary>
    /// Loads this quest from the quest table row at the given index. If the row is missing it
    /// returns at once, leaving the defaults and arrays of null entries that the award and dialog
    /// properties would then read.
    /// </summary>
    protected void Init(int index)
	{
        WDBSheetLine questITem = CDataMgr.Quest.GetData(index);
        if (questITem == null)
        {
            return;
        }
		m_ID            = index;
		m_strName       = questITem.GetData<string>(WDB_QuestField.Name);
		// Type is read untyped and cast to int before the enum cast.
		m_eQuestType    = (QuestType)(int)questITem.GetData( WDB_QuestField.Type );
		m_PreQuestID    = questITem.GetData<int>(WDB_QuestField.UnLockQuest);
		m_AcceptNPC     = questITem.GetData<int>(WDB_QuestField.AcceptNpc);
        // A non-positive NPC id means no NPC, so the name becomes empty rather than looked up.
        if (m_AcceptNPC > 0)
        {
            m_strAcceptNPCName = CDataMgr.NPC.GetData<string>(m_AcceptNPC, WDB_NpcField.Name);
        }
        else
        {
            m_strAcceptNPCName = string.Empty;
        }
        m_FinishNPC = questITem.GetData<int>(WDB_QuestField.FinishNpc);
        if (m_FinishNPC > 0)
        {
            m_strFinishNPCName = CDataMgr.NPC.GetData<string>(m_FinishNPC, WDB_NpcField.Name);
        }
        else
        {
            m_strFinishNPCName = string.Empty;
        }
        // Only the id is stored here; the dialog text is fetched later, on demand.
        m_DialogId      = questITem.GetData<int>(WDB_QuestField.Dialog);
        m_strDesc       = questITem.GetData<string>(WDB_QuestField.Desc);
        m_Direct        = questITem.GetData<int>(WDB_QuestField.Direct);
        m_strTarget     = questITem.GetData<string>(WDB_QuestField.Target);
        
		// Each award uses three consecutive columns: type, a string parameter and an int
		// parameter.
		for ( int i = 0;  i < MaxAward;  ++i )
		{
            m_Awards[ i ] = new QuestAward();
			// Example: award i = 2 gives dataBase 6, so columns 16, 17 and 18.
			int dataBase = i * 3;
			m_Awards[ i ].m_AwardType   = (AwardType)questITem.GetData<int>(10 + dataBase);
			m_Awards[ i ].m_Param1      = questITem.GetData<string>(11 + dataBase);
			m_Awards[ i ].m_Param2      = questITem.GetData<int>(12 + dataBase);
		}

		// Finish conditions use four columns each: type and three int parameters.
		for ( int i = 0;  i < MaxCompleteCondition;  ++i )
		{
			m_FinishConditions[ i ] = new QuestCondition();
			// Example: condition i = 1 gives dataBase 4, so columns 26 to 29.
			int dataBase = i * 4;
            m_FinishConditions[i].m_ConditionType = (QuestConditionType)(int)questITem.GetData(22 + dataBase);
            m_FinishConditions[i].m_Param1 = questITem.GetData<int>(23 + dataBase);
            m_FinishConditions[i].m_Param2 = questITem.GetData<int>(24 + dataBase);
            m_FinishConditions[i].m_Param3 = questITem.GetData<int>(25 + dataBase);
		}

		for ( int i = 0;  i < MaxAcceptCondition;  ++i )
		{
            m_AcceptConditions[i] = new QuestCondition();
            // Same four-column layout, starting after the finish block at 34, e.g. i = 2 reads 42
            // to 45.
            int dataBase = i * 4;
            m_AcceptConditions[i].m_ConditionType = (QuestConditionType)(int)questITem.GetData(34 + dataBase);
            m_AcceptConditions[i].m_Param1 = questITem.GetData<int>(35 + dataBase);
            m_AcceptConditions[i].m_Param2 = questITem.GetData<int>(36 + dataBase);
            m_AcceptConditions[i].m_Param3 = questITem.GetData<int>(37 + dataBase);
        }
	}
    /// <summary>
    /// Reads column 1 of the dialog row for m_DialogId and splits it into stage sections.
    /// </summary>
    private void ParseDialog()
    {
        string strDialog = CDataMgr.Dialog.GetData<string>(m_DialogId, 1);
        // Newlines are removed before splitting, so section text never holds line breaks.
        strDialog = strDialog.Replace("\n", string.Empty);
        m_Dialogs = strDialog.Split(m_Separator, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Turns one section into dialog items by reading the brace tokens two at a time, flag then
    /// text. A non-numeric flag makes int.Parse throw, and an odd token count throws at i + 1.
    /// </summary>
    public static List<QuestDialogItem> ParseDialogList(string strDialog)
    {
        List<QuestDialogItem> list = new List<QuestDialogItem>();
         
        string[] questDialogItemStr = strDialog.Split(m_cSeparator, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < questDialogItemStr.Length; i = i + 2)   //2个2次来
        {
            QuestDialogItem item = new QuestDialogItem();
            item.m_Flag = int.Parse(questDialogItemStr[i]);
            item.m_strDialog = questDialogItemStr[i + 1];
            // The "#name#" placeholder is replaced with the role's name only when a client role
            // exists; otherwise it stays in the text.
            if (Client.ClientRole != null)
            {
                item.m_strDialog = item.m_strDialog.Replace("#name#", Client.ClientRole.name);
            }
            list.Add(item);
        }

        return list;
    }
}
