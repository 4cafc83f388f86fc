/*
 * Defines protobuf-net message contracts for network messages: single-value wrappers for a string,
 * bytes, integers of several widths, a bool and a float, a three-float vector, and a large
 * battle-attribute record. Serialization and parsing are done by the protobuf-net runtime, which
 * reads the ProtoContract and ProtoMember attributes; the classes themselves hold no logic beyond
 * field storage. Only the field numbers and data formats decide the binary layout, so renaming a
 * property is harmless on the wire, but renumbering a field or changing its DataFormat breaks
 * compatibility with peers built from the old contract. Each class keeps an extension object so
 * fields it does not know can survive a parse and re-serialize round trip.
 */
using System.Collections.Generic;
using ProtoBuf;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace net_protocol
{
    /// <summary>
    /// The Name given to ProtoContract is used for schema and type-model naming only; the encoded
    /// bytes carry field numbers, never type or member names.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBString")]
    public class PBString : global::ProtoBuf.IExtensible
    {
        private string _str_value;
        /// <summary>
        /// Marked required, so the field is written even when its value equals the default; on the
        /// wire it is tag 1, a length prefix, then the UTF-8 bytes of the string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"str_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string str_value
        {
            get { return _str_value; }
            set { _str_value = value; }
        }
        /// <summary>
        /// Holds fields read from the stream whose numbers this contract does not declare, so they
        /// can be written back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls; the library helper creates
        /// the backing store through the ref field only when createIfMissing is true, so messages
        /// with no unknown fields never allocate one.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBBytes")]
    public class PBBytes : global::ProtoBuf.IExtensible
    {
        private byte[] _byte_value;
        /// <summary>
        /// Length-delimited: tag, byte count as a varint, then the raw bytes, so a 3-byte array
        /// costs 1 + 1 + 3 = 5 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"byte_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] byte_value
        {
            get { return _byte_value; }
            set { _byte_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBInt")]
    public class PBInt : global::ProtoBuf.IExtensible
    {
        private int _int_value;
        /// <summary>
        /// TwosComplement means a plain varint, not zigzag: 300 encodes as two bytes, but any
        /// negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"int_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int int_value
        {
            get { return _int_value; }
            set { _int_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBBool")]
    public class PBBool : global::ProtoBuf.IExtensible
    {
        private bool _bool_value;
        /// <summary>
        /// Sent as a one-byte varint holding 0 or 1 after the one-byte tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bool_value
        {
            get { return _bool_value; }
            set { _bool_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBUInt")]
    public class PBUInt : global::ProtoBuf.IExtensible
    {
        private uint _uint_value;
        /// <summary>
        /// Unsigned varint; values below 128 take one byte, and the maximum 4294967295 takes five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"uint_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint uint_value
        {
            get { return _uint_value; }
            set { _uint_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBLong")]
    public class PBLong : global::ProtoBuf.IExtensible
    {
        private long _long_value;
        /// <summary>
        /// Same varint rule as PBInt: small non-negative values are short, every negative value
        /// costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"long_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long long_value
        {
            get { return _long_value; }
            set { _long_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBFloat")]
    public class PBFloat : global::ProtoBuf.IExtensible
    {
        private float _float_value;
        /// <summary>
        /// FixedSize for a float is wire type 5, always four bytes in IEEE little-endian order
        /// regardless of the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"float_value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float float_value
        {
            get { return _float_value; }
            set { _float_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBULong")]
    public class PBULong : global::ProtoBuf.IExtensible
    {
        private ulong _ulong_value;
        /// <summary>
        /// Varint of up to ten bytes; values at or above 2^63 need all ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ulong_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong ulong_value
        {
            get { return _ulong_value; }
            set { _ulong_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Differs from PBUInt only in encoding: the value is always four bytes, which is smaller than
    /// a varint once it reaches 2^28, where a varint needs five.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBFixed32")]
    public class PBFixed32 : global::ProtoBuf.IExtensible
    {
        private uint _int_value;
        /// <summary>
        /// The property is named int_value but is unsigned; a peer reading this field must treat it
        /// as fixed32, not as a signed varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"int_value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint int_value
        {
            get { return _int_value; }
            set { _int_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBFixed64")]
    public class PBFixed64 : global::ProtoBuf.IExtensible
    {
        private ulong _long_value;
        /// <summary>
        /// Always eight bytes on the wire; a varint would be shorter for values below 2^56 and
        /// longer for values at or above 2^63.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"long_value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong long_value
        {
            get { return _long_value; }
            set { _long_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Each component is a required fixed 32-bit float with a one-byte tag, so an encoded vector is
    /// always 3 × (1 + 4) = 15 bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBVector3")]
    public class PBVector3 : global::ProtoBuf.IExtensible
    {
        private float _x;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }
        private float _y;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }
        private float _z;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float z
        {
            get { return _z; }
            set { _z = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Fields 1 to 16 are required 64-bit varints, always written; fields 17 and above are
    /// optional, so a zero value is simply left out and a reader sees zero when the field is
    /// absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerBattleAttr")]
    public class PlayerBattleAttr : global::ProtoBuf.IExtensible
    {
        private long _life;
        /// <summary>
        /// Required means this field is emitted even when it is zero, so every message carries at
        /// least the sixteen core stats.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long life
        {
            get { return _life; }
            set { _life = value; }
        }
        private long _strength;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long strength
        {
            get { return _strength; }
            set { _strength = value; }
        }
        private long _intelligence;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"intelligence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long intelligence
        {
            get { return _intelligence; }
            set { _intelligence = value; }
        }
        private long _stunt;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"stunt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long stunt
        {
            get { return _stunt; }
            set { _stunt = value; }
        }
        private long _physics_attack;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"physics_attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long physics_attack
        {
            get { return _physics_attack; }
            set { _physics_attack = value; }
        }
        private long _physics_defence;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"physics_defence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long physics_defence
        {
            get { return _physics_defence; }
            set { _physics_defence = value; }
        }
        private long _magic_attack;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"magic_attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long magic_attack
        {
            get { return _magic_attack; }
            set { _magic_attack = value; }
        }
        private long _magic_defence;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"magic_defence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long magic_defence
        {
            get { return _magic_defence; }
            set { _magic_defence = value; }
        }
        private long _stunt_attack;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"stunt_attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long stunt_attack
        {
            get { return _stunt_attack; }
            set { _stunt_attack = value; }
        }
        private long _stunt_defence;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"stunt_defence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long stunt_defence
        {
            get { return _stunt_defence; }
            set { _stunt_defence = value; }
        }
        private long _hit;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hit
        {
            get { return _hit; }
            set { _hit = value; }
        }
        private long _duck;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"duck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long duck
        {
            get { return _duck; }
            set { _duck = value; }
        }
        private long _crit;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long crit
        {
            get { return _crit; }
            set { _crit = value; }
        }
        private long _tenacity;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"tenacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long tenacity
        {
            get { return _tenacity; }
            set { _tenacity = value; }
        }
        private long _brokenarmour;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"brokenarmour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long brokenarmour
        {
            get { return _brokenarmour; }
            set { _brokenarmour = value; }
        }
        private long _ward;
        /// <summary>
        /// Field numbers from 16 upward need a two-byte tag, since the tag is (field &lt;&lt; 3) |
        /// wire type and 16 &lt;&lt; 3 = 128 no longer fits in one varint byte; fields 1 to 15 use
        /// one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"ward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long ward
        {
            get { return _ward; }
            set { _ward = value; }
        }
        private int _level;
        /// <summary>
        /// DefaultValue(0) tells protobuf-net to skip writing the field when it is 0; this only
        /// round-trips correctly because the C# field also starts at 0, so the two must stay equal
        /// if either is changed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Readonly with a getter only: protobuf-net adds parsed items to this existing list rather
        /// than replacing it, so parsing into an object that already has entries appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<net_protocol.PBGemResonance> _gem_resonance = new global::System.Collections.Generic.List<net_protocol.PBGemResonance>();
        /// <summary>
        /// Repeated field without packing: each element is written as its own field-18 entry
        /// holding a length-delimited submessage, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, Name = @"gem_resonance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<net_protocol.PBGemResonance> gem_resonance
        {
            get { return _gem_resonance; }
        }

        private float _decDamagePer;
        /// <summary>
        /// Optional fixed 32-bit float; left out of the output when exactly 0.0, otherwise written
        /// as five bytes including the tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"decDamagePer", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float decDamagePer
        {
            get { return _decDamagePer; }
            set { _decDamagePer = value; }
        }
        private float _incDamagePer;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"incDamagePer", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float incDamagePer
        {
            get { return _incDamagePer; }
            set { _incDamagePer = value; }
        }
        private int _fire;
        /// <summary>
        /// Fields 21 to 36 form four groups of four ints in the same order (base value, then _dam,
        /// _def, _eff), all optional and skipped when zero; a new group would continue from field
        /// 37.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"fire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fire
        {
            get { return _fire; }
            set { _fire = value; }
        }
        private int _fire_dam;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"fire_dam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fire_dam
        {
            get { return _fire_dam; }
            set { _fire_dam = value; }
        }
        private int _fire_def;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"fire_def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fire_def
        {
            get { return _fire_def; }
            set { _fire_def = value; }
        }
        private int _fire_eff;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"fire_eff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fire_eff
        {
            get { return _fire_eff; }
            set { _fire_eff = value; }
        }
        private int _ice;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"ice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ice
        {
            get { return _ice; }
            set { _ice = value; }
        }
        private int _ice_dam;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"ice_dam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ice_dam
        {
            get { return _ice_dam; }
            set { _ice_dam = value; }
        }
        private int _ice_def;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"ice_def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ice_def
        {
            get { return _ice_def; }
            set { _ice_def = value; }
        }
        private int _ice_eff;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"ice_eff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ice_eff
        {
            get { return _ice_eff; }
            set { _ice_eff = value; }
        }
        private int _dark;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"dark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dark
        {
            get { return _dark; }
            set { _dark = value; }
        }
        private int _dark_dam;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"dark_dam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dark_dam
        {
            get { return _dark_dam; }
            set { _dark_dam = value; }
        }
        private int _dark_def;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"dark_def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dark_def
        {
            get { return _dark_def; }
            set { _dark_def = value; }
        }
        private int _dark_eff;
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"dark_eff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dark_eff
        {
            get { return _dark_eff; }
            set { _dark_eff = value; }
        }
        private int _elec;
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"elec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int elec
        {
            get { return _elec; }
            set { _elec = value; }
        }
        private int _elec_dam;
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = @"elec_dam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int elec_dam
        {
            get { return _elec_dam; }
            set { _elec_dam = value; }
        }
        private int _elec_def;
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = @"elec_def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int elec_def
        {
            get { return _elec_def; }
            set { _elec_def = value; }
        }
        private int _elec_eff;
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = @"elec_eff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int elec_eff
        {
            get { return _elec_eff; }
            set { _elec_eff = value; }
        }
        /// <summary>
        /// Same unknown-field store as in the wrapper classes, so fields added by a newer peer
        /// above 36 are kept and written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
