/*
 * Runs per-type groups of cooldown slots. Init reads '#'-separated "type:slots" entries; each slot
 * is "cdtime,pasttime" and gets cdtime minus the whole seconds elapsed since pasttime by server
 * milliseconds, floored at 0. Each EachTypeCDGroup keeps its slots in a ticking list or a free
 * list and moves them between the two as they expire or as DataChanged restarts or clears them. It
 * tracks the ticking slot with the least time only while no slot is free. Update has to run every
 * frame to advance every group.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class CDSlot
{
    private float m_fCdTime = 0.0f; //还剩余CD的时间
    private int m_nSlotID = 0;      //CD槽ID
    private float m_fStartCdTime = 0.0f;    //当初的CD时间
    public float CDTime
    {
        get { return m_fCdTime; }
        set { m_fCdTime = value; }
    }
    public float StartCdTime
    {
        get { return m_fStartCdTime; }
        set { m_fStartCdTime = value; }
    }
    public int SlotID
    {
        get { return m_nSlotID; }
        set { m_nSlotID = value; }
    }
    /// <summary>
    /// Zero or negative time counts as free.
    /// </summary>
    public bool IsFree()
    {
        return (m_fCdTime <= 0.0f);
    }
    /// <summary>
    /// Returns true while the slot is still running after this frame's decrement, and false once it
    /// runs out or was already free. For example, 0.02 left with deltaTime 0.05 gives -0.03 and
    /// returns false.
    /// </summary>
    public bool Update()
    {
        if (!IsFree())
        {
            m_fCdTime -= Time.deltaTime;
            return (!IsFree()); //CD结束，仍返回false
        }
        return false;
    }
}

public class EachTypeCDGroup
{
    private System.Collections.ArrayList m_TickList = new System.Collections.ArrayList();      //正在计时的list
    private System.Collections.ArrayList m_FreeList = new System.Collections.ArrayList();      //空闲的list
    /// <summary>
    /// Null whenever any slot is free or nothing is ticking.
    /// </summary>
    private CDSlot m_Min = null;    //差距最小的cd

    public System.Collections.ArrayList Tick { get { return m_TickList; } }
    public System.Collections.ArrayList Free { get { return m_FreeList; } }
    public CDSlot Min { get { return m_Min; } }

    /// <summary>
    /// Files the slot by its remaining time at the moment it is added.
    /// </summary>
    public void AddCDSlot(CDSlot slot)
    {
        if (slot.IsFree())
        {
            m_FreeList.Add(slot);
        }
        else
        {
            m_TickList.Add(slot);
        }
    }
    /// <summary>
    /// Picks the ticking slot with the smallest CDTime, and only when no slot is free. On ties the
    /// strict comparison keeps the earlier slot.
    /// </summary>
    public void InitMin()
    {
        m_Min = null;
        if (m_FreeList.Count == 0)
        {
            for (int i = 0; i < m_TickList.Count; ++i)
            {
                CDSlot temp = (CDSlot)m_TickList[i];
                if (m_Min != null)
                {
                    if (m_Min.CDTime > temp.CDTime)
                        m_Min = temp;
                }
                else
                {
                    m_Min = temp;
                }
            }
        }
    }

    //更新计时
    public void Update()
    {
        int i = 0;
        // The index advances only when nothing is removed, because RemoveAt shifts the next slot
        // into position i.
        while (i < m_TickList.Count)
        {
            CDSlot temp = (CDSlot)m_TickList[i];
            if (!temp.Update())
            {
                m_TickList.RemoveAt(i);
                // Zeroes the negative remainder before the slot joins the free list.
                temp.CDTime = 0.0f;
                m_FreeList.Add(temp);
                // Once one slot is free, this recomputation sets Min to null.
                InitMin();
            }
            else
            {
                ++i;
            }
        }
    }

    /// <summary>
    /// Min is recomputed only when a slot actually changed.
    /// </summary>
    public void DataChanged(int slotNumber, int StartcdTime)
    {
        if (onDataChanged(slotNumber, StartcdTime))
        {
            InitMin();
        }
    }

    private bool onDataChanged(int slotNumber, int StartcdTime)
    {
        // A StartcdTime of 0 clears a ticking slot into the free list. A slot already free with
        // that id is left alone and returns false, and negative values change nothing.
        if (StartcdTime == 0)
        {
            for (int i = 0; i < m_TickList.Count; ++i)
            {
                CDSlot temp = (CDSlot)m_TickList[i];
                if (temp.SlotID == slotNumber)
                {
                    m_TickList.RemoveAt(i);
                    temp.CDTime = StartcdTime;
                    temp.StartCdTime = StartcdTime;
                    m_FreeList.Add(temp);
                    return true;
                }
            }
        }
        else if (StartcdTime > 0)
        {
            // A positive time first moves a free slot into ticking; if the slot is already
            // ticking, it restarts in place.
            for (int i = 0; i < m_FreeList.Count; ++i)
            {
                CDSlot temp = (CDSlot)m_FreeList[i];
                if (temp.SlotID == slotNumber)
                {
                    m_FreeList.RemoveAt(i);
                    temp.CDTime = StartcdTime;
                    temp.StartCdTime = StartcdTime;
                    m_TickList.Add(temp);
                    return true;
                }
            }
            for (int i = 0; i < m_TickList.Count; ++i)
            {
                CDSlot temp = (CDSlot)m_TickList[i];
                if (temp.SlotID == slotNumber)
                {
                    temp.CDTime = StartcdTime;
                    temp.StartCdTime = StartcdTime;
                    return true;
                }
            }
        }
        // Returns false for an unknown slot id.
        return false;
    }
}
public class SystemCDGroup
{
    public static readonly int skill_lv_up = 1;
    public static readonly int equip_str = 0;
    /// <summary>
    /// Keyed by the type number read in Init.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, EachTypeCDGroup> m_groups = new Dictionary<int, EachTypeCDGroup>();


    private void Clear()
    {
        m_groups.Clear();
    }

    public void Init(string data)
    {
        // Every earlier group is dropped, so Init replaces all state.
        Clear();
        char[] splitChar = { '#' };
        string[] typegroups = data.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
        foreach (string typecd in typegroups)
        {
            char[] dSplitchar = { ':' };
            string[] typedata = typecd.Split(dSplitchar, StringSplitOptions.RemoveEmptyEntries);
            // Entries that do not split into exactly "type:slots" are skipped. A repeated type
            // makes Dictionary.Add throw ArgumentException.
            if (typedata.Length == 2)
            {
                int type = Convert.ToInt32(typedata[0]);

                EachTypeCDGroup groupData = new EachTypeCDGroup();

                char[] gSplitchar = { ';' };
                string[] eachtypegroups = typedata[1].Split(gSplitchar, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < eachtypegroups.Length; i++)
                {
                    char[] sSplitchar = { ',' };
                    string[] slot = eachtypegroups[i].Split(sSplitchar, StringSplitOptions.RemoveEmptyEntries);
                    // A slot id is the entry's position among the non-empty ';' entries, so a
                    // skipped malformed entry leaves a gap in the ids.
                    if (slot.Length == 2)
                    {
                        int cdtime = Convert.ToInt32(slot[0]);
                        long pasttime = Convert.ToInt64(slot[1]);

                        long nowtime = Client.GetServerTimeMills();
                        // Example: cdtime 300 with 120500 ms elapsed gives pastfrom 120 (integer
                        // division) and 180 seconds left. With 400 seconds elapsed the result is 0
                        // and the slot starts free.
                        long pastfrom = (nowtime - pasttime) / 1000;
                        int srvbytime = (int)Math.Max(cdtime - pastfrom, 0);
                        CDSlot temp = new CDSlot();
                        temp.CDTime = srvbytime;
                        temp.SlotID = i;
                        temp.StartCdTime = cdtime;

                        groupData.AddCDSlot(temp);
                    }
                }
                groupData.InitMin();
                m_groups.Add(type, groupData);
            }
        }
    }
    /// <summary>
    /// Wraps TryGetValue: false and a null group for an unknown type.
    /// </summary>
    public bool GetCDGroup(int type, out EachTypeCDGroup groupData)
    {
        return m_groups.TryGetValue(type, out groupData);
    }

    //更新计时
    public void Update()
    {
        foreach (EachTypeCDGroup itr in m_groups.Values)
        {
            itr.Update();
        }   
    }

    /// <summary>
    /// Types with no group are ignored.
    /// </summary>
    public void DataChanged(int type, int slotNumber, int StartcdTime)
    {
        EachTypeCDGroup groupData = null;
        if (GetCDGroup(type, out groupData))
        {
            groupData.DataChanged(slotNumber, StartcdTime);
        }
    }
}
