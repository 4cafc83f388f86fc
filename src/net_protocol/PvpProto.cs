/*
 * Declares protobuf-net contracts for arena, room, scene and ranking messages. Most classes are
 * flat records of required varint ints. Others nest PlayerAttr, PBAward, WorldS2CConsumeRank or
 * each other, either as optional single messages or as repeated lists; for example, S2CRoooms
 * holds PBRooom entries, which hold PBRooomPlayer entries. Two separate player families exist with
 * different field layouts: PBRoomPlayer used by S2CRoomPlayers, and PBRooomPlayer used by PBRooom,
 * S2CRooomPlayers and S2CRooomStart. Each class keeps unknown fields in an extension object, and
 * several declare no members at all.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// Declares no members. An instance without extension data serializes to zero bytes, and any
    /// field read into it is kept only in the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArenaPlayer")]
    public class PBArenaPlayer : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this parameterless constructor to create each instance while reading,
        /// so it must remain available.
        /// </summary>
        public PBArenaPlayer() {}

        /// <summary>
        /// Stores wire fields with numbers this class does not declare. With createIfMissing false
        /// the helper returns the current store, which stays null until such a field has been read
        /// or added; with true it creates the store on demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// type, order and before_order are required and always written, while adversary is optional.
    /// Tags 2 to 4 match S2CArenaEnded in number, type and encoding.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBArenaRecord")]
    public class PBArenaRecord : global::ProtoBuf.IExtensible
    {
        public PBArenaRecord() {}

        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// The string initializer and its DefaultValue must be changed together. protobuf-net
        /// leaves a value equal to DefaultValue off the wire, and a reader that never sees field 2
        /// keeps the initializer.
        /// </summary>
        private string _adversary = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"adversary", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string adversary
        {
            get { return _adversary; }
            set { _adversary = value; }
        }

        private int _order;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// order and before_order are independent required ints; nothing in this class relates
        /// them. Example: order 3 and before_order 10 encode as 18 03 20 0A.
        /// </summary>
        private int _before_order;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"before_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int before_order
        {
            get { return _before_order; }
            set { _before_order = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Uses the same layout as PBArenaRecord for tags 1 to 4, with tag 1 named result, and adds a
    /// repeated PBAward list at field 5. Each award is written as its own length-prefixed entry
    /// with key 0x2A.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CArenaEnded")]
    public class S2CArenaEnded : global::ProtoBuf.IExtensible
    {
        public S2CArenaEnded() {}

        private int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        private string _adversary = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"adversary", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string adversary
        {
            get { return _adversary; }
            set { _adversary = value; }
        }

        private int _order;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }

        private int _before_order;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"before_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int before_order
        {
            get { return _before_order; }
            set { _before_order = value; }
        }

        /// <summary>
        /// The award list is created with the message and is getter-only, so it is never null.
        /// Build a reply by adding to it in place. An empty list adds no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBAward> _awards = new global::System.Collections.Generic.List<PBAward>();
        [global::ProtoBuf.ProtoMember(5, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAward> awards
        {
            get { return _awards; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// id, level, size, playerCount and state are required, and name is optional. Example: id 12,
    /// level 1, size 4, playerCount 2, state 0 and no name serialize to ten bytes, 08 0C 18 01 20
    /// 04 28 02 30 00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPvpRoom")]
    public class PBPvpRoom : global::ProtoBuf.IExtensible
    {
        public PBPvpRoom() {}

        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _size;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// playerCount and size are separate values stored exactly as sent. This class does not
        /// compare them or keep one within the other.
        /// </summary>
        private int _playerCount;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"playerCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerCount
        {
            get { return _playerCount; }
            set { _playerCount = value; }
        }

        private int _state;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds five required scalars and an optional PlayerAttr at field 6. Required fields are
    /// written even when zero, so an entry with no player still carries keys 0x08 through 0x2D.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRoomPlayer")]
    public class PBRoomPlayer : global::ProtoBuf.IExtensible
    {
        public PBRoomPlayer() {}

        private int _seat;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int seat
        {
            get { return _seat; }
            set { _seat = value; }
        }

        /// <summary>
        /// isMaster and isReday are int varints rather than bools, so they carry whatever int the
        /// sender set. For example, 1 encodes as one byte after its key.
        /// </summary>
        private int _isMaster;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isMaster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isMaster
        {
            get { return _isMaster; }
            set { _isMaster = value; }
        }

        private int _isReday;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isReday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isReday
        {
            get { return _isReday; }
            set { _isReday = value; }
        }

        private int _life;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int life
        {
            get { return _life; }
            set { _life = value; }
        }

        /// <summary>
        /// maxLife is a float in FixedSize form, so it always takes five bytes: key 0x2D ((5
        /// &lt;&lt; 3) | 5) followed by four little-endian IEEE bytes, whatever the value. The life
        /// field next to it is a varint int.
        /// </summary>
        private float _maxLife;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"maxLife", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float maxLife
        {
            get { return _maxLife; }
            set { _maxLife = value; }
        }

        /// <summary>
        /// A non-null player is written as a length-delimited field with key 0x32. If field 6 is
        /// absent on the wire, player reads back as null.
        /// </summary>
        private PlayerAttr _player = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerAttr player
        {
            get { return _player; }
            set { _player = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds only the repeated PBRoomPlayer list. The same message is embedded as field 4 of
    /// WORLDS2CEnterPvpRoom, so its bytes also appear there inside a length prefix.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRoomPlayers")]
    public class S2CRoomPlayers : global::ProtoBuf.IExtensible
    {
        public S2CRoomPlayers() {}

        private readonly global::System.Collections.Generic.List<PBRoomPlayer> _players = new global::System.Collections.Generic.List<PBRoomPlayer>();
        [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRoomPlayer> players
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
    /// Holds state, isMaster and an optional player at tags 1 to 3. Tag 3 here is a nested message,
    /// while tag 3 in PBRoomPlayer is a varint, so bytes of one contract cannot be read as the
    /// other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRooomPlayer")]
    public class PBRooomPlayer : global::ProtoBuf.IExtensible
    {
        public PBRooomPlayer() {}

        private int _state;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        private int _isMaster;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isMaster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isMaster
        {
            get { return _isMaster; }
            set { _isMaster = value; }
        }

        private PlayerAttr _player = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerAttr player
        {
            get { return _player; }
            set { _player = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds a required id, an optional name and a repeated PBRooomPlayer list. The players keep
    /// sender order, and duplicate entries are kept as separate elements because the list does no
    /// checking.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRooom")]
    public class PBRooom : global::ProtoBuf.IExtensible
    {
        public PBRooom() {}

        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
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
        /// Each player is written as a field-3 entry with key 0x1A. Inside it, a non-null
        /// PlayerAttr adds another length-prefixed layer.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBRooomPlayer> _players = new global::System.Collections.Generic.List<PBRooomPlayer>();
        [global::ProtoBuf.ProtoMember(3, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRooomPlayer> players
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
    /// Holds a list of PBRooom entries, so the nesting runs S2CRoooms, then PBRooom, then
    /// PBRooomPlayer, then PlayerAttr, with each level length-prefixed. An empty room list
    /// serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRoooms")]
    public class S2CRoooms : global::ProtoBuf.IExtensible
    {
        public S2CRoooms() {}

        private readonly global::System.Collections.Generic.List<PBRooom> _rooms = new global::System.Collections.Generic.List<PBRooom>();
        [global::ProtoBuf.ProtoMember(1, Name=@"rooms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRooom> rooms
        {
            get { return _rooms; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has the same single-field shape as S2CRoomPlayers but with PBRooomPlayer elements. Both use
    /// field 1, so the contract type the reader picks decides how the elements are parsed.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRooomPlayers")]
    public class S2CRooomPlayers : global::ProtoBuf.IExtensible
    {
        public S2CRooomPlayers() {}

        private readonly global::System.Collections.Generic.List<PBRooomPlayer> _players = new global::System.Collections.Generic.List<PBRooomPlayer>();
        [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRooomPlayer> players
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
    /// Pairs an optional PlayerAttr with a repeated PBAward list. After a read, player may be null,
    /// while awards is never null because the list is created with the instance.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRooomAward")]
    public class PBRooomAward : global::ProtoBuf.IExtensible
    {
        public PBRooomAward() {}

        private PlayerAttr _player = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerAttr player
        {
            get { return _player; }
            set { _player = value; }
        }

        private readonly global::System.Collections.Generic.List<PBAward> _awards = new global::System.Collections.Generic.List<PBAward>();
        [global::ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAward> awards
        {
            get { return _awards; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds a required game_end followed by one PBRooomAward per entry in room_award. Example:
    /// game_end 1 with no awards encodes as 08 01.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRooomSceneAward")]
    public class S2CRooomSceneAward : global::ProtoBuf.IExtensible
    {
        public S2CRooomSceneAward() {}

        private int _game_end;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"game_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int game_end
        {
            get { return _game_end; }
            set { _game_end = value; }
        }

        /// <summary>
        /// Each PBRooomAward is written as a field-2 entry with key 0x12. The entries arrive in the
        /// order they were added.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBRooomAward> _room_award = new global::System.Collections.Generic.List<PBRooomAward>();
        [global::ProtoBuf.ProtoMember(2, Name=@"room_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRooomAward> room_award
        {
            get { return _room_award; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds required room_id and scene_id plus a PBRooomPlayer list, the same element type as
    /// PBRooom.players. Because the list is getter-only, fill it with Add or AddRange rather than
    /// by assignment.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRooomStart")]
    public class S2CRooomStart : global::ProtoBuf.IExtensible
    {
        public S2CRooomStart() {}

        private int _room_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int room_id
        {
            get { return _room_id; }
            set { _room_id = value; }
        }

        /// <summary>
        /// scene_id is required, so a value of 0 is still sent as 10 00.
        /// </summary>
        private int _scene_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }

        private readonly global::System.Collections.Generic.List<PBRooomPlayer> _players = new global::System.Collections.Generic.List<PBRooomPlayer>();
        [global::ProtoBuf.ProtoMember(3, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRooomPlayer> players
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
    /// Declares no members. Its serialized body is empty unless extension data was stored in it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRoomPvpMatchSuccess")]
    public class S2CRoomPvpMatchSuccess : global::ProtoBuf.IExtensible
    {
        public S2CRoomPvpMatchSuccess() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds two required ints, main_ai at field 1 and curr_order at field 2. Both are written even
    /// when zero, so the smallest body is four bytes, 08 00 10 00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPveGameSceneMainAi")]
    public class S2CPveGameSceneMainAi : global::ProtoBuf.IExtensible
    {
        public S2CPveGameSceneMainAi() {}

        private int _main_ai;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"main_ai", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int main_ai
        {
            get { return _main_ai; }
            set { _main_ai = value; }
        }

        private int _curr_order;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"curr_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curr_order
        {
            get { return _curr_order; }
            set { _curr_order = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds a single required scene_order. An instance with scene_order 0 still serializes to two
    /// bytes, 08 00, so its body is never empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPveGameSceneOrderStart")]
    public class S2CPveGameSceneOrderStart : global::ProtoBuf.IExtensible
    {
        public S2CPveGameSceneOrderStart() {}

        private int _scene_order;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"scene_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scene_order
        {
            get { return _scene_order; }
            set { _scene_order = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPvePlayerDead")]
    public class S2CPvePlayerDead : global::ProtoBuf.IExtensible
    {
        public S2CPvePlayerDead() {}

        /// <summary>
        /// role_id is a long written as a TwosComplement varint. For example, 300 encodes as AC 02
        /// after key 0x08. A negative id takes ten bytes, the same as a negative int.
        /// </summary>
        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        /// <summary>
        /// dead_type is required, so the receiver always gets a value, including 0 as 10 00.
        /// </summary>
        private int _dead_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dead_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dead_type
        {
            get { return _dead_type; }
            set { _dead_type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds only a repeated PBAward list at field 1. With no awards it serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CWorldWarPviEnd")]
    public class S2CWorldWarPviEnd : global::ProtoBuf.IExtensible
    {
        public S2CWorldWarPviEnd() {}

        private readonly global::System.Collections.Generic.List<PBAward> _awards = new global::System.Collections.Generic.List<PBAward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAward> awards
        {
            get { return _awards; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds three required scalars and an optional S2CRoomPlayers. An absent players field reads
    /// as null. A players object with an empty list is still written as key 0x22 and length 00, and
    /// reads back as a non-null instance with no entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WORLDS2CEnterPvpRoom")]
    public class WORLDS2CEnterPvpRoom : global::ProtoBuf.IExtensible
    {
        public WORLDS2CEnterPvpRoom() {}

        private int _roomType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roomType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roomType
        {
            get { return _roomType; }
            set { _roomType = value; }
        }

        private int _scene;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"scene", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scene
        {
            get { return _scene; }
            set { _scene = value; }
        }

        /// <summary>
        /// isUnionFight is a required bool, so false is still written as 18 00.
        /// </summary>
        private bool _isUnionFight;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isUnionFight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isUnionFight
        {
            get { return _isUnionFight; }
            set { _isUnionFight = value; }
        }

        private S2CRoomPlayers _players = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CRoomPlayers players
        {
            get { return _players; }
            set { _players = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds five required ints with keys 0x08 through 0x28. When all five are zero the body is ten
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CConsumeStep")]
    public class WorldS2CConsumeStep : global::ProtoBuf.IExtensible
    {
        public WorldS2CConsumeStep() {}

        private int _step;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int step
        {
            get { return _step; }
            set { _step = value; }
        }

        /// <summary>
        /// rankidx, hastime and lastRankPoint are stored exactly as read, with no range checks.
        /// Negative values arrive as ten-byte varints.
        /// </summary>
        private int _rankidx;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rankidx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankidx
        {
            get { return _rankidx; }
            set { _rankidx = value; }
        }

        private int _hastime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hastime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hastime
        {
            get { return _hastime; }
            set { _hastime = value; }
        }

        private int _status;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        private int _lastRankPoint;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"lastRankPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastRankPoint
        {
            get { return _lastRankPoint; }
            set { _lastRankPoint = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no members. Any fields present on the wire are kept only in the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CFightResult")]
    public class WorldS2CFightResult : global::ProtoBuf.IExtensible
    {
        public WorldS2CFightResult() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// countdown and the two win counts are required. left and right are independent optional
    /// PlayerAttr values, and either can be null after a read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CRankingReady")]
    public class WorldS2CRankingReady : global::ProtoBuf.IExtensible
    {
        public WorldS2CRankingReady() {}

        private int _countdown;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"countdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int countdown
        {
            get { return _countdown; }
            set { _countdown = value; }
        }

        /// <summary>
        /// A non-null left is written under key 0x12 and a non-null right under key 0x1A, each with
        /// its own length prefix.
        /// </summary>
        private PlayerAttr _left = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerAttr left
        {
            get { return _left; }
            set { _left = value; }
        }

        private PlayerAttr _right = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"right", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerAttr right
        {
            get { return _right; }
            set { _right = value; }
        }

        /// <summary>
        /// Example: left_win_num 2 and right_win_num 1 encode as 20 02 28 01.
        /// </summary>
        private int _left_win_num;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_win_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_win_num
        {
            get { return _left_win_num; }
            set { _left_win_num = value; }
        }

        private int _right_win_num;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"right_win_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int right_win_num
        {
            get { return _right_win_num; }
            set { _right_win_num = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds two optional WorldS2CConsumeRank messages and three required ints. ranklistHead and
    /// ranklistEnd are separate objects, each null when absent, and nothing here ties them to
    /// myidx.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CConsumeRank")]
    public class S2CConsumeRank : global::ProtoBuf.IExtensible
    {
        public S2CConsumeRank() {}

        /// <summary>
        /// Under protobuf rules, if the same nested-message field number arrives twice, the second
        /// copy is merged into the first rather than replacing it. For the scalar fields, the last
        /// value wins.
        /// </summary>
        private WorldS2CConsumeRank _ranklistHead = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ranklistHead", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public WorldS2CConsumeRank ranklistHead
        {
            get { return _ranklistHead; }
            set { _ranklistHead = value; }
        }

        private WorldS2CConsumeRank _ranklistEnd = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ranklistEnd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public WorldS2CConsumeRank ranklistEnd
        {
            get { return _ranklistEnd; }
            set { _ranklistEnd = value; }
        }

        private int _mypoint;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mypoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mypoint
        {
            get { return _mypoint; }
            set { _mypoint = value; }
        }

        private int _myidx;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"myidx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int myidx
        {
            get { return _myidx; }
            set { _myidx = value; }
        }

        /// <summary>
        /// status is required, so it is present after every read even when its value is 0.
        /// </summary>
        private int _status;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// floor and ceil are two required ints that this class stores as sent without comparing them.
    /// The awards for the entry follow as repeated field 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWorldRankAward")]
    public class PBWorldRankAward : global::ProtoBuf.IExtensible
    {
        public PBWorldRankAward() {}

        private int _floor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int floor
        {
            get { return _floor; }
            set { _floor = value; }
        }

        private int _ceil;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ceil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ceil
        {
            get { return _ceil; }
            set { _ceil = value; }
        }

        /// <summary>
        /// Each PBAward is written as a field-3 entry with key 0x1A. An entry with no awards
        /// carries only floor and ceil.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBAward> _awards = new global::System.Collections.Generic.List<PBAward>();
        [global::ProtoBuf.ProtoMember(3, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAward> awards
        {
            get { return _awards; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no members. Each element in PBWorldRankAwardConf.pointparam still occupies two
    /// bytes, key 0x3A and length 00, plus any extension data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWorldRankPointParam")]
    public class PBWorldRankPointParam : global::ProtoBuf.IExtensible
    {
        public PBWorldRankPointParam() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds three optional strings and four repeated lists. step1award, step2award and step3award
    /// share an element type but are separate fields 4, 5 and 6, so entries never move between them
    /// on read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWorldRankAwardConf")]
    public class PBWorldRankAwardConf : global::ProtoBuf.IExtensible
    {
        public PBWorldRankAwardConf() {}

        /// <summary>
        /// The strings are written as length-prefixed UTF-8 only when they differ from their
        /// DefaultValue. Each initializer must match its attribute so that an omitted string reads
        /// back unchanged.
        /// </summary>
        private string _info = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }

        private string _key1 = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string key1
        {
            get { return _key1; }
            set { _key1 = value; }
        }

        private string _key2 = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"key2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string key2
        {
            get { return _key2; }
            set { _key2 = value; }
        }

        /// <summary>
        /// Example: two entries in step1award and none in the other two lists produce two field-4
        /// entries, each with key 0x22, and nothing for fields 5 and 6.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBWorldRankAward> _step1award = new global::System.Collections.Generic.List<PBWorldRankAward>();
        [global::ProtoBuf.ProtoMember(4, Name=@"step1award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBWorldRankAward> step1award
        {
            get { return _step1award; }
        }

        private readonly global::System.Collections.Generic.List<PBWorldRankAward> _step2award = new global::System.Collections.Generic.List<PBWorldRankAward>();
        [global::ProtoBuf.ProtoMember(5, Name=@"step2award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBWorldRankAward> step2award
        {
            get { return _step2award; }
        }

        private readonly global::System.Collections.Generic.List<PBWorldRankAward> _step3award = new global::System.Collections.Generic.List<PBWorldRankAward>();
        [global::ProtoBuf.ProtoMember(6, Name=@"step3award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBWorldRankAward> step3award
        {
            get { return _step3award; }
        }

        /// <summary>
        /// pointparam entries carry no declared data, so the number of entries is the only
        /// information held in this list apart from extension data.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBWorldRankPointParam> _pointparam = new global::System.Collections.Generic.List<PBWorldRankPointParam>();
        [global::ProtoBuf.ProtoMember(7, Name=@"pointparam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBWorldRankPointParam> pointparam
        {
            get { return _pointparam; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// status and diamond are varint ints, while ratio is a float in FixedSize form, written as key
    /// 0x15 plus four bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPointAwardStatus")]
    public class S2CPointAwardStatus : global::ProtoBuf.IExtensible
    {
        public S2CPointAwardStatus() {}

        private int _status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// ratio is a 32-bit float with about seven significant decimal digits, so a value such as
        /// 0.1 arrives as the nearest float rather than exactly 0.1.
        /// </summary>
        private float _ratio;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ratio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float ratio
        {
            get { return _ratio; }
            set { _ratio = value; }
        }

        private int _diamond;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds required step and amt. Example: step 2 and amt 150 encode as 08 02 10 96 01, five
    /// bytes, because 150 needs a two-byte varint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPointAwardResult")]
    public class S2CPointAwardResult : global::ProtoBuf.IExtensible
    {
        public S2CPointAwardResult() {}

        private int _step;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int step
        {
            get { return _step; }
            set { _step = value; }
        }

        private int _amt;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"amt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int amt
        {
            get { return _amt; }
            set { _amt = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
