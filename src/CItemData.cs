using System;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

/// <summary>
/// An item the player can hold: its table row plus count, end time and the data string the server
/// keeps for it. What kind of item it is decides which attribute objects are set: equipment
/// (Const, Mutable), gem (GemMutable), rune (ConstRune, MutableRune), god power (GodPowerData,
/// GodGold_Mutable), god weapon soul (MutableGodGhost); an item whose data names a soul
/// ("soul=id") carries that soul (ConstGhost, MutableGhost).
/// </summary>
public class CItemData : CItemProto
{
    public static readonly Color ActiveColor = QualityColor[3];
    public static readonly Color BlueColor = QualityColor[4];
    public static readonly Color PurpleColor = QualityColor[5];
    public static readonly Color GoldColor = QualityColor[6];
    public static readonly Color DisableColor = new Color(0.4f, 0.4f, 0.4f, 1f);

    public int m_nQuantity;
    /// <summary>
    /// End time of a time-limited item (0 for none).
    /// </summary>
    public int m_nDieTime;
    public string m_sData = string.Empty;
    /// <summary>
    /// Set while the item is offered as fairy food; the tooltip then shows the feed buttons.
    /// </summary>
    public bool InFairy;
    public List<PBRuneSlot> Rune_slots = new List<PBRuneSlot>();

    ConstantEquipAttrib m_Const;
    MutableEquipAttrib m_Mutable;
    MutableGemAttrib m_GemMutable;
    ConstantRuneAttrib m_ConstRune;
    MutableRuneAttrib m_MutableRune;
    ConstantGhostAttrib m_ConstGhost;
    MutableGhostAttrib m_MutableGhost;
    MutableGodGhostAttrib m_MutableGodGhost;
    GodPower m_GodPowerData;
    MutableGodPowerAttrib m_GodGoldMutable;

    public CItemData()
    {
    }

    public ConstantEquipAttrib Const
    {
        get { return m_Const; }
    }

    public MutableEquipAttrib Mutable
    {
        get { return m_Mutable; }
    }

    public MutableGemAttrib GemMutable
    {
        get { return m_GemMutable; }
    }

    public ConstantRuneAttrib ConstRune
    {
        get { return m_ConstRune; }
    }

    public MutableRuneAttrib MutableRune
    {
        get { return m_MutableRune; }
    }

    public ConstantGhostAttrib ConstGhost
    {
        get { return m_ConstGhost; }
    }

    public MutableGhostAttrib MutableGhost
    {
        get { return m_MutableGhost; }
    }

    public MutableGodGhostAttrib MutableGodGhost
    {
        get { return m_MutableGodGhost; }
    }

    public GodPower GodPowerData
    {
        get { return m_GodPowerData; }
    }

    public MutableGodPowerAttrib GodGold_Mutable
    {
        get { return m_GodGoldMutable; }
    }

    /// <summary>
    /// False when the item table has no row for id; the item then has no attributes.
    /// </summary>
    public bool Init(int id, int quantity, int dieTime, string data)
    {
        ClearAttrib();
        m_nQuantity = quantity;
        m_nDieTime = dieTime;
        m_sData = data == null ? string.Empty : data;
        if (!Init(id))
            return false;

        ConstantEquipAttrib equip = new ConstantEquipAttrib();
        if (equip.Init(id))
        {
            m_Const = equip;
            m_Mutable = new MutableEquipAttrib();
        }
        if (CDataMgr.Gem != null && CDataMgr.Gem.GetData(id) != null)
        {
            m_GemMutable = new MutableGemAttrib();
        }
        ConstantRuneAttrib rune = new ConstantRuneAttrib();
        if (rune.Init(id))
        {
            m_ConstRune = rune;
            m_MutableRune = new MutableRuneAttrib();
        }
        if (CDataMgr.GodPower != null && CDataMgr.GodPower.GetData(id) != null)
        {
            m_GodPowerData = new GodPower();
            m_GodPowerData.Init(id);
            m_GodGoldMutable = new MutableGodPowerAttrib();
        }
        if (CDataMgr.GodSoulAttr != null && CDataMgr.GodSoulAttr.GetData(id) != null)
        {
            m_MutableGodGhost = new MutableGodGhostAttrib();
        }
        ParseData();
        return true;
    }

    /// <summary>
    /// An item the server sends is in one of the player's bags.
    /// </summary>
    public void ParseMessage(ItemData data)
    {
        Init(data.item_id, data.item_num, data.die_time, data.item_data);
        if (m_GodGoldMutable != null)
        {
            m_GodGoldMutable.InBag = true;
        }
    }

