/*
 * Runs two countdowns, at indexes equip_str and skill_lv_up. Each is a TimeWaterCup whose amount
 * drops by Time.deltaTime on every Update until it is no longer above zero. Init clears both cups
 * and then reads a ';'-separated string of exactly two entries, each ','-separated. GetWaterCup
 * returns null for every index until Clear or Init has run.
 */
using System;
using UnityEngine;

public class TimeWaterCup
{
    private double fullML;                 // 总水量，单位ML
    private double nowML;                  // 当前水量，单位ML
    /// <summary>
    /// Once the amount drains, Update resets this to 0.
    /// </summary>
    private int added_forbid;               //叠加是否禁止，0不禁止，1禁止
    public bool Forbid { get { return added_forbid == 1; } }
    public double NowML
    {
        get { return nowML; }
    }
    public double GetFullML()
    {
        return fullML;
    }


    public void Update()
    {
        if (nowML > 0.0)
        {
            // The amount can drop below zero by up to one frame's time; it then stays there,
            // because the check above needs a value above 0.
            nowML = nowML - Time.deltaTime;
            if (nowML <= 0.0)
            {
                added_forbid = 0;
            }
        }
    }

    public void InitWater(long nowML, int added_forbid, long fullML)
    {
        this.nowML = nowML;
        this.added_forbid = added_forbid;
        this.fullML = fullML;
    }

    /// <summary>
    /// With this form the full amount equals the starting amount, so the cup starts full.
    /// </summary>
    public void InitWater(long nowML, int added_forbid)
    {
        this.nowML = nowML;
        this.added_forbid = added_forbid;
        this.fullML = nowML;
    }
}

public class SystemCD2
{
    public static readonly int skill_lv_up = 1;
    public static readonly int equip_str = 0;
    public static readonly int type_max = 2;
    /// <summary>
    /// Entries stay null until Clear runs; Update skips null entries.
    /// </summary>
    private TimeWaterCup[] groups = new TimeWaterCup[SystemCD2.type_max];

    public void Clear()
    {
        groups[SystemCD2.equip_str] = new TimeWaterCup();
        groups[SystemCD2.skill_lv_up] = new TimeWaterCup();
    }

    /// <summary>
    /// 1387881129950,3000,0,300000
    /// </summary>
    private void InitWaterCup(string data, int type)
    {
        char[] splitChar = { ',' };
        string[] cups = data.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
        // Four fields use the second, third and fourth as amount, flag and full amount; three
        // fields use the first two. Any other count leaves the cup at zero. A field that is not a
        // number makes Convert throw.
        if (cups.Length == 4)
        {
            groups[type].InitWater(Convert.ToInt64(cups[1]), Convert.ToInt32(cups[2]), Convert.ToInt64(cups[3]));
        }
        else if (cups.Length == 3)
        {
            groups[type].InitWater(Convert.ToInt64(cups[0]), Convert.ToInt32(cups[1]));
        }

    }

    /// <summary>
    /// 1387881129950,3000,0,300000;1387881129950,3000,0,300000
    /// </summary>
    public void Init(string data)
    {
        Clear();
        char[] splitChar = { ';' };
        string[] cups = data.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
        // Anything other than exactly two entries leaves both cups freshly cleared.
        if (cups.Length == 2)
        {
            InitWaterCup(cups[0], equip_str);
            InitWaterCup(cups[1], skill_lv_up);
        }
    }

    public TimeWaterCup GetWaterCup(int type)
    {
        // Any type outside 0 to type_max - 1 returns null.
        if (type < 0 || type >= type_max)
            return null;
        return groups[type];
    }

    //更新计时
    public void Update()
    {
        for (int i = 0; i < type_max; i++)
        {
            if (groups[i] != null)
            {
                groups[i].Update();
            }
        }
    }
}
