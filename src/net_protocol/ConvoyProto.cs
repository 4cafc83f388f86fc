/*
 * Protobuf-net message contracts for convoy data, carrying values and no logic. Protobuf-net reads
 * the ProtoContract and ProtoMember attributes to map each property to a numeric tag, and only
 * those tags go on the wire. PBConvoyPlayer travels inside S2CConvoyPlayers, both as a single
 * field and as list elements. PBConvoyLog travels only as list elements of S2CConvoyLog.
 * S2CConvoyWrestEnd reuses PBAward from DailyProto.cs. Every class keeps an extension slot, so
 * fields with tags it does not know are carried through a read and write instead of being dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// Flat player record: one long, one optional string and six required ints. It is sent either
    /// as S2CConvoyPlayers.player or as one element of S2CConvoyPlayers.convoy_players.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConvoyPlayer")]
    public class PBConvoyPlayer : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Protobuf-net builds an instance through this parameterless constructor and then fills in
        /// its fields. If a constructor with arguments were added, this one would have to stay for
        /// reads to keep working.
        /// </summary>
        public PBConvoyPlayer() {}

        private long _role_id;
        /// <summary>
        /// TwosComplement is the plain protobuf varint. Small positive ids take few bytes, and any
        /// negative value is sign-extended to ten bytes. IsRequired = true makes protobuf-net write
        /// the field even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        /// <summary>
        /// The field starts as "" so that a message without tag 2 leaves role_name empty rather
        /// than null.
        /// </summary>
        private string _role_name = "";
        /// <summary>
        /// Because DefaultValue("") is set, an empty name is not written at all. On the receiving
        /// side, an empty name and a missing one cannot be told apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }

        private int _role_level;
        /// <summary>
        /// Tags 3 to 8 are all required ints, so each costs at least two bytes even when zero: one
        /// tag byte (every tag up to 15 fits in one) and one value byte. The tag number, not the
        /// name, is what the wire identifies, so renumbering breaks older readers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"role_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int role_level
        {
            get { return _role_level; }
            set { _role_level = value; }
        }

        private int _convoy_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"convoy_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int convoy_id
        {
            get { return _convoy_id; }
            set { _convoy_id = value; }
        }

        private int _convoy_obj;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"convoy_obj", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int convoy_obj
        {
            get { return _convoy_obj; }
            set { _convoy_obj = value; }
        }

        private int _state;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        private int _left_time;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }

        private int _wrest_count;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"wrest_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wrest_count
        {
            get { return _wrest_count; }
            set { _wrest_count = value; }
        }

        /// <summary>
        /// Holds any fields read from the wire whose tags this class does not declare. It stays
        /// null until protobuf-net or a caller asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. With createIfMissing false it returns whatever is stored, without allocating
        /// a new one.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Combines one optional player record with a list of player records.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CConvoyPlayers")]
    public class S2CConvoyPlayers : global::ProtoBuf.IExtensible
    {
        public S2CConvoyPlayers() {}

        /// <summary>
        /// If this is null, tag 1 is omitted, and a reader that receives no tag 1 sees null.
        /// Readers must therefore null-check player.
        /// </summary>
        private PBConvoyPlayer _player = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBConvoyPlayer player
        {
            get { return _player; }
            set { _player = value; }
        }

        /// <summary>
        /// The list is readonly and has only a getter, so protobuf-net fills it by adding elements.
        /// Deserializing into an instance that already holds entries appends to them. Each element
        /// is written as its own length-delimited record under tag 2, in list order. An empty list
        /// writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBConvoyPlayer> _convoy_players = new global::System.Collections.Generic.List<PBConvoyPlayer>();
        [global::ProtoBuf.ProtoMember(2, Name=@"convoy_players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBConvoyPlayer> convoy_players
        {
            get { return _convoy_players; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Six required ints, all written on every send. Nothing here derives final_money or final_exp
    /// from the other amounts; each is set on its own.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CConvoyDrawAward")]
    public class S2CConvoyDrawAward : global::ProtoBuf.IExtensible
    {
        public S2CConvoyDrawAward() {}

        private int _money;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }

        private int _exp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private int _wrest_money;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wrest_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wrest_money
        {
            get { return _wrest_money; }
            set { _wrest_money = value; }
        }

        private int _wrest_exp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"wrest_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wrest_exp
        {
            get { return _wrest_exp; }
            set { _wrest_exp = value; }
        }

        private int _final_money;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"final_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int final_money
        {
            get { return _final_money; }
            set { _final_money = value; }
        }

        private int _final_exp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"final_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int final_exp
        {
            get { return _final_exp; }
            set { _final_exp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A required convoy_obj paired with an optional PlayerAttr message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CConvoyWrest")]
    public class S2CConvoyWrest : global::ProtoBuf.IExtensible
    {
        public S2CConvoyWrest() {}

        private int _convoy_obj;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"convoy_obj", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int convoy_obj
        {
            get { return _convoy_obj; }
            set { _convoy_obj = value; }
        }

        /// <summary>
        /// Null is omitted from the output and read back as null.
        /// </summary>
        private PlayerAttr _player_attr = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerAttr player_attr
        {
            get { return _player_attr; }
            set { _player_attr = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CConvoyWrestEnd")]
    public class S2CConvoyWrestEnd : global::ProtoBuf.IExtensible
    {
        public S2CConvoyWrestEnd() {}

        /// <summary>
        /// The list is filled by Add during reads. Elements are PBAward from DailyProto.cs, and an
        /// empty list produces no bytes.
        /// </summary>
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
    /// One log entry: a required type and two required amounts, with an optional name between them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConvoyLog")]
    public class PBConvoyLog : global::ProtoBuf.IExtensible
    {
        public PBConvoyLog() {}

        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Works like role_name: empty is not sent, and missing reads back as "".
        /// </summary>
        private string _obj_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"obj_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string obj_name
        {
            get { return _obj_name; }
            set { _obj_name = value; }
        }

        private int _money;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }

        private int _exp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a list of log entries. Their order on the wire, and so after reading, follows the list
    /// order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CConvoyLog")]
    public class S2CConvoyLog : global::ProtoBuf.IExtensible
    {
        public S2CConvoyLog() {}

        /// <summary>
        /// Getter-only list, so reading into a reused instance appends rather than replaces.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBConvoyLog> _log_list = new global::System.Collections.Generic.List<PBConvoyLog>();
        [global::ProtoBuf.ProtoMember(1, Name=@"log_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBConvoyLog> log_list
        {
            get { return _log_list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