    /// <summary>
    /// Takes a new data string from the server and reads the attributes from it again.
    /// </summary>
    public void UpdateData(string data)
    {
        m_sData = data == null ? string.Empty : data;
        ParseData();
    }

    /// <summary>
    /// The soul carried by the item has changed (soul heritage); 0 or less removes it.
    /// </summary>
    public void UpdateGhostData(int soulID)
    {
        m_ConstGhost = null;
        if (soulID > 0)
        {
            ConstantGhostAttrib ghost = new ConstantGhostAttrib();
            if (ghost.Init(soulID))
            {
                m_ConstGhost = ghost;
            }
        }
        if (m_ConstGhost == null)
        {
            m_MutableGhost = null;
        }
        else if (m_MutableGhost == null)
        {
            m_MutableGhost = new MutableGhostAttrib();
        }
    }

    public virtual void UnInit()
    {
        ClearAttrib();
        m_nQuantity = 0;
        m_nDieTime = 0;
        m_sData = string.Empty;
        InFairy = false;
    }

    public bool CheckRoleLevel()
    {
        int useLevel = GetData<int>(CItemTableField.UseLevel);
        if (useLevel <= 0)
            return true;
        return Client.ClientRole != null && Client.ClientRole.level >= useLevel;
    }

    /// <summary>
    /// UseProfession holds one bit per profession (1 &lt;&lt; occupation); 0 or -1 lets every
    /// profession use the item.
    /// </summary>
    public bool CheckRoleType()
    {
        int profession = GetData<int>(CItemTableField.UseProfession);
        if (profession <= 0)
            return true;
        return Client.ClientRole != null && GemFormula.CheckBitFlag(GemFormula.Bit(Client.ClientRole.occupation), profession) != 0;
    }

    /// <summary>
    /// UsableField 0 means anywhere; otherwise bit 0 allows the hall and bit 1 every other place.
    /// </summary>
    public bool IsFieldEnable()
    {
        int field = GetData<int>(CItemTableField.UsableField);
        if (field == 0)
            return true;
        int where = Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Hall ? 0 : 1;
        return GemFormula.CheckBitFlag(GemFormula.Bit(where), field) != 0;
    }

    public bool CanUseItem()
    {
        return CheckRoleLevel() && CheckRoleType() && IsFieldEnable();
    }

    public bool CanDelete()
    {
        return GetData<int>(CItemTableField.IsDesert) == 0;
    }

    public bool IsSold()
    {
        return GetData<int>(CItemTableField.IsSold) != 0;
    }

    /// <summary>
    /// The tooltip body: coloured name, equipment attributes, then the description.
    /// </summary>
    protected virtual string ImplTooltipsBase()
    {
        string text = GetColorName() + "\n";
        if (m_Const != null)
        {
            foreach (ConstantEquipAttribOne one in m_Const.Attribute)
            {
                text += string.Format("{0} +{1:d}\n", CDataMgr.GetPublicEffectString(one.Effect), one.Value);
            }
        }
        string desc = GetDesc();
        if (!string.IsNullOrEmpty(desc))
        {
            text += desc;
        }
        return text;
    }

    /// <summary>
    /// Operation buttons belong to items in a bag (CItem); a bare item offers none.
    /// </summary>
    protected virtual string MakeXMLButton()
    {
        return string.Empty;
    }

    void ClearAttrib()
    {
        m_Const = null;
        m_Mutable = null;
        m_GemMutable = null;
        m_ConstRune = null;
        m_MutableRune = null;
        m_ConstGhost = null;
        m_MutableGhost = null;
        m_MutableGodGhost = null;
        m_GodPowerData = null;
        m_GodGoldMutable = null;
        Rune_slots = new List<PBRuneSlot>();
    }

    /// <summary>
    /// The data string is '#'-separated "key=value" entries; each attribute object takes the keys
    /// it knows.
    /// </summary>
    void ParseData()
    {
        if (m_Mutable != null)
        {
            m_Mutable.Init(m_sData);
        }
        if (m_GodGoldMutable != null)
        {
            m_GodGoldMutable.Init(m_sData);
            m_GodPowerData.Update(m_GodGoldMutable.Level);
        }
        if (m_MutableGodGhost != null)
        {
            m_MutableGodGhost.Init(m_sData);
        }
        int soulID = MutableEquipAttrib.ReadInt(m_sData, "soul=", 0);
        if (soulID > 0)
        {
            UpdateGhostData(soulID);
            if (m_MutableGhost != null)
            {
                m_MutableGhost.Init(m_sData);
            }
        }
    }
}

