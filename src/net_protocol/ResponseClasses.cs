/*
 * Declares the message classes that protobuf-net maps to and from the protobuf binary format, and
 * holds no logic beyond property accessors. S2CEnterResp pairs an int result with an optional
 * S2CEnterData. S2CEnterData gathers dozens of nested messages, repeated lists and scalar
 * counters. Several of its nested types, such as S2CBuffs, S2CQuests and S2CQuestData, are
 * declared further down this file. Each class implements IExtensible with a lazily created
 * extension store, so tags a class does not declare can be held and written back out. The
 * serializer reads the attributes alone, so the tag numbers and data formats are the contract that
 * both ends must share.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// Each ProtoMember number is the wire tag, and tags 1 to 43 must keep their numbers and types
    /// for both ends to agree. Binary protobuf identifies fields by tag only, so renaming a
    /// property or changing its Name string leaves the bytes unchanged. Changing a number or a
    /// DataFormat does not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CEnterData")]
    public class S2CEnterData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 carries a nested message as a length-delimited sub-message. Required members have
        /// no DefaultValue, so protobuf-net does not skip them as being equal to a default. The
        /// field stays null until code assigns it or deserialization fills it.
        /// </summary>
        private net_protocol.PlayerBattleAttr _battle_attr = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"battle_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public net_protocol.PlayerBattleAttr battle_attr
        {
            get { return _battle_attr; }
            set { _battle_attr = value; }
        }

        /// <summary>
        /// Uses the same RoleAttr type as the role member of S2CreateRoleResp, so any change to
        /// RoleAttr's contract alters the encoding of both messages.
        /// </summary>
        private net_protocol.RoleAttr _role_attr = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"role_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public net_protocol.RoleAttr role_attr
        {
            get { return _role_attr; }
            set { _role_attr = value; }
        }

        /// <summary>
        /// The inventory is nested as a whole S2CInventory message, and its inner layout comes from
        /// that type's own contract, not from this class.
        /// </summary>
        private net_protocol.S2CInventory _item_attrs = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"item_attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public net_protocol.S2CInventory item_attrs
        {
            get { return _item_attrs; }
            set { _item_attrs = value; }
        }

        /// <summary>
        /// Carried as a PBString wrapper message rather than as a plain string field, so its bytes
        /// follow that type's contract.
        /// </summary>
        private net_protocol.PBString _systemcd = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"systemcd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public net_protocol.PBString systemcd
        {
            get { return _systemcd; }
            set { _systemcd = value; }
        }

        /// <summary>
        /// Reuses the S2CBuffs contract declared below in this file, whose single repeated member
        /// holds the Buff entries.
        /// </summary>
        private net_protocol.S2CBuffs _buffs = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public net_protocol.S2CBuffs buffs
        {
            get { return _buffs; }
            set { _buffs = value; }
        }

        /// <summary>
        /// This repeated field has no setter, and the list is created once per instance. During
        /// deserialization protobuf-net adds decoded elements to this existing list, so merging a
        /// second payload into the same object appends to it rather than replacing it. No IsPacked
        /// flag is set, so each element is written with its own tag-6 key and length prefix.
        /// </summary>
        private readonly global::System.Collections.Generic.List<net_protocol.PBPassSceneInfo> _pass_scene_info = new global::System.Collections.Generic.List<net_protocol.PBPassSceneInfo>();
        [global::ProtoBuf.ProtoMember(6, Name=@"pass_scene_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<net_protocol.PBPassSceneInfo> pass_scene_info
        {
            get { return _pass_scene_info; }
        }

        /// <summary>
        /// Follows the same getter-only pattern as pass_scene_info. An empty list writes nothing
        /// for tag 7. A receiver that gets no tag 7 sees an empty list, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<net_protocol.PBGodPowerEquip> _godpower_equip = new global::System.Collections.Generic.List<net_protocol.PBGodPowerEquip>();
        [global::ProtoBuf.ProtoMember(7, Name=@"godpower_equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<net_protocol.PBGodPowerEquip> godpower_equip
        {
            get { return _godpower_equip; }
        }

        /// <summary>
        /// Required nested message, written under tag 8 in the same way as battle_attr.
        /// </summary>
        private net_protocol.S2CPowers _powers = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"powers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public net_protocol.S2CPowers powers
        {
            get { return _powers; }
            set { _powers = value; }
        }

        /// <summary>
        /// This is the first optional member. With IsRequired false and a DefaultValue of null,
        /// nothing is written while the reference is null. A receiver that finds no tag 9 leaves
        /// quests null, so readers must check for null before using it.
        /// </summary>
        private net_protocol.S2CQuests _quests = null;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CQuests))]
        public net_protocol.S2CQuests quests
        {
            get { return _quests; }
            set { _quests = value; }
        }

        /// <summary>
        /// Uses the S2CQuestData contract below, which is a list of PBCondition entries. It is
        /// separate from the PBQuestState list that quests carries at tag 9.
        /// </summary>
        private net_protocol.S2CQuestData _questData = null;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"questData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CQuestData))]
        public net_protocol.S2CQuestData questData
        {
            get { return _questData; }
            set { _questData = value; }
        }

        /// <summary>
        /// TwosComplement writes the int as a plain varint, so 3 takes one byte after the key. A
        /// negative value such as -1 is sign-extended to 64 bits and takes ten bytes. Because the
        /// member is required, a count of zero is still written.
        /// </summary>
        private int _pvp_count = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"pvp_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvp_count
        {
            get { return _pvp_count; }
            set { _pvp_count = value; }
        }

        /// <summary>
        /// Uses the same encoding as pvp_count. Switching either field to ZigZag would change the
        /// bytes and break a peer that still reads plain varints.
        /// </summary>
        private int _arena_count = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"arena_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int arena_count
        {
            get { return _arena_count; }
            set { _arena_count = value; }
        }

        /// <summary>
        /// Required nested message under tag 13, which is left null until it is assigned or
        /// decoded.
        /// </summary>
        private net_protocol.PBPvpInfo _pvp_info = null;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"pvp_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public net_protocol.PBPvpInfo pvp_info
        {
            get { return _pvp_info; }
            set { _pvp_info = value; }
        }

        /// <summary>
        /// Required nested message. Like the other required references it is not skipped as a
        /// default.
        /// </summary>
        private net_protocol.S2CConstellation _constellation = null;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"constellation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public net_protocol.S2CConstellation constellation
        {
            get { return _constellation; }
            set { _constellation = value; }
        }

        /// <summary>
        /// Required nested message under tag 15, decoded through the S2CAchievements contract.
        /// </summary>
        private net_protocol.S2CAchievements _completeAchi = null;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"completeAchi", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public net_protocol.S2CAchievements completeAchi
        {
            get { return _completeAchi; }
            set { _completeAchi = value; }
        }

        /// <summary>
        /// From tag 16 on, each field key takes two bytes instead of one. For example, tag 16 with
        /// the length-delimited wire type gives key (16 &lt;&lt; 3) | 2 = 130, which is encoded as
        /// 0x82 0x01. This member is optional and is omitted while it is null.
        /// </summary>
        private net_protocol.S2CTotem _totem = null;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"totem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CTotem))]
        public net_protocol.S2CTotem totem
        {
            get { return _totem; }
            set { _totem = value; }
        }

        /// <summary>
        /// Optional message. When tag 17 is absent the property stays null on the receiving side.
        /// </summary>
        private net_protocol.S2CDailyAward _daily_award = null;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"daily_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CDailyAward))]
        public net_protocol.S2CDailyAward daily_award
        {
            get { return _daily_award; }
            set { _daily_award = value; }
        }

        /// <summary>
        /// Optional message under tag 18, omitted from the output whenever the reference is null.
        /// </summary>
        private net_protocol.S2CDayCount _day_count = null;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"day_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CDayCount))]
        public net_protocol.S2CDayCount day_count
        {
            get { return _day_count; }
            set { _day_count = value; }
        }

        /// <summary>
        /// Optional int with a DefaultValue of 0, so protobuf-net omits the field when the value is
        /// 0. A receiver therefore cannot tell an explicit 0 from a missing tag, since both read
        /// back as 0.
        /// </summary>
        private int _hang_scene_id = default(int);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"hang_scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hang_scene_id
        {
            get { return _hang_scene_id; }
            set { _hang_scene_id = value; }
        }

        /// <summary>
        /// Optional nested counter message. When it is absent it reads as null, not as an empty
        /// instance.
        /// </summary>
        private net_protocol.S2CDataCount _data_count = null;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"data_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CDataCount))]
        public net_protocol.S2CDataCount data_count
        {
            get { return _data_count; }
            set { _data_count = value; }
        }

        /// <summary>
        /// Optional message under tag 21, null unless the payload carries it.
        /// </summary>
        private net_protocol.S2CDailyQuest _daily_quest = null;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"daily_quest", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CDailyQuest))]
        public net_protocol.S2CDailyQuest daily_quest
        {
            get { return _daily_quest; }
            set { _daily_quest = value; }
        }

        /// <summary>
        /// Optional message under tag 22, decoded through the S2CSceneDayCount contract.
        /// </summary>
        private net_protocol.S2CSceneDayCount _scene_day_count = null;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"scene_day_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CSceneDayCount))]
        public net_protocol.S2CSceneDayCount scene_day_count
        {
            get { return _scene_day_count; }
            set { _scene_day_count = value; }
        }

        /// <summary>
        /// Optional message under tag 23, omitted while it is null.
        /// </summary>
        private net_protocol.S2CStarOpenPro _star_open_pro = null;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"star_open_pro", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CStarOpenPro))]
        public net_protocol.S2CStarOpenPro star_open_pro
        {
            get { return _star_open_pro; }
            set { _star_open_pro = value; }
        }

        /// <summary>
        /// Getter-only repeated message list. Entries are decoded in wire order and appended, so
        /// list order matches the order the sender wrote them in.
        /// </summary>
        private readonly global::System.Collections.Generic.List<net_protocol.PBRank> _rank_list = new global::System.Collections.Generic.List<net_protocol.PBRank>();
        [global::ProtoBuf.ProtoMember(24, Name=@"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<net_protocol.PBRank> rank_list
        {
            get { return _rank_list; }
        }

        /// <summary>
        /// This field has no initializer, which for an int still gives 0. That is the same starting
        /// value as the sibling fields that spell out default(int), and it matches the DefaultValue
        /// below.
        /// </summary>
        private int _vip_award_status;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"vip_award_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip_award_status
        {
            get { return _vip_award_status; }
            set { _vip_award_status = value; }
        }

        /// <summary>
        /// Optional int. A value of 0 is never written, and any other value is written as a varint.
        /// </summary>
        private int _rank_state = default(int);
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"rank_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank_state
        {
            get { return _rank_state; }
            set { _rank_state = value; }
        }

        /// <summary>
        /// Optional message under tag 27, which is distinct from the constellation member at tag
        /// 14.
        /// </summary>
        private net_protocol.S2CStars _stars = null;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CStars))]
        public net_protocol.S2CStars stars
        {
            get { return _stars; }
            set { _stars = value; }
        }

        /// <summary>
        /// A 64-bit varint: values up to 127 take one byte after the key. The DefaultValue of 0
        /// leaves the field out entirely when nothing has been set.
        /// </summary>
        private long _equip_soul = default(long);
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"equip_soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long equip_soul
        {
            get { return _equip_soul; }
            set { _equip_soul = value; }
        }

        /// <summary>
        /// Repeated int without IsPacked, so each id gets its own tag-29 key followed by a varint.
        /// Key (29 &lt;&lt; 3) | 0 = 232 needs two bytes. For example, ids 5, 6 and 7 encode as
        /// three keys of two bytes each plus three one-byte values, nine bytes in all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _finishedOccupationQuests = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(29, Name=@"finishedOccupationQuests", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> finishedOccupationQuests
        {
            get { return _finishedOccupationQuests; }
        }

        /// <summary>
        /// Optional int. It reads 0 both when the sender wrote nothing and when it left the value
        /// at 0.
        /// </summary>
        private int _updatedOccupation = default(int);
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"updatedOccupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int updatedOccupation
        {
            get { return _updatedOccupation; }
            set { _updatedOccupation = value; }
        }

        /// <summary>
        /// Optional int under tag 31, suppressed on the wire when it equals 0.
        /// </summary>
        private int _displaySoul = default(int);
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"displaySoul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int displaySoul
        {
            get { return _displaySoul; }
            set { _displaySoul = value; }
        }

        /// <summary>
        /// Optional nested message, null on the receiving side when tag 32 is missing.
        /// </summary>
        private net_protocol.S2CGemResonance _gemResonance = null;
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"gemResonance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CGemResonance))]
        public net_protocol.S2CGemResonance gemResonance
        {
            get { return _gemResonance; }
            set { _gemResonance = value; }
        }

        /// <summary>
        /// Optional message under tag 33, decoded through the S2CGodWeaponList contract.
        /// </summary>
        private net_protocol.S2CGodWeaponList _godWeaponList = null;
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"godWeaponList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CGodWeaponList))]
        public net_protocol.S2CGodWeaponList godWeaponList
        {
            get { return _godWeaponList; }
            set { _godWeaponList = value; }
        }

        /// <summary>
        /// Optional message under tag 34, omitted while it is null.
        /// </summary>
        private net_protocol.S2CRuneResonanceLevel _rune_resonance = null;
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"rune_resonance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CRuneResonanceLevel))]
        public net_protocol.S2CRuneResonanceLevel rune_resonance
        {
            get { return _rune_resonance; }
            set { _rune_resonance = value; }
        }

        /// <summary>
        /// Optional int. Because of DefaultValue 0, only non-zero values cost any bytes.
        /// </summary>
        private int _monthcard = default(int);
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"monthcard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int monthcard
        {
            get { return _monthcard; }
            set { _monthcard = value; }
        }

        /// <summary>
        /// Optional int under tag 36, read back as 0 when it is absent.
        /// </summary>
        private int _wing = default(int);
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wing
        {
            get { return _wing; }
            set { _wing = value; }
        }

        /// <summary>
        /// Optional int under tag 37, using the same varint encoding and zero-suppression as the
        /// other optional ints.
        /// </summary>
        private int _lakessAward = default(int);
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"lakessAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lakessAward
        {
            get { return _lakessAward; }
            set { _lakessAward = value; }
        }

        /// <summary>
        /// Optional nested message under tag 38, null when it is absent.
        /// </summary>
        private net_protocol.S2CEnchantAttr _enchantAttr = null;
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"enchantAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CEnchantAttr))]
        public net_protocol.S2CEnchantAttr enchantAttr
        {
            get { return _enchantAttr; }
            set { _enchantAttr = value; }
        }

        /// <summary>
        /// Optional message under tag 39. Its list contents come from the S2CPetList contract.
        /// </summary>
        private net_protocol.S2CPetList _petList = null;
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"petList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CPetList))]
        public net_protocol.S2CPetList petList
        {
            get { return _petList; }
            set { _petList = value; }
        }

        /// <summary>
        /// Optional message under tag 40, omitted while it is null.
        /// </summary>
        private net_protocol.S2CSpriteTotemEnter _spriteTotem = null;
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"spriteTotem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CSpriteTotemEnter))]
        public net_protocol.S2CSpriteTotemEnter spriteTotem
        {
            get { return _spriteTotem; }
            set { _spriteTotem = value; }
        }

        /// <summary>
        /// Optional message under tag 41, decoded through the S2C7DayAward contract.
        /// </summary>
        private net_protocol.S2C7DayAward _day7Award = null;
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"day7Award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2C7DayAward))]
        public net_protocol.S2C7DayAward day7Award
        {
            get { return _day7Award; }
            set { _day7Award = value; }
        }

        /// <summary>
        /// Optional message under tag 42, null when the payload lacks it.
        /// </summary>
        private net_protocol.S2CLevelAward _levelAward = null;
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"levelAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CLevelAward))]
        public net_protocol.S2CLevelAward levelAward
        {
            get { return _levelAward; }
            set { _levelAward = value; }
        }

        /// <summary>
        /// Tag 43 is the highest tag in this contract. A new member needs an unused number, so that
        /// payloads written without it still decode unchanged.
        /// </summary>
        private net_protocol.S2CDailyCount _dailyCount = null;
        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"dailyCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CDailyCount))]
        public net_protocol.S2CDailyCount dailyCount
        {
            get { return _dailyCount; }
            set { _dailyCount = value; }
        }

        /// <summary>
        /// Backing store for fields that this contract does not declare. The explicitly implemented
        /// GetExtensionObject delegates to Extensible.GetExtensionObject, which creates the store
        /// only when createIfMissing is true. protobuf-net uses it to keep unknown tags while
        /// reading so they can be written back out later.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Response envelope. The result at tag 1 is always written, while data at tag 2 is optional
    /// and may be null after decoding, so code must check data before reading from it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CEnterResp")]
    public class S2CEnterResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no initializer, so it reads 0 until set. With TwosComplement, a negative result code
        /// takes ten bytes on the wire.
        /// </summary>
        private int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Holds the whole S2CEnterData snapshot as one nested message. It is omitted when null,
        /// and a receiver then sees null.
        /// </summary>
        private net_protocol.S2CEnterData _data = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.S2CEnterData))]
        public net_protocol.S2CEnterData data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Same lazily created extension store as in S2CEnterData, kept per instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds four required int fields, all written even when zero. A message with every field at 0
    /// still carries four one-byte keys and four one-byte varints, eight bytes in all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2CUpdateSystemCD")]
    public class S2CUpdateSystemCD : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required int at tag 1, whose key (1 &lt;&lt; 3) | 0 = 8 fits in one byte.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Required int at tag 2. Negative values are sign-extended to ten bytes like every
        /// TwosComplement int here.
        /// </summary>
        private int _slot;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        /// <summary>
        /// Required int, written even when it is 0.
        /// </summary>
        private int _cd;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cd
        {
            get { return _cd; }
            set { _cd = value; }
        }

        /// <summary>
        /// Holds a 32-bit signed value with a maximum of 2147483647, whereas the times in
        /// S2CPingTimeResp are 64-bit longs.
        /// </summary>
        private int _start_time;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }

        /// <summary>
        /// Extension store that holds tags this contract does not declare, created only on demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps a single PlayerBattleAttr, the same type as battle_attr in S2CEnterData. Standing
    /// alone, it carries only that one nested member at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPlayerBattleAttr")]
    public class S2CPlayerBattleAttr : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required nested message, null until it is assigned or decoded.
        /// </summary>
        private net_protocol.PlayerBattleAttr _player_attr = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public net_protocol.PlayerBattleAttr player_attr
        {
            get { return _player_attr; }
            set { _player_attr = value; }
        }
        /// <summary>
        /// Extension store for undeclared tags, created lazily by Extensible.GetExtensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// List wrapper that S2CEnterData nests at tag 5. Because a list sits inside a message, the
    /// enter snapshot can carry an empty but present buff set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CBuffs")]
    public class S2CBuffs : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only list. Decoded Buff entries are appended in wire order, and an empty list
        /// writes no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<net_protocol.Buff> _buffs = new global::System.Collections.Generic.List<net_protocol.Buff>();
        [global::ProtoBuf.ProtoMember(1, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<net_protocol.Buff> buffs
        {
            get { return _buffs; }
        }

        /// <summary>
        /// Extension store for undeclared tags, kept per instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds only a repeated list of Skill messages under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSkills")]
    public class S2CSkills : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only list, so deserialization appends to it and never replaces it. Callers clear
        /// it themselves if they reuse an instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<net_protocol.Skill> _skills = new global::System.Collections.Generic.List<net_protocol.Skill>();
        [global::ProtoBuf.ProtoMember(1, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<net_protocol.Skill> skills
        {
            get { return _skills; }
        }

        /// <summary>
        /// Extension store for undeclared tags, created only when requested.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper used by S2CEnterData.questData at tag 10.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CQuestData")]
    public class S2CQuestData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each PBCondition is written as its own tag-1 sub-message, with no packing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<net_protocol.PBCondition> _questData = new global::System.Collections.Generic.List<net_protocol.PBCondition>();
        [global::ProtoBuf.ProtoMember(1, Name=@"questData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<net_protocol.PBCondition> questData
        {
            get { return _questData; }
        }

        /// <summary>
        /// Extension store for undeclared tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper used by S2CEnterData.quests at tag 9.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CQuests")]
    public class S2CQuests : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only list of PBQuestState entries, appended in wire order during decoding.
        /// </summary>
        private readonly global::System.Collections.Generic.List<net_protocol.PBQuestState> _quests = new global::System.Collections.Generic.List<net_protocol.PBQuestState>();
        [global::ProtoBuf.ProtoMember(1, Name=@"quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<net_protocol.PBQuestState> quests
        {
            get { return _quests; }
        }

        /// <summary>
        /// Extension store for undeclared tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a repeated list of PBAward messages under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CQuestAwards")]
    public class S2CQuestAwards : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only list. An empty list serializes to zero bytes, so an empty S2CQuestAwards
        /// message has no body at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<net_protocol.PBAward> _questAwards = new global::System.Collections.Generic.List<net_protocol.PBAward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"questAwards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<net_protocol.PBAward> questAwards
        {
            get { return _questAwards; }
        }

        /// <summary>
        /// Extension store for undeclared tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one required PBSpriteTrainingValue message and nothing else.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSpriteTrainingResp")]
    public class S2CSpriteTrainingResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required nested message, null until it is assigned or decoded.
        /// </summary>
        private net_protocol.PBSpriteTrainingValue _trainingValue = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"trainingValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public net_protocol.PBSpriteTrainingValue trainingValue
        {
            get { return _trainingValue; }
            set { _trainingValue = value; }
        }

        /// <summary>
        /// Extension store for undeclared tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Result code plus an optional RoleAttr, laid out the same way as S2CEnterResp with its result
    /// and data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CreateRoleResp")]
    public class S2CreateRoleResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required int, written even when it is 0.
        /// </summary>
        private int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Optional role. It stays null when tag 2 is absent, so code must check it before use.
        /// </summary>
        private net_protocol.RoleAttr _role = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(net_protocol.RoleAttr))]
        public net_protocol.RoleAttr role
        {
            get { return _role; }
            set { _role = value; }
        }

        /// <summary>
        /// Extension store for undeclared tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds two required 64-bit times. Both are always written, so even two zero values cost four
    /// bytes: two one-byte keys and two one-byte varints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPingTimeResp")]
    public class S2CPingTimeResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A long varint. A value on the order of 10^12 takes six bytes, and a negative value takes
        /// ten.
        /// </summary>
        private long _client_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"client_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long client_time
        {
            get { return _client_time; }
            set { _client_time = value; }
        }

        /// <summary>
        /// Uses the same 64-bit TwosComplement encoding as client_time, under tag 2.
        /// </summary>
        private long _server_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"server_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long server_time
        {
            get { return _server_time; }
            set { _server_time = value; }
        }

        /// <summary>
        /// Extension store for undeclared tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a single required string field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSystemChatMessage")]
    public class S2CSystemChatMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written as length-delimited UTF-8 bytes under tag 1, so a multi-byte character costs
        /// more than one byte of length.
        /// </summary>
        private string _message;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Extension store for undeclared tags, created lazily like those in the other classes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
