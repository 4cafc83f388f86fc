/*
 * Parses '#'-separated key=value strings into two mutable ghost attribute holders, and builds
 * god-power effect lists from table rows. MutableGhostAttrib and MutableGodGhostAttrib both
 * receive their string through Init. Init splits it on '#', matches each token's prefix and
 * converts the remainder with Convert.ToInt32, so unknown keys are ignored and a repeated key
 * keeps its last value. MutableGodGhostAttrib also turns its element, power and star level into
 * display text through CDataMgr lookups. GodPower loads a row with Init and keeps the effect slots
 * whose id is not -1, and Update then recomputes each effect's value for a given level with a
 * linear formula.
 */
using System;


/// <summary>
/// 避免命名冲突
/// 女神 战灵
/// </summary>
public class MutableGhostAttrib
{
    private int m_nLevel;
    private long m_nExp;
    private int m_nQualityValue;
    private int m_nEquip;
    //失败率
    private int m_nFailedRate;
    /// <summary>
    /// Defaults before parsing: level 1, exp 0, quality 10; equip and failed rate stay 0 until an
    /// "e=" or "p=" token sets them.
    /// </summary>
    public MutableGhostAttrib()
    {
        m_nLevel = 1;
        m_nExp = 0;
        m_nQualityValue = 10;
    }

    public int Level
    {
        get { return m_nLevel; }
        set { m_nLevel = value; }
    }

    public long Exp
    {
        get { return m_nExp; }
        set { m_nExp = value; }
    }

    public int QualityValue
    {
        get { return m_nQualityValue; }
        set { m_nQualityValue = value; }
    }

    public int Equip
    {
        get { return m_nEquip; }
        set { m_nEquip = value; }
    }

    public int FailedRate
    {
        get { return m_nFailedRate; }
        set { m_nFailedRate = value; }
    }

    /// <summary>
    /// data must not be null, because ParseString reads data.Length; an empty string leaves every
    /// field at its current value.
    /// </summary>
    public void Init(string data)
    {
        ParseString(data);
    }

    private void ParseString(string data)
    {
        if (data.Length > 0)
        {
            string[] sep = { "#" };
            // RemoveEmptyEntries drops the gaps left by leading, trailing or doubled '#'. For
            // example, "lvl=3##exp=120#q=15#" gives Level 3, Exp 120 and QualityValue 15, while
            // Equip and FailedRate keep their values.
            string[] strval = data.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            foreach (string i in strval)
            {
                // The checks are not chained with else, but the prefixes differ ("exp=" does not
                // start with "e="), so at most one branch matches a token. A non-numeric value
                // makes Convert.ToInt32 throw FormatException, and a key with nothing after '=' is
                // skipped.
                if (i.StartsWith("exp="))
                {
                    string strExp = i.Substring(4);
                    if (strExp.Length > 0)
                    {
                        m_nExp = Convert.ToInt32(strExp);
                    }
                }

                if (i.StartsWith("lvl="))
                {
                    string strLvl = i.Substring(4);
                    if (strLvl.Length > 0)
                    {
                        m_nLevel = Convert.ToInt32(strLvl);
                    }
                }
                if (i.StartsWith("q="))
                {
                    string strQ = i.Substring(2);
                    if (strQ.Length > 0)
                    {
                        m_nQualityValue = Convert.ToInt32(strQ);
                    }
                }
                // The "p=" key feeds the failed rate.
                if (i.StartsWith("p="))
                {
                    string strP = i.Substring(2);
                    if (strP.Length > 0)
                    {
                        m_nFailedRate = Convert.ToInt32(strP);
                    }
                }
                if (i.StartsWith("e="))
                {
                    string strE = i.Substring(2);
                    if (strE.Length > 0)
                    {
                        m_nEquip = Convert.ToInt32(strE);
                    }
                }
            }

        }
    }
}


/// <summary>
/// 避免命名冲突
/// 女神战灵（与女神 战灵同名）
/// </summary>
public class MutableGodGhostAttrib
{
    public MutableGodGhostAttrib()
    {

    }

    /// <summary>
    /// 战力
    /// </summary>
    public int GhostPower { set; get; }

    /// <summary>
    /// 星级
    /// </summary>
    public int StarLevel { set; get; }

    /// <summary>
    /// 元素
    /// </summary>
    public int Element { set; get; }

    /// <summary>
    /// 战位
    /// </summary>
    public int Pos { set; get; }

    /// <summary>
    /// 额外加成
    /// </summary>
    public float AttrPlus { set; get; }

    /// <summary>
    /// 稀有度
    /// </summary>
    public int Erare { set; get; }


    public void Init(string data)
    {
        ParseString(data);
    }

