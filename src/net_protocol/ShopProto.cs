/*
 * Declares protobuf-net message contracts under roulette, slot machine, TL card and shop names;
 * each class maps its properties to fixed field tags that must match the peer's schema. Container
 * messages nest smaller ones: S2CRouletteShow carries S2CRoulette entries, S2CRouletteLevels
 * carries S2CRouletteLevelAwards, S2CSlotAwardList carries S2CSlotAward, S2CTLCardList and
 * S2CTLAwardList carry their entries, and S2CSlotMachinePrice carries PBSlotMachinePrice. Integer
 * fields are varint-encoded, required fields are written even at zero or false, and optional
 * strings and messages are skipped when they equal their declared default. Every class stores
 * fields it does not declare in a lazily created extension object, so relaying a message keeps
 * data this side does not model.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// One entry of S2CRouletteShow.itemList, with three required ints at tags 1 to 3 and two
    /// optional strings at tags 4 and 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRoulette")]
    public class S2CRoulette : global::ProtoBuf.IExtensible
    {
        public S2CRoulette() {}

        private int _pos;
        /// <summary>
        /// TwosComplement writes a plain varint, so a pos from 0 to 127 costs one byte after its
        /// key, while any negative value costs ten because it is sign-extended to 64 bits.
        /// IsRequired makes the field appear even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private int _type;
        /// <summary>
        /// Tag numbers, not property names, identify fields on the wire. Renaming this property is
        /// harmless, but changing 2 breaks compatibility with peers that still use 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _itemId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// The field initialiser matches the DefaultValue attribute. When tag 4 is absent, the
        /// property keeps that initial value rather than becoming null, and protobuf-net leaves the
        /// field off the wire when the value equals the default.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// This string has the same default handling as name but sits at tag 5, so each string
        /// keeps its own tag and the two never overwrite each other on read.
        /// </summary>
        private string _des = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"des", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string des
        {
            get { return _des; }
            set { _des = value; }
        }

        /// <summary>
        /// Holds any fields read from the wire whose tags match no ProtoMember here.
        /// Extensible.GetExtensionObject creates it only when createIfMissing is true, so a message
        /// without such fields never allocates one.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The field is passed by ref so the helper can store a newly created extension back
            // into this instance, and later calls then reuse it.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Roulette snapshot with five required ints at tags 1 to 5, followed by a repeated S2CRoulette
    /// list at tag 6.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRouletteShow")]
    public class S2CRouletteShow : global::ProtoBuf.IExtensible
    {
        public S2CRouletteShow() {}

        private int _pos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// On the wire this field's key is the single byte 16, computed as tag 2 shifted left by 3
        /// with wire type 0. A freeTime of 300 then adds two varint bytes, for three bytes in
        /// total.
        /// </summary>
        private int _freeTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"freeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int freeTime
        {
            get { return _freeTime; }
            set { _freeTime = value; }
        }

        private int _cost;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        /// <summary>
        /// Required, like the other four ints here, so a default-constructed instance still sends 0
        /// for each of them.
        /// </summary>
        private int _maxPayTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"maxPayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxPayTime
        {
            get { return _maxPayTime; }
            set { _maxPayTime = value; }
        }

        private int _score;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// Each S2CRoulette is written as its own length-prefixed submessage under key byte 50,
        /// computed as tag 6 shifted left by 3 with wire type 2. Because the list reference is
        /// read-only, deserialising into a reused instance appends to it rather than replacing it,
        /// so clear it first.
        /// </summary>
        private readonly global::System.Collections.Generic.List<S2CRoulette> _itemList = new global::System.Collections.Generic.List<S2CRoulette>();
        [global::ProtoBuf.ProtoMember(6, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CRoulette> itemList
        {
            get { return _itemList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Purchase result with three required ints, followed by a repeated PBAward list at tag 4 that
    /// reads back empty when no awards arrive.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRouletteBuy")]
    public class S2CRouletteBuy : global::ProtoBuf.IExtensible
    {
        public S2CRouletteBuy() {}

        private int _posStart;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"posStart", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int posStart
        {
            get { return _posStart; }
            set { _posStart = value; }
        }

        /// <summary>
        /// posStart and posEnd are independent required ints. Nothing in this contract ties one to
        /// the other or limits their range, so any checks belong to the code that reads them.
        /// </summary>
        private int _posEnd;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"posEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int posEnd
        {
            get { return _posEnd; }
            set { _posEnd = value; }
        }

        /// <summary>
        /// Sent even when 0, because it is required. The receiver cannot tell an explicit 0 from an
        /// unset value.
        /// </summary>
        private int _direct;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"direct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int direct
        {
            get { return _direct; }
            set { _direct = value; }
        }

        /// <summary>
        /// Serialised after the three ints because of its higher tag. protobuf-net reads fields in
        /// any order, though, so tag order does not constrain a peer's writer.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBAward> _awardList = new global::System.Collections.Generic.List<PBAward>();
        [global::ProtoBuf.ProtoMember(4, Name=@"awardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAward> awardList
        {
            get { return _awardList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A single repeated PBAward field at tag 1. A message with no awards encodes to zero bytes and
    /// decodes to an empty list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRouletteawardLog")]
    public class S2CRouletteawardLog : global::ProtoBuf.IExtensible
    {
        public S2CRouletteawardLog() {}

        /// <summary>
        /// The list is created once per instance and never reassigned. Callers fill it with Add
        /// rather than setting the property, which has no setter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBAward> _award = new global::System.Collections.Generic.List<PBAward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAward> award
        {
            get { return _award; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Per-level entry nested inside S2CRouletteLevels.awards, pairing a required level and status
    /// with its own PBAward list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRouletteLevelAwards")]
    public class S2CRouletteLevelAwards : global::ProtoBuf.IExtensible
    {
        public S2CRouletteLevelAwards() {}

        /// <summary>
        /// level and status are always written, so each nested entry carries at least two keys and
        /// two varint values, four bytes when both are below 128.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// This awards list belongs to one level entry. Awards for different levels stay separate
        /// because each entry is its own length-prefixed submessage.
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
    /// Wraps a repeated S2CRouletteLevelAwards list at tag 1, one submessage per level entry.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRouletteLevels")]
    public class S2CRouletteLevels : global::ProtoBuf.IExtensible
    {
        public S2CRouletteLevels() {}

        /// <summary>
        /// Entries keep the order in which they appear on the wire, and duplicate levels are kept
        /// as separate entries rather than merged.
        /// </summary>
        private readonly global::System.Collections.Generic.List<S2CRouletteLevelAwards> _awards = new global::System.Collections.Generic.List<S2CRouletteLevelAwards>();
        [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CRouletteLevelAwards> awards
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
    /// The only class here with a C2S prefix. It carries a single required op_code that is written
    /// even when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2SSlotMachineNew")]
    public class C2SSlotMachineNew : global::ProtoBuf.IExtensible
    {
        public C2SSlotMachineNew() {}

        /// <summary>
        /// A negative op_code would take ten bytes under TwosComplement. Values from 0 to 127 make
        /// the whole message two bytes: key byte 8 plus one value byte.
        /// </summary>
        private int _op_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"op_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int op_code
        {
            get { return _op_code; }
            set { _op_code = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two required ints, slot at tag 1 and op at tag 2. A default-constructed instance sends both
    /// as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSlotMachineNewOper")]
    public class S2CSlotMachineNewOper : global::ProtoBuf.IExtensible
    {
        public S2CSlotMachineNewOper() {}

        private int _slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        private int _op;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Three required fields, with a long value between two ints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSlotMachineNewAward")]
    public class S2CSlotMachineNewAward : global::ProtoBuf.IExtensible
    {
        public S2CSlotMachineNewAward() {}

        private int _awardType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardType
        {
            get { return _awardType; }
            set { _awardType = value; }
        }

        /// <summary>
        /// awardValue is a long, so amounts beyond the int range are kept. It is still
        /// varint-encoded, so for example 300 takes two bytes.
        /// </summary>
        private long _awardValue;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"awardValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long awardValue
        {
            get { return _awardValue; }
            set { _awardValue = value; }
        }

        /// <summary>
        /// addCount is an int at tag 3. Mixing int and long tags is allowed because protobuf-net
        /// reads each tag into its declared property type.
        /// </summary>
        private int _addCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"addCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addCount
        {
            get { return _addCount; }
            set { _addCount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A repeated int list at tag 1 plus an optional PBAward at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSlotMachineStart")]
    public class S2CSlotMachineStart : global::ProtoBuf.IExtensible
    {
        public S2CSlotMachineStart() {}

        /// <summary>
        /// IsPacked is not set, so each element is written with its own key. Three results with
        /// values below 128 take six bytes: a key byte 8 and one value byte for each.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _slot_result = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"slot_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> slot_result
        {
            get { return _slot_result; }
        }

        /// <summary>
        /// An unset award is omitted from the wire and reads back as null, not as an empty PBAward,
        /// so readers must check for null.
        /// </summary>
        private PBAward _award = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBAward award
        {
            get { return _award; }
            set { _award = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two required int amounts at tags 1 and 2, both sent even when zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSlotMachineBatchCost")]
    public class S2CSlotMachineBatchCost : global::ProtoBuf.IExtensible
    {
        public S2CSlotMachineBatchCost() {}

        private int _blue_diamond;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"blue_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int blue_diamond
        {
            get { return _blue_diamond; }
            set { _blue_diamond = value; }
        }

        private int _red_diamond;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"red_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int red_diamond
        {
            get { return _red_diamond; }
            set { _red_diamond = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Type and value pair used both as S2CSlotMachinePrice.start_price and as each entry of its
    /// price_list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSlotMachinePrice")]
    public class PBSlotMachinePrice : global::ProtoBuf.IExtensible
    {
        public PBSlotMachinePrice() {}

        /// <summary>
        /// Both fields are required ints, so every nested price carries four bytes at minimum when
        /// both values are below 128.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _value;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSlotMachinePrice")]
    public class S2CSlotMachinePrice : global::ProtoBuf.IExtensible
    {
        public S2CSlotMachinePrice() {}

        /// <summary>
        /// Optional nested message where null means not sent, so check for null before reading
        /// start_price.type.
        /// </summary>
        private PBSlotMachinePrice _start_price = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_price", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBSlotMachinePrice start_price
        {
            get { return _start_price; }
            set { _start_price = value; }
        }

        /// <summary>
        /// Repeated entries at tag 2, independent of start_price at tag 1. The list may be empty
        /// while start_price is set, or the other way round.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBSlotMachinePrice> _price_list = new global::System.Collections.Generic.List<PBSlotMachinePrice>();
        [global::ProtoBuf.ProtoMember(2, Name=@"price_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBSlotMachinePrice> price_list
        {
            get { return _price_list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// An int type paired with a 64-bit amount. The first two tags have the same types as
    /// S2CSlotMachineNewAward, but it is a separate contract with different property names.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSlotAward")]
    public class S2CSlotAward : global::ProtoBuf.IExtensible
    {
        public S2CSlotAward() {}

        private int _awardType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardType
        {
            get { return _awardType; }
            set { _awardType = value; }
        }

        /// <summary>
        /// A long field, so amounts above 2147483647 are kept. One billion, for example, encodes in
        /// five varint bytes.
        /// </summary>
        private long _award;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long award
        {
            get { return _award; }
            set { _award = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Repeated S2CSlotAward entries at tag 1, read back as an empty list rather than null when
    /// none arrive.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSlotAwardList")]
    public class S2CSlotAwardList : global::ProtoBuf.IExtensible
    {
        public S2CSlotAwardList() {}

        private readonly global::System.Collections.Generic.List<S2CSlotAward> _awards = new global::System.Collections.Generic.List<S2CSlotAward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CSlotAward> awards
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
    /// Two required numbers followed by a required bool.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSlotSingleOper")]
    public class S2CSlotSingleOper : global::ProtoBuf.IExtensible
    {
        public S2CSlotSingleOper() {}

        private int _awardType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardType
        {
            get { return _awardType; }
            set { _awardType = value; }
        }

        private long _awardCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"awardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long awardCount
        {
            get { return _awardCount; }
            set { _awardCount = value; }
        }

        /// <summary>
        /// The bool is encoded as varint 0 or 1. Because it is required, it is written even when
        /// false, so the message always holds all three fields.
        /// </summary>
        private bool _isContinue;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isContinue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isContinue
        {
            get { return _isContinue; }
            set { _isContinue = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One card entry of S2CTLCardList.cards, with three required ints and two required bools at
    /// tags 1 to 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CTLCard")]
    public class S2CTLCard : global::ProtoBuf.IExtensible
    {
        public S2CTLCard() {}

        private int _group;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }

        private int _itemId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private int _count;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// bopen and isavailable are separate flags at tags 4 and 5. This contract does not link
        /// them, so all four combinations can be sent.
        /// </summary>
        private bool _bopen;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bopen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bopen
        {
            get { return _bopen; }
            set { _bopen = value; }
        }

        private bool _isavailable;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isavailable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isavailable
        {
            get { return _isavailable; }
            set { _isavailable = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A card list at tag 1 followed by four required ints at tags 2 to 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CTLCardList")]
    public class S2CTLCardList : global::ProtoBuf.IExtensible
    {
        public S2CTLCardList() {}

        /// <summary>
        /// The list and the ints are independent fields, so the list may be empty while the ints
        /// are still written.
        /// </summary>
        private readonly global::System.Collections.Generic.List<S2CTLCard> _cards = new global::System.Collections.Generic.List<S2CTLCard>();
        [global::ProtoBuf.ProtoMember(1, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CTLCard> cards
        {
            get { return _cards; }
        }

        /// <summary>
        /// Each of these required ints is written even when 0, so a reader always receives all four
        /// values.
        /// </summary>
        private int _refreshCost;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"refreshCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refreshCost
        {
            get { return _refreshCost; }
            set { _refreshCost = value; }
        }

        private int _refreshCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"refreshCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refreshCount
        {
            get { return _refreshCount; }
            set { _refreshCount = value; }
        }

        private int _refreshLtd;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"refreshLtd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refreshLtd
        {
            get { return _refreshLtd; }
            set { _refreshLtd = value; }
        }

        private int _singleCardPrice;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"singleCardPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int singleCardPrice
        {
            get { return _singleCardPrice; }
            set { _singleCardPrice = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Award entry of S2CTLAwardList, with a required index, cardGroup and count, plus an optional
    /// PBString at tag 4 that stays null when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CTLAward")]
    public class S2CTLAward : global::ProtoBuf.IExtensible
    {
        public S2CTLAward() {}

        private int _index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private int _cardGroup;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cardGroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cardGroup
        {
            get { return _cardGroup; }
            set { _cardGroup = value; }
        }

        private int _count;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// The reference-typed optional field defaults to null through both its initialiser and
        /// DefaultValue, so omission and null mean the same thing on the wire.
        /// </summary>
        private PBString _award = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBString award
        {
            get { return _award; }
            set { _award = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Repeated S2CTLAward entries at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CTLAwardList")]
    public class S2CTLAwardList : global::ProtoBuf.IExtensible
    {
        public S2CTLAwardList() {}

        /// <summary>
        /// The entry order on the wire is kept in the list, and index values are stored as received
        /// without any ordering imposed here.
        /// </summary>
        private readonly global::System.Collections.Generic.List<S2CTLAward> _awards = new global::System.Collections.Generic.List<S2CTLAward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CTLAward> awards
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
    /// No declared members, so every field read from the wire lands in the extension object, and a
    /// new instance serialises to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CAwardshopAward")]
    public class S2CAwardshopAward : global::ProtoBuf.IExtensible
    {
        public S2CAwardshopAward() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Also memberless, so any data it carries passes through the extension object alone.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CAwardshopShow")]
    public class S2CAwardshopShow : global::ProtoBuf.IExtensible
    {
        public S2CAwardshopShow() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Memberless like S2CAwardshopShow, differing only in its contract name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2COffshopShow")]
    public class S2COffshopShow : global::ProtoBuf.IExtensible
    {
        public S2COffshopShow() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