/// <summary>
/// A gem socket of an equipment.
/// </summary>
public class EquipGemSlot
{
    public int slot;
    public bool Open;
    /// <summary>
    /// Table id of the gem laid in, 0 when empty.
    /// </summary>
    public int ItemID;
}

/// <summary>
/// What one piece of equipment has of its own: strengthen level, crystal, gem sockets and where it
/// is laid. Data keys: str, sid (crystal id), slv, sexp, lay, gem ("slot:open:gemid" joined by ',').
/// </summary>
public class MutableEquipAttrib
{
    int m_nStrLevel;
    int m_nStoneID;
    int m_nStoneLevel;
    int m_nStoneExp;
    EquipEnumPos m_LayInType = EquipEnumPos.EquipEnumPos_Equip;
    EquipGemSlot[] m_Slots = new EquipGemSlot[0];

    public int StrLevel
    {
        get { return m_nStrLevel; }
    }

    public void SetStrLevel(int level)
    {
        m_nStrLevel = level;
    }

    public int StoneID
    {
        get { return m_nStoneID; }
    }

    public int StoneLevel
    {
        get { return m_nStoneLevel; }
    }

    public int StoneExp
    {
        get { return m_nStoneExp; }
    }

    public EquipEnumPos LayInType
    {
        get { return m_LayInType; }
        set { m_LayInType = value; }
    }

    public EquipGemSlot[] Slots
    {
        get { return m_Slots; }
    }

    /// <summary>
    /// Keys missing from data keep their values.
    /// </summary>
    public void Init(string data)
    {
        m_nStrLevel = ReadInt(data, "str=", m_nStrLevel);
        m_nStoneID = ReadInt(data, "sid=", m_nStoneID);
        m_nStoneLevel = ReadInt(data, "slv=", m_nStoneLevel);
        m_nStoneExp = ReadInt(data, "sexp=", m_nStoneExp);
        m_LayInType = (EquipEnumPos)ReadInt(data, "lay=", (int)m_LayInType);
        string gems = ReadString(data, "gem=");
        if (gems != null)
        {
            string[] parts = gems.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            m_Slots = new EquipGemSlot[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                string[] fields = parts[i].Split(':');
                EquipGemSlot one = new EquipGemSlot();
                one.slot = Convert.ToInt32(fields[0]);
                one.Open = fields.Length > 1 && fields[1] != "0";
                one.ItemID = fields.Length > 2 ? Convert.ToInt32(fields[2]) : 0;
                m_Slots[i] = one;
            }
        }
    }

    public MutableEquipAttrib Copy()
    {
        MutableEquipAttrib copy = new MutableEquipAttrib();
        copy.Init(PackString());
        return copy;
    }

    /// <summary>
    /// The data string Init reads back into the same values.
    /// </summary>
    public string PackString()
    {
        string gems = string.Empty;
        for (int i = 0; i < m_Slots.Length; i++)
        {
            if (i > 0)
                gems += ",";
            gems += string.Format("{0}:{1}:{2}", m_Slots[i].slot, m_Slots[i].Open ? 1 : 0, m_Slots[i].ItemID);
        }
        return string.Format("str={0}#sid={1}#slv={2}#sexp={3}#lay={4}#gem={5}",
            m_nStrLevel, m_nStoneID, m_nStoneLevel, m_nStoneExp, (int)m_LayInType, gems);
    }

    /// <summary>
    /// The value after key in a '#'-separated data string, or null when the key is absent.
    /// </summary>
    public static string ReadString(string data, string key)
    {
        if (string.IsNullOrEmpty(data))
            return null;
        string[] entries = data.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string entry in entries)
        {
            if (entry.StartsWith(key))
                return entry.Substring(key.Length);
        }
        return null;
    }

    public static int ReadInt(string data, string key, int defaultValue)
    {
        string value = ReadString(data, key);
        if (string.IsNullOrEmpty(value))
            return defaultValue;
        return Convert.ToInt32(value);
    }
}

/// <summary>
/// Where a gem is shown, which picks its tooltip buttons.
/// </summary>
public class MutableGemAttrib
{
    EnmGem_ToolTip m_ToolTipType = EnmGem_ToolTip.EnmGem_ToolTip_Bag;

    public EnmGem_ToolTip ToolTipType
    {
        get { return m_ToolTipType; }
        set { m_ToolTipType = value; }
    }
}

