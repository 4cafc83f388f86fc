/*
 * Defines the protobuf-net contracts for role and player state, items, city presence, notices,
 * mail and chat. RoleAttr is a flat set of numeric and string fields. PlayerAttr nests Skill and
 * PBRank lists plus optional references to PlayerBattleAttr and PBVector3 objects, and
 * S2CCityEnter carries a list of PlayerAttr. Required scalar fields are always written; optional
 * strings equal to "", an optional int equal to 0 and null object references are left off, so
 * readers see the constructor defaults for them. HideNetPlayer is the only top-level type here
 * that is not a wire contract; it just holds two int constants.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// A role's numeric and string state in one message. With 23 fields, the keys for fields 16 to
    /// 23 take two bytes, because a key is (field &lt;&lt; 3) | wire type, and field 16 gives 128,
    /// which no longer fits in one varint byte.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleAttr")]
    public class RoleAttr : global::ProtoBuf.IExtensible
    {
        public RoleAttr() {}

        /// <summary>
        /// Written as key 0x08 followed by the id's varint. A positive id up to 127 takes one byte
        /// after the key, while a negative one takes ten.
        /// </summary>
        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        /// <summary>
        /// UTF-8 and length-prefixed on the wire. A null name is skipped when writing, just like
        /// "", so after a round trip a null name comes back as "".
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _occupation;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Unlike level, exp and money are 64-bit and can exceed 2,147,483,647. Copying them into
        /// an int elsewhere needs a range check to avoid wrapping.
        /// </summary>
        private long _exp;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private long _money;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long money
        {
            get { return _money; }
            set { _money = value; }
        }

        /// <summary>
        /// coin through enchant_piece (fields 7 to 20) are required ints, so all fourteen are
        /// written even at 0. Fields 7 to 15 cost two bytes each and fields 16 to 20 three bytes
        /// each, so an all-zero run takes 33 bytes.
        /// </summary>
        private int _coin;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }

        private int _honor;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int honor
        {
            get { return _honor; }
            set { _honor = value; }
        }

        private int _medal;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"medal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int medal
        {
            get { return _medal; }
            set { _medal = value; }
        }

        private int _prestige;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int prestige
        {
            get { return _prestige; }
            set { _prestige = value; }
        }

        private int _stamina;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"stamina", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stamina
        {
            get { return _stamina; }
            set { _stamina = value; }
        }

        private int _star_stone;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"star_stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star_stone
        {
            get { return _star_stone; }
            set { _star_stone = value; }
        }

        private int _rune_stone;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"rune_stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rune_stone
        {
            get { return _rune_stone; }
            set { _rune_stone = value; }
        }

        /// <summary>
        /// The bag and open sizes are separate required ints. Nothing in this class ties
        /// rune_open_size to rune_bag_size, so any bound between them must be checked by the code
        /// that uses them.
        /// </summary>
        private int _rune_bag_size;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"rune_bag_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rune_bag_size
        {
            get { return _rune_bag_size; }
            set { _rune_bag_size = value; }
        }

        private int _rune_open_size;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"rune_open_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rune_open_size
        {
            get { return _rune_open_size; }
            set { _rune_open_size = value; }
        }

        private int _stone_bag_size;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"stone_bag_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stone_bag_size
        {
            get { return _stone_bag_size; }
            set { _stone_bag_size = value; }
        }

        private int _pet_skill_bag_size;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"pet_skill_bag_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_skill_bag_size
        {
            get { return _pet_skill_bag_size; }
            set { _pet_skill_bag_size = value; }
        }

        private int _godpower_bag_size;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"godpower_bag_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int godpower_bag_size
        {
            get { return _godpower_bag_size; }
            set { _godpower_bag_size = value; }
        }

        private int _godpower_piece;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"godpower_piece", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int godpower_piece
        {
            get { return _godpower_piece; }
            set { _godpower_piece = value; }
        }

        private int _enchant_piece;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"enchant_piece", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int enchant_piece
        {
            get { return _enchant_piece; }
            set { _enchant_piece = value; }
        }

        /// <summary>
        /// open_scenes, open_battles and battle_award are opaque strings. This class does no
        /// parsing, so their inner format is fixed only by the code that fills and reads them.
        /// </summary>
        private string _open_scenes = "";
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"open_scenes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_scenes
        {
            get { return _open_scenes; }
            set { _open_scenes = value; }
        }

        private string _open_battles = "";
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"open_battles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_battles
        {
            get { return _open_battles; }
            set { _open_battles = value; }
        }

        private string _battle_award = "";
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"battle_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string battle_award
        {
            get { return _battle_award; }
            set { _battle_award = value; }
        }

        /// <summary>
        /// Stores fields with numbers above 23 or otherwise undeclared that arrive from a peer.
        /// This lets a RoleAttr read and re-sent unchanged keep them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// What one player carries for display and comparison: appearance ints, pet and sprite choices,
    /// skills, optional battle attributes and city position, PvP counts and ranks. As in RoleAttr,
    /// fields 16 and up use two-byte keys.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerAttr")]
    public class PlayerAttr : global::ProtoBuf.IExtensible
    {
        public PlayerAttr() {}

        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Optional like name. An empty value is left off, so a reader cannot tell an empty server
        /// name from one that was never sent.
        /// </summary>
        private string _server_name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"server_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string server_name
        {
            get { return _server_name; }
            set { _server_name = value; }
        }

        private int _occupation;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _vip;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

        private int _prestige;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int prestige
        {
            get { return _prestige; }
            set { _prestige = value; }
        }

        /// <summary>
        /// A 64-bit value, unlike the int fields around it. A negative title still takes ten bytes,
        /// as does any negative int here.
        /// </summary>
        private long _title;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long title
        {
            get { return _title; }
            set { _title = value; }
        }

        private int _body;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int body
        {
            get { return _body; }
            set { _body = value; }
        }

        private int _weapon;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weapon
        {
            get { return _weapon; }
            set { _weapon = value; }
        }

        private int _wing;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wing
        {
            get { return _wing; }
            set { _wing = value; }
        }

        /// <summary>
        /// petId, battleAttr and cityPosition use camelCase names. The Name strings only matter to
        /// schema tooling; the wire uses the numbers 12, 17 and 18.
        /// </summary>
        private int _petId;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int petId
        {
            get { return _petId; }
            set { _petId = value; }
        }

        private int _display_pet;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"display_pet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int display_pet
        {
            get { return _display_pet; }
            set { _display_pet = value; }
        }

        private int _display_sprite;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"display_sprite", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int display_sprite
        {
            get { return _display_sprite; }
            set { _display_sprite = value; }
        }

        /// <summary>
        /// Not packed, so each int gets its own key. sprites {5, 300} encode as 0x78 0x05 0x78 0xAC
        /// 0x02, five bytes, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _sprites = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(15, Name=@"sprites", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> sprites
        {
            get { return _sprites; }
        }

        /// <summary>
        /// Field 16 with wire type 2, so each Skill entry starts with the two-byte key 0x82 0x01,
        /// followed by its length and body.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Skill> _skills = new global::System.Collections.Generic.List<Skill>();
        [global::ProtoBuf.ProtoMember(16, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Skill> skills
        {
            get { return _skills; }
        }

        /// <summary>
        /// PlayerBattleAttr is referenced here only by type. A null value is skipped when writing,
        /// and a message without field 17 leaves it null, so callers check before use.
        /// </summary>
        private PlayerBattleAttr _battleAttr = null;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"battleAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerBattleAttr battleAttr
        {
            get { return _battleAttr; }
            set { _battleAttr = value; }
        }

        /// <summary>
        /// Same null rule as battleAttr: absent field 18 means no PBVector3 object at all, not a
        /// zero position.
        /// </summary>
        private PBVector3 _cityPosition = null;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"cityPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBVector3 cityPosition
        {
            get { return _cityPosition; }
            set { _cityPosition = value; }
        }

        private int _state;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// pvp_win and pvp_lose are independent required counters. Nothing here keeps them
        /// consistent with each other or with any total.
        /// </summary>
        private int _pvp_win;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"pvp_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvp_win
        {
            get { return _pvp_win; }
            set { _pvp_win = value; }
        }

        private int _pvp_lose;
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"pvp_lose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvp_lose
        {
            get { return _pvp_lose; }
            set { _pvp_lose = value; }
        }

        /// <summary>
        /// Holds PBRank pairs, not the S2CRankRowData rows of the leaderboard messages. Nothing
        /// enforces one entry per rank_type, so duplicates survive a round trip in their original
        /// order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBRank> _rank_list = new global::System.Collections.Generic.List<PBRank>();
        [global::ProtoBuf.ProtoMember(22, Name=@"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRank> rank_list
        {
            get { return _rank_list; }
        }

        private int _rank_state;
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"rank_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_state
        {
            get { return _rank_state; }
            set { _rank_state = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One entry of PlayerAttr.skills. All three fields are required, so even an all-zero Skill
    /// encodes as six bytes: 0x08 0x00 0x10 0x00 0x18 0x00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Skill")]
    public class Skill : global::ProtoBuf.IExtensible
    {
        public Skill() {}

        private int _skill_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Nothing here checks pos against the other skills in the list, so two entries may share a
        /// pos.
        /// </summary>
        private int _pos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Couples a rank_type number with a rank. S2CRankData also has a rank_type field, but the two
    /// types are not linked in code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRank")]
    public class PBRank : global::ProtoBuf.IExtensible
    {
        public PBRank() {}

        private int _rank_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_type
        {
            get { return _rank_type; }
            set { _rank_type = value; }
        }

        private int _rank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Three required ints and an optional string. An item with item_data left as "" writes only
    /// the three varints and their keys.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemData")]
    public class ItemData : global::ProtoBuf.IExtensible
    {
        public ItemData() {}

        private int _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _item_num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        /// <summary>
        /// Stored as int rather than long, so it cannot hold values past 2,147,483,647. Its unit is
        /// set by the code that fills it.
        /// </summary>
        private int _die_time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"die_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int die_time
        {
            get { return _die_time; }
            set { _die_time = value; }
        }

        /// <summary>
        /// An opaque string like open_scenes; no parsing happens in this class.
        /// </summary>
        private string _item_data = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string item_data
        {
            get { return _item_data; }
            set { _item_data = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A repeated field of S2CInventoryAddItem, each entry decoded by that type's own contract.
    /// Like the other get-only lists, it appends on merge instead of replacing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CInventory")]
    public class S2CInventory : global::ProtoBuf.IExtensible
    {
        public S2CInventory() {}

        private readonly global::System.Collections.Generic.List<S2CInventoryAddItem> _items = new global::System.Collections.Generic.List<S2CInventoryAddItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CInventoryAddItem> items
        {
            get { return _items; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// No declared fields. An instance carries only what its extension buffer holds, so a fresh one
    /// serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Buff")]
    public class Buff : global::ProtoBuf.IExtensible
    {
        public Buff() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The angels' unlock flags and the powers lying in the summon slots; an update also names the
    /// slots its operation touched (seq) and the operation (op, an ENUM_ANGEL_OPERATE).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPowers")]
    public class S2CPowers : global::ProtoBuf.IExtensible
    {
        public S2CPowers() {}

        /// <summary>
        /// npc_flags, powers and seq are three separate unpacked repeated fields. Nothing here
        /// requires them to have equal lengths, and each keeps the order in which it arrived.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _npc_flags = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"npc_flags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> npc_flags
        {
            get { return _npc_flags; }
        }

        private readonly global::System.Collections.Generic.List<int> _powers = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"powers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> powers
        {
            get { return _powers; }
        }

        private readonly global::System.Collections.Generic.List<int> _seq = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> seq
        {
            get { return _seq; }
        }

        /// <summary>
        /// Optional with default 0, so op = 0 is never written and an absent field 4 reads back as
        /// 0. A receiver cannot tell an explicit 0 from no op.
        /// </summary>
        private int _op = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int op
        {
            get { return _op; }
            set { _op = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two int constants for a hidden flag, not a wire contract. Being const, they are copied into
    /// any calling assembly at compile time, so changing them needs those callers rebuilt too.
    /// </summary>
    public static class HideNetPlayer
    {
        public const int NET_PLAYER_HIDDEN_OFF = 0;
        public const int NET_PLAYER_HIDDEN_ON = 1;
    }

    /// <summary>
    /// A list of PlayerAttr. Each entry brings its own nested skills, ranks and optional objects,
    /// so message size grows with both the player count and each player's lists.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CCityEnter")]
    public class S2CCityEnter : global::ProtoBuf.IExtensible
    {
        public S2CCityEnter() {}

        private readonly global::System.Collections.Generic.List<PlayerAttr> _players = new global::System.Collections.Generic.List<PlayerAttr>();
        [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerAttr> players
        {
            get { return _players; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A move for one role id. The id is required; the position is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CCityMoveNotify")]
    public class S2CCityMoveNotify : global::ProtoBuf.IExtensible
    {
        public S2CCityMoveNotify() {}

        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        /// <summary>
        /// May be null after a read when field 2 is absent, so a role id can arrive without any
        /// location.
        /// </summary>
        private PBVector3 _position = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries one optional string. An empty user_name is left off, so the whole message then
    /// encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CCreateUser")]
    public class S2CCreateUser : global::ProtoBuf.IExtensible
    {
        public S2CCreateUser() {}

        private string _user_name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs a 64-bit server_time with a 32-bit interval, both required. This class sets no unit or
    /// range for either.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CCheatCheck")]
    public class S2CCheatCheck : global::ProtoBuf.IExtensible
    {
        public S2CCheatCheck() {}

        private long _server_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long server_time
        {
            get { return _server_time; }
            set { _server_time = value; }
        }

        private int _interval;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A type and message id, both required, plus an ordered list of string parameters.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CNotice")]
    public class S2CNotice : global::ProtoBuf.IExtensible
    {
        public S2CNotice() {}

        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _message_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"message_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int message_id
        {
            get { return _message_id; }
            set { _message_id = value; }
        }

        /// <summary>
        /// Each string is its own length-prefixed entry under key 0x1A, in list order. An empty
        /// string entry still takes two bytes (key and zero length), unlike the optional string
        /// fields, which drop "".
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _param = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(3, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> param
        {
            get { return _param; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A required type with an optional role name and three optional string parameters. Each empty
    /// string is left off, so with all four empty only field 2 is on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSplurge")]
    public class S2CSplurge : global::ProtoBuf.IExtensible
    {
        public S2CSplurge() {}

        private string _role_name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }

        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _param1 = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        private string _param2 = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        private string _param3 = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"param3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param3
        {
            get { return _param3; }
            set { _param3 = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A required int type and an optional body string. An empty body is not written, so only the
    /// type's key and varint remain.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSendMail")]
    public class S2CSendMail : global::ProtoBuf.IExtensible
    {
        public S2CSendMail() {}

        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _body = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string body
        {
            get { return _body; }
            set { _body = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A chat line with its channel, text and the sender's id, name and vip. The channel uses the
    /// nested ChatMessageType enum instead of a bare int.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CChatMessage")]
    public class S2CChatMessage : global::ProtoBuf.IExtensible
    {
        public S2CChatMessage() {}

        /// <summary>
        /// A fresh instance holds 0, which matches none of the four ChatMessageType members, until
        /// a value is assigned.
        /// </summary>
        private ChatMessageType _message_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"message_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ChatMessageType message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        private string _message = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        private int _send_role_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"send_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int send_role_id
        {
            get { return _send_role_id; }
            set { _send_role_id = value; }
        }

        private string _send_role_name = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"send_role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string send_role_name
        {
            get { return _send_role_name; }
            set { _send_role_name = value; }
        }

        private int _send_role_vip;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"send_role_vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int send_role_vip
        {
            get { return _send_role_vip; }
            set { _send_role_vip = value; }
        }

        /// <summary>
        /// Values start at 1, and each ProtoEnum value equals the C# value, so the number on the
        /// wire is the same as (int) of the member.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ChatMessageType")]
        public enum ChatMessageType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"World", Value=1)]
            World = 1,

            [global::ProtoBuf.ProtoEnum(Name=@"Gang", Value=2)]
            Gang = 2,

            [global::ProtoBuf.ProtoEnum(Name=@"Private", Value=3)]
            Private = 3,

            [global::ProtoBuf.ProtoEnum(Name=@"System", Value=4)]
            System = 4
        }

        /// <summary>
        /// Keeps incoming fields numbered beyond 5, so they are written back out if this instance
        /// is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// No declared fields. Like PBStatue and Buff, its only possible content is what the extension
    /// buffer holds.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPrivateChatPlayer")]
    public class S2CPrivateChatPlayer : global::ProtoBuf.IExtensible
    {
        public S2CPrivateChatPlayer() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
