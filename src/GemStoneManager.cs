/*
 * Holds the gem screen's selection state: an equipment ID, three compose items, a lay-in index,
 * change IDs and the selected gem. It answers questions about an equipment's gem slots by looking
 * the item up in Client.ItemCollector on each call. Compose and lay-in requests go to the
 * GemStoneUI component under the scene object named GemStoneUI, and nothing happens when that
 * object is absent. GetDesc builds a resonance cost prompt from the battle data's resonance list
 * and localized text templates.
 */
using UnityEngine;
using net_protocol;


public class GemStoneManager 
{
	private long mCurEqipItemID;
	private CItem mComposeItem=null;
	private CItem mComposeItem1=null;
	private CItem mComposeItem2=null;
	private int mLayinIndex = -1;
	private int mChangeID;
	public long mChangeLongID;
	private int mSelectGem;
	public GemStoneManager()
	{
	}
	
	public long CurEqipItemID
	{
		get{ return this.mCurEqipItemID;}
		set{this.mCurEqipItemID= value;}
		
	}
	public CItem ComposeItem
	{
		get {return this.mComposeItem;}
		set{this.mComposeItem=value;}
	}
	public CItem ComposeItem1
	{
		get {return this.mComposeItem1;}
		set{this.mComposeItem1=value;}
	}
	public CItem ComposeItem2
	{
        get { return this.mComposeItem2; }
		set{this.mComposeItem2=value;}
	}

    public int LayinIndex
    {
        get { return this.mLayinIndex; }
        set { this.mLayinIndex = value; }
    }
    public int ChangeID
    {
        get { return this.mChangeID; }
        set { this.mChangeID = value; }
    }
    public int SelectGem
    {
        get { return this.mSelectGem; }
        set { this.mSelectGem = value; }
    }

    /// <summary>
    /// Linear scan that returns the first entry with group 0 for flag 0, or the first with group 16
    /// for flag 1. Any other flag, or no matching entry, returns null.
    /// </summary>
    public PBGemResonance GetGemResponance(int flag)
    {
        for (int i = 0; i < Client.RoleBattle.Battle.gem_resonance.Count; i++)
        {
            PBGemResonance gr = Client.RoleBattle.Battle.gem_resonance[i];
            if (gr != null)
            {
                if ((flag == 0 && gr.group == 0) || (flag == 1 && gr.group == 16))
                {
                    return gr;
                }
            }
        }
        return null;
    }

	public static GemStoneUI GetGemStoneUI()
	{
		GemStoneUI info = null;
		GameObject obj = GameObject.Find("GemStoneUI");
		if (obj != null)
		{
			// Requires at least one GemStoneUI under the object, inactive children included,
			// because indexing [0] on an empty array throws.
			info = obj.GetComponentsInChildren<GemStoneUI>(true)[0];
		}
		
		return info; 	
	}
	public void GemCompose(CItem item)
	{
        GemStoneUI info = GetGemStoneUI();
        if (info != null)
        {
            info.GemCompose(item);
        }
	}
	public void GemLayIn(CItem item)
	{
        GemStoneUI info = GetGemStoneUI();
        if (info != null)
        {
            info.GemLayIn(item);
        }
	}

    public void GemLayInWeapon(CItem item)
    {
        // A null item leaves the previous CurEqipItemID in place.
        if (item != null)
        {
            CurEqipItemID = item.m_lItemID;
        }
    }

    /// <summary>
    /// Returns the ItemID of the first slot entry whose slot number matches. It returns 0 when the
    /// equipment isn't found or no slot number matches.
    /// </summary>
    public int GetEquipItem(long EqipItemID,int slot)
    {
        int ItemID = 0;
        CItem equip = null;
        Client.ItemCollector.FindItem(EqipItemID, out equip);
        if (equip != null)
        {
            for (int i = 0; i < equip.Mutable.Slots.Length; i++)
            {
                if (equip.Mutable.Slots[i].slot == slot)
                {
                    ItemID = equip.Mutable.Slots[i].ItemID;
                    break;
                }
            }
        }
        return ItemID;
    }
    /// <summary>
    /// 获得已经解锁的格子数目
    /// </summary>
    /// <returns></returns>
    public int GetOpenSlotNum(long eqipItemID)
    {
        int OpenSlotNum = 0;
        CItem equip = null;
        Client.ItemCollector.FindItem(eqipItemID, out equip);
        if (equip != null)
        {
            for (int i = 0; i < equip.Mutable.Slots.Length; ++i)
            {
                // Counts open entries whatever their slot numbers; equipment that can't be found
                // gives 0.
                if (equip.Mutable.Slots[i].Open)
                    OpenSlotNum++;
            }
        }
        return OpenSlotNum;
    }
    /// <summary>
    /// Equipment that can't be found, or a slot number with no entry, reads as closed.
    /// </summary>
    public bool IsOpen(long eqipItemID, int slot)
    {
        bool isOpen = false;
        CItem equip = null;
        Client.ItemCollector.FindItem(eqipItemID, out equip);
        if (equip != null)
        {
            for (int i = 0; i < equip.Mutable.Slots.Length; i++)
            {
                if (equip.Mutable.Slots[i].slot == slot)
                {
                    isOpen = equip.Mutable.Slots[i].Open;
                    break;
                }
            }
        }
        return isOpen;
    }

    /// <summary>
    /// Returns an empty string when no resonance entry matches rc.type or when its level is
    /// negative. Level 0 uses text 10360 with 6 as the target level, and positive levels use text
    /// 10359.
    /// </summary>
    public string GetDesc(S2CGemResonanceCost rc)
    {
        int curLevel = 0;
        string curDesc = string.Empty;
        string futureDesc = string.Empty;
        string des =string.Empty;
        PBGemResonance gr = Client.GemStoneMgr.GetGemResponance(rc.type);
        if (gr != null)
        {
            if (gr.level > 0)
            {
                curLevel = gr.level;
                ConstantGemPhysics cgpCur = new ConstantGemPhysics(curLevel < 18 ? curLevel - 4 : curLevel - 5);
                ConstantGemPhysics cgpFuture = new ConstantGemPhysics(curLevel - 5);
                futureDesc = cgpCur.Desc;
                curDesc = cgpFuture.Desc;
                // The displayed next level stops rising from 18: level 17 shows 18, and level 18
                // also shows 18.
                int future = curLevel < 18 ? curLevel + 1 : curLevel;
                des = CDataMgr.GetText(EClientText.E_CT_10359);
                des = string.Format(des, rc.cost, future, future, curLevel, curDesc, future, futureDesc);
            }
            else if (gr.level == 0)
            {
                // Level 0 is previewed as level 6, so the description index is 6 - 5 = 1.
                curLevel = 6;
                ConstantGemPhysics cgpCur1 = new ConstantGemPhysics(curLevel -5);
                futureDesc = cgpCur1.Desc;
                des = CDataMgr.GetText(EClientText.E_CT_10360);
                des = string.Format(des, rc.cost, curLevel, curLevel, curLevel, futureDesc);
            }
        }
        return des;
    }
}