/// <summary>
/// Row of the rune table for a rune item.
/// </summary>
public class ConstantRuneAttrib : DBProtoBase
{
    public bool Init(int id)
    {
        return InitDB(id, CDataMgr.Rune);
    }
}

/// <summary>
/// A rune in the bag (RuneType 0) or laid into a weapon (RuneType 1); the place picks its tooltip
/// buttons unless TooltipType is set on its own.
/// </summary>
public class MutableRuneAttrib
{
    int m_nRuneType;
    EnumRune_ToolTip m_TooltipType = EnumRune_ToolTip.EnmRune_ToolTip_Bag;

    public int RuneType
    {
        get { return m_nRuneType; }
        set
        {
            m_nRuneType = value;
            m_TooltipType = value == 1 ? EnumRune_ToolTip.EnmRune_ToolTip_Equip : EnumRune_ToolTip.EnmRune_ToolTip_Bag;
        }
    }

    public EnumRune_ToolTip TooltipType
    {
        get { return m_TooltipType; }
        set { m_TooltipType = value; }
    }
}

/// <summary>
/// Row of the soul table: the soul an item carries.
/// </summary>
public class ConstantGhostAttrib
{
    int m_nID;

    /// <summary>
    /// False when the soul table is missing or has no row for soulID.
    /// </summary>
    public bool Init(int soulID)
    {
        m_nID = soulID;
        return CDataMgr.Ghost != null && CDataMgr.Ghost.GetData(soulID) != null;
    }

    public int GetID()
    {
        return m_nID;
    }

    public string GetName()
    {
        return CDataMgr.Ghost.GetData<string>(m_nID, "Name");
    }

    /// <summary>
    /// The group of the soul level table that this soul grows by.
    /// </summary>
    public int GetAbilityID()
    {
        return CDataMgr.Ghost.GetData<int>(m_nID, "AbilityID");
    }

    public int GetMonsterID()
    {
        return CDataMgr.Ghost.GetData<int>(m_nID, "MonsterID");
    }

    public int GetQualityLevel()
    {
        return CDataMgr.Ghost.GetData<int>(m_nID, "Quality");
    }

    /// <summary>
    /// Scale of the soul's model on the soul screens.
    /// </summary>
    public float GetShow()
    {
        return CDataMgr.Ghost.GetData<float>(m_nID, "Show");
    }

    public string GetSkillName()
    {
        return CDataMgr.Ghost.GetData<string>(m_nID, "SkillName");
    }

    public string GetSkillDesc()
    {
        return CDataMgr.Ghost.GetData<string>(m_nID, "SkillDesc");
    }
}

/// <summary>
/// A god power's own state: exp, level, and the group and place it is worn at. Data keys: exp,
/// lvl, g, p.
/// </summary>
public class MutableGodPowerAttrib
{
    long m_nExp;
    long m_nMaxExp;
    int m_nLevel = 1;
    int m_nGroup;
    int m_nPos;
    bool m_bInBag;
    bool m_bIsEqip;

    public long Exp
    {
        get { return m_nExp; }
    }

    public long MaxExp
    {
        get { return m_nMaxExp; }
    }

    public int Level
    {
        get { return m_nLevel; }
    }

    public int Group
    {
        get { return m_nGroup; }
    }

    public int Pos
    {
        get { return m_nPos; }
    }

    public bool InBag
    {
        get { return m_bInBag; }
        set { m_bInBag = value; }
    }

    public bool IsEqip
    {
        get { return m_bIsEqip; }
    }

    /// <summary>
    /// A god power worn on an angel (isEquip) is not in the bag.
    /// </summary>
    public void Init(int powerID, long exp, long maxExp, int level, int group, int pos, bool isEquip)
    {
        m_nExp = exp;
        m_nMaxExp = maxExp;
        m_nLevel = level;
        m_nGroup = group;
        m_nPos = pos;
        m_bIsEqip = isEquip;
        m_bInBag = !isEquip;
    }

    public void Init(string data)
    {
        string exp = MutableEquipAttrib.ReadString(data, "exp=");
        if (!string.IsNullOrEmpty(exp))
        {
            m_nExp = Convert.ToInt64(exp);
        }
        m_nLevel = MutableEquipAttrib.ReadInt(data, "lvl=", m_nLevel);
        m_nGroup = MutableEquipAttrib.ReadInt(data, "g=", m_nGroup);
        m_nPos = MutableEquipAttrib.ReadInt(data, "p=", m_nPos);
    }
}