    /// <summary>
    /// Same token format as MutableGhostAttrib, but the keys map differently: "val=" sets
    /// GhostPower, "lvl=" sets StarLevel, "e=" sets Element and "r=" sets Erare. AttrPlus is never
    /// set here.
    /// </summary>
    private void ParseString(string data)
    {
        if (data.Length > 0)
        {
            string[] sep = { "#" };
            string[] strval = data.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            foreach (string i in strval)
            {
                if (i.StartsWith("val="))
                {
                    string strGhostPower = i.Substring(4);
                    if (strGhostPower.Length > 0)
                    {
                        GhostPower = Convert.ToInt32(strGhostPower);
                    }
                }

                if (i.StartsWith("lvl="))
                {
                    string strStarLvl = i.Substring(4);
                    if (strStarLvl.Length > 0)
                    {
                        StarLevel = Convert.ToInt32(strStarLvl);
                    }
                }

                if (i.StartsWith("e="))
                {
                    string strElement = i.Substring(2);
                    if (strElement.Length > 0)
                    {
                        Element = Convert.ToInt32(strElement);
                    }
                }

                if (i.StartsWith("r="))
                {
                    string strRare = i.Substring(2);
                    if (strRare.Length > 0)
                    {
                        Erare = Convert.ToInt32(strRare);
                    }
                }
            } 
            
            // Pos is reset to 0 after each non-empty parse; an empty string leaves Pos untouched.
            Pos = 0;
        }

    }

    /// <summary>
    /// 元素名称
    /// </summary>
    public string GetElementString()
    {
        // Element is the row key into the GodSoulElement table, so it only gives a usable name
        // after Init has set it.
        return CDataMgr.GodSoulElement.GetData<string>(Element, WDB_GodSoulElement.Name);
    }

    public int GetElementColor()
    {
        return CDataMgr.GodSoulElement.GetData<int>(Element, WDB_GodSoulElement.ColorSeqID);
    }

    /// <summary>
    ///  战力
    /// </summary>
    public string GetGhostPowerString()
    {
        // GhostPower fills placeholder {0} of the client text E_CT_3134.
        return string.Format(CDataMgr.GetText(EClientText.E_CT_3134), GhostPower);
    }

    public string GetStarLevelString()
    {
        return string.Format(CDataMgr.GetText(EClientText.E_CT_3135), StarLevel);
    }
}

public class GodPower : DBProtoBase
{
    /// <summary>
    /// The list's initial capacity is the table's effect slot count; its entries are
    /// ConstantEquipAttribOne objects.
    /// </summary>
    System.Collections.ArrayList m_Atribute = new System.Collections.ArrayList(CGodPowerTableField.MAX_EFFECT);
    public GodPower()
    {
    }

    public System.Collections.ArrayList Attribute
    {
        get { return m_Atribute; }
    }

    public string ImplAttributes()
    {
        string sDesc = string.Empty;
        foreach (ConstantEquipAttribOne atrb in m_Atribute)
        {
            // Entries are joined with no separator, each formatted as the effect's display string
            // followed by "+" and the integer value.
            sDesc += string.Format("{0} +{1:d}", CDataMgr.GetPublicEffectString(atrb.Effect), atrb.Value);
        }

        return sDesc;
    }


    /// <summary>
    /// 强化后默认计算1级的值
    /// </summary>
    public void Init(int id)
    {
        // InitDB receives the id and the GodPower table, and GetData then reads the loaded row's
        // fields.
        InitDB(id, CDataMgr.GodPower);
        for (int i = 0; i < CGodPowerTableField.MAX_EFFECT; i++)
        {
            int effect = (int)GetData(CGodPowerTableField.Effect[i]);
            // An effect id of -1 marks an empty slot. The slot index is passed along with the
            // effect. Entries are appended, and the list is not cleared first.
            if (effect != -1)
            {
                ConstantEquipAttribOne one = new ConstantEquipAttribOne(effect, i);
                m_Atribute.Add(one);
            }
        }
    }


    /// <summary>
    /// 升级后需要调用
    /// </summary>
    /// <param name="level">神核等级</param>
    public void Update(int level)
    {
        // For each kept effect, column 0 of its EffectParam pair gives the base value and column 1
        // gives the per-level increment.
        foreach (ConstantEquipAttribOne atrb in m_Atribute)
        {
            int val = (int)GetData(CGodPowerTableField.EffectParam[atrb.ParamID, 0]);
            int trans = (int)GetData(CGodPowerTableField.EffectParam[atrb.ParamID, 1]);
            atrb.Value = GetConstEquipValue(val, trans, level);
        }
    }

    /// <summary>
    /// 不要乱改公式
    /// </summary>
    public static int GetConstEquipValue(int val, int trans, int level)
    {
        // Example: val 50, trans 10, level 3 gives 50 + 10 * 2 = 70. Level 1 returns val
        // unchanged, and level 0 gives val - trans.
        return val + trans * (level - 1);
    }

    public int GetID()
    {
        return (int)GetData(CGodPowerTableField.ID);
    }

    public string GetName()
    {
        return (string)GetData(CGodPowerTableField.Name);
    }

    public int GetExp()
    {
        return (int)GetData(CGodPowerTableField.Exp);
    }

    public string GetEffectName()
    {
        return (string)GetData(CGodPowerTableField.EffectName);
    }

    public int GetColorSeq()
    {
        return (int)GetData(CGodPowerTableField.ColorSeqID);
    }

    /// <summary>
    /// 装备移动速度
    /// </summary>
    public int GetSpeed()
    {
        return (int)GetData(CGodPowerTableField.Speed);
    }
}
