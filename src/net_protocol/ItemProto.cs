/*
 * Declares protobuf-net message contracts for gem, rune, soul, enchant, box, ring and star data,
 * each class pairing private backing fields with attributed properties that the ProtoBuf
 * serializer reads and writes by field number. Scalar fields travel as plain varints, nested
 * messages as length-delimited sub-messages, and repeated fields through getter-only lists that
 * the serializer fills in place. Every class also implements IExtensible with a lazily created
 * extension store, so fields a contract does not declare are kept on read and written back on
 * write. The classes hold no logic and no shared state; instances are plain data, built either by
 * the caller or by the deserializer through the public parameterless constructors.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// The Name in ProtoContract only labels the message in generated schemas. The wire bytes
    /// depend solely on the ProtoMember numbers, so renaming a class or property keeps
    /// compatibility with the other side, while renumbering a member breaks it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGemEmbed")]
    public class S2CGemEmbed : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The deserializer calls this parameterless constructor to create an empty instance, then
        /// assigns each field it reads from the stream, so every property keeps its initializer
        /// value until its field arrives.
        /// </summary>
        public S2CGemEmbed() {}

        /// <summary>
        /// Backing field for wire field 1; it stays 0 on a fresh instance and is overwritten only
        /// when the deserializer reads field 1 or a caller sets it.
        /// </summary>
        private long _equip_item_id;
        /// <summary>
        /// IsRequired = true makes the serializer write this field even when it holds 0, so the
        /// receiver always gets an explicit value. TwosComplement encodes it as a plain varint:
        /// small positive ids take one or two bytes, but any negative long takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equip_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long equip_item_id
        {
            get { return _equip_item_id; }
            set { _equip_item_id = value; }
        }

        private long _gem_id;
        /// <summary>
        /// Field number 2 with varint wire type gives the tag byte (2 &lt;&lt; 3) | 0 = 0x10. A
        /// gem_id of 300 then follows as the two bytes 0xAC 0x02, since 300 splits into the 7-bit
        /// groups 44 and 2, with the continuation bit set on the first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gem_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gem_id
        {
            get { return _gem_id; }
            set { _gem_id = value; }
        }

        private int _gem_slot;
        /// <summary>
        /// The slot is declared int while the item ids are long. A negative int written as
        /// TwosComplement is sign-extended to 64 bits, so it still costs ten bytes on the wire,
        /// just as a negative long does.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gem_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gem_slot
        {
            get { return _gem_slot; }
            set { _gem_slot = value; }
        }

        /// <summary>
        /// This stays null until the extension store is requested with createIfMissing set, as
        /// happens when the deserializer meets a field number this class does not declare. Those
        /// unknown fields are kept here and emitted again when the instance is serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The interface is implemented explicitly, which keeps the method off the class's public
        /// surface. Extensible.GetExtensionObject receives the field by ref, so it can create and
        /// store the buffer on first demand and return null when createIfMissing is false and
        /// nothing has been stored yet.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Names an equipment item and a slot with two required fields and carries no gem id. Here
    /// gem_slot is field 2 rather than field 3 as in S2CGemEmbed, so the two messages do not share
    /// a layout even though their member names overlap.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGemUnload")]
    public class S2CGemUnload : global::ProtoBuf.IExtensible
    {
        public S2CGemUnload() {}

        private long _equip_item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equip_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long equip_item_id
        {
            get { return _equip_item_id; }
            set { _equip_item_id = value; }
        }

        private int _gem_slot;
        /// <summary>
        /// A slot value of 0 is still written, because the field is required, so a receiver can
        /// tell slot 0 apart from an omitted field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gem_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gem_slot
        {
            get { return _gem_slot; }
            set { _gem_slot = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Uses item_id in field 1 where the neighbouring gem messages use equip_item_id. The bytes for
    /// field 1 are the same either way, because member names never reach the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGemMakeSlot")]
    public class S2CGemMakeSlot : global::ProtoBuf.IExtensible
    {
        public S2CGemMakeSlot() {}

        private long _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _gem_slot;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gem_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gem_slot
        {
            get { return _gem_slot; }
            set { _gem_slot = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A nested record of two required ints. Even a default instance serializes to four bytes: tag
    /// 0x08 with value 0x00 for group, then tag 0x10 with value 0x00 for level.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGemResonance")]
    public class PBGemResonance : global::ProtoBuf.IExtensible
    {
        public PBGemResonance() {}

        private int _group;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no fields of its own, so serializing a fresh instance yields an empty payload. Any
    /// fields that do arrive go to the extension store and survive a read-then-write round trip
    /// unchanged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGemResonance")]
    public class S2CGemResonance : global::ProtoBuf.IExtensible
    {
        public S2CGemResonance() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Both ints are required, so a cost of 0 is sent explicitly and never left for the receiver to
    /// infer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGemResonanceCost")]
    public class S2CGemResonanceCost : global::ProtoBuf.IExtensible
    {
        public S2CGemResonanceCost() {}

        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _cost;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs a required item id with an optional nested PBRuneSlot in field 2, which is written as
    /// tag 0x12, a length, then the sub-message bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRuneSlot")]
    public class S2CRuneSlot : global::ProtoBuf.IExtensible
    {
        public S2CRuneSlot() {}

        private long _equip_item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equip_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long equip_item_id
        {
            get { return _equip_item_id; }
            set { _equip_item_id = value; }
        }

        /// <summary>
        /// Optional nested message: with IsRequired = false and DefaultValue(null), a null
        /// reference is simply left out of the output. A message lacking field 2 deserializes with
        /// this property still null, so readers must check it before use.
        /// </summary>
        private PBRuneSlot _rune_slot = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rune_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBRuneSlot rune_slot
        {
            get { return _rune_slot; }
            set { _rune_slot = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The same member name rune_slot is a plain int index here, whereas in S2CRuneSlot it is a
    /// nested message. Field 2 therefore has wire type varint in this message and length-delimited
    /// in that one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRuneUnload")]
    public class S2CRuneUnload : global::ProtoBuf.IExtensible
    {
        public S2CRuneUnload() {}

        private long _equip_item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equip_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long equip_item_id
        {
            get { return _equip_item_id; }
            set { _equip_item_id = value; }
        }

        private int _rune_slot;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rune_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rune_slot
        {
            get { return _rune_slot; }
            set { _rune_slot = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Fields 1 and 3 are required ids, while fields 2 and 4 are optional PBRuneSlot payloads. A
    /// valid message can therefore carry both ids with either payload, both, or neither present.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRuneInherit")]
    public class S2CRuneInherit : global::ProtoBuf.IExtensible
    {
        public S2CRuneInherit() {}

        private long _equip_item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equip_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long equip_item_id
        {
            get { return _equip_item_id; }
            set { _equip_item_id = value; }
        }

        private PBRuneSlot _equip_rune_data = null;
        /// <summary>
        /// Tag 0x12 marks this length-delimited field 2. When the reference is null nothing is
        /// written, and the field that follows starts directly with its own tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip_rune_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBRuneSlot equip_rune_data
        {
            get { return _equip_rune_data; }
            set { _equip_rune_data = value; }
        }

        private long _item_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private PBRuneSlot _rune_data = null;
        /// <summary>
        /// Field 4 is written with tag (4 &lt;&lt; 3) | 2 = 0x22. It is independent of
        /// equip_rune_data, so setting one never affects the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rune_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBRuneSlot rune_data
        {
            get { return _rune_data; }
            set { _rune_data = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds an item id and level together with a repeated list of PBRuneSlot entries, and appears
    /// itself as a list element in S2CRuneResonanceLevel.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRuneResonanceLevel")]
    public class PBRuneResonanceLevel : global::ProtoBuf.IExtensible
    {
        public PBRuneResonanceLevel() {}

        private long _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// The repeated field is backed by a readonly list created up front, so the getter never
        /// returns null and there is no setter: callers add to the list, and the deserializer
        /// appends each element it reads. Deserializing into an instance that already holds
        /// elements adds to them rather than replacing them, and an empty list writes nothing for
        /// field 3.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBRuneSlot> _rune_star = new global::System.Collections.Generic.List<PBRuneSlot>();
        [global::ProtoBuf.ProtoMember(3, Name=@"rune_star", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRuneSlot> rune_star
        {
            get { return _rune_star; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a list of PBRuneResonanceLevel, each of which holds its own list. The result nests two
    /// levels of repeated messages, and each outer element is a length-delimited block containing
    /// its inner elements.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRuneResonanceLevel")]
    public class S2CRuneResonanceLevel : global::ProtoBuf.IExtensible
    {
        public S2CRuneResonanceLevel() {}

        /// <summary>
        /// Every list element is written as its own field-1 entry, tag 0x0A plus a length, and
        /// elements are read back in the order they appear on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBRuneResonanceLevel> _rune_resonance = new global::System.Collections.Generic.List<PBRuneResonanceLevel>();
        [global::ProtoBuf.ProtoMember(1, Name=@"rune_resonance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRuneResonanceLevel> rune_resonance
        {
            get { return _rune_resonance; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Four required fields grouped as a source pair and a destination pair. The item ids are long
    /// and the soul ids are int, so the pairs must be filled with matching types.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSoulInherit")]
    public class S2CSoulInherit : global::ProtoBuf.IExtensible
    {
        public S2CSoulInherit() {}

        private long _src_item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"src_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long src_item_id
        {
            get { return _src_item_id; }
            set { _src_item_id = value; }
        }

        private int _src_soul_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"src_soul_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int src_soul_id
        {
            get { return _src_soul_id; }
            set { _src_soul_id = value; }
        }

        private long _dest_item_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"dest_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long dest_item_id
        {
            get { return _dest_item_id; }
            set { _dest_item_id = value; }
        }

        private int _dest_soul_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"dest_soul_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dest_soul_id
        {
            get { return _dest_soul_id; }
            set { _dest_soul_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// No declared fields; like the other empty contracts, its content lives only in the extension
    /// store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSoulPossess")]
    public class S2CSoulPossess : global::ProtoBuf.IExtensible
    {
        public S2CSoulPossess() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Three required ints, all written even when 0. The field numbers 1 to 3 follow declaration
    /// order, which matters only for byte layout, not for decoding.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CEnchantAttr")]
    public class S2CEnchantAttr : global::ProtoBuf.IExtensible
    {
        public S2CEnchantAttr() {}

        private int _process;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"process", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int process
        {
            get { return _process; }
            set { _process = value; }
        }

        private int _enchantPower;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"enchantPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int enchantPower
        {
            get { return _enchantPower; }
            set { _enchantPower = value; }
        }

        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CEnchantRefine")]
    public class S2CEnchantRefine : global::ProtoBuf.IExtensible
    {
        public S2CEnchantRefine() {}

        private int _process;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"process", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int process
        {
            get { return _process; }
            set { _process = value; }
        }

        /// <summary>
        /// Typed int, so any 32-bit value round-trips here, unlike the bool isCrazy further down,
        /// which carries only 0 or 1.
        /// </summary>
        private int _isSuc;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isSuc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isSuc
        {
            get { return _isSuc; }
            set { _isSuc = value; }
        }

        /// <summary>
        /// The repeated awards list follows the same append-on-read rule as the other list fields.
        /// A message with no awards leaves it empty, not null.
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
    /// item_id is an int here while most item ids in these contracts are long, so this message can
    /// only carry ids within the int range.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2SPandoraBoxAddItem")]
    public class C2SPandoraBoxAddItem : global::ProtoBuf.IExtensible
    {
        public C2SPandoraBoxAddItem() {}

        private int _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Three required ints plus an optional string, so each item always carries its position, id
    /// and count.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPandoraBoxItem")]
    public class PBPandoraBoxItem : global::ProtoBuf.IExtensible
    {
        public PBPandoraBoxItem() {}

        private int _pos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private int _item_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _item_num;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        /// <summary>
        /// Because the field is optional and its declared default equals its initial value, the
        /// serializer leaves it out whenever the value still matches that default. A message
        /// lacking field 4 keeps the initial value, so deserialization alone never produces null
        /// here. Non-default strings are written as UTF-8 bytes after tag 0x22 and a length.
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
    /// Combines a repeated list of PBPandoraBoxItem with four required ints. The list sits in field
    /// 1 and the ints in fields 2 to 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPandoraBoxSmelt")]
    public class PBPandoraBoxSmelt : global::ProtoBuf.IExtensible
    {
        public PBPandoraBoxSmelt() {}

        /// <summary>
        /// Items keep their wire order. Their pos values are plain data and are never used to index
        /// or sort the list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBPandoraBoxItem> _items = new global::System.Collections.Generic.List<PBPandoraBoxItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBPandoraBoxItem> items
        {
            get { return _items; }
        }

        private int _add_diamond_count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"add_diamond_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_diamond_count
        {
            get { return _add_diamond_count; }
            set { _add_diamond_count = value; }
        }

        private int _diamond;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }

        private int _totalValue;
        /// <summary>
        /// totalValue and standardValue are separate required fields; nothing in this class relates
        /// them, so any comparison between them happens in the code that reads the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"totalValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totalValue
        {
            get { return _totalValue; }
            set { _totalValue = value; }
        }

        private int _standardValue;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"standardValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int standardValue
        {
            get { return _standardValue; }
            set { _standardValue = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// No declared fields; an empty instance serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBComposeResp")]
    public class PBComposeResp : global::ProtoBuf.IExtensible
    {
        public PBComposeResp() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Four required ints describing one element. Because all four are required, even an element at
    /// level 0 with 0 exp costs eight bytes: four one-byte tags and four one-byte zero values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRingElem")]
    public class PBRingElem : global::ProtoBuf.IExtensible
    {
        public PBRingElem() {}

        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _pos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private int _curExp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"curExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curExp
        {
            get { return _curExp; }
            set { _curExp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds a ring's id and level plus its elements. elemList is field 3, so each element appears
    /// after the two scalar fields as a tag 0x1A block.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRing")]
    public class PBRing : global::ProtoBuf.IExtensible
    {
        public PBRing() {}

        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// A readonly list like the other repeated fields: it is filled by appending and is never
        /// swapped for a new list instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBRingElem> _elemList = new global::System.Collections.Generic.List<PBRingElem>();
        [global::ProtoBuf.ProtoMember(3, Name=@"elemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRingElem> elemList
        {
            get { return _elemList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A list of PBRing, each carrying its own elemList. The payload nests three levels deep:
    /// message, ring, then element.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRingInfo")]
    public class S2CRingInfo : global::ProtoBuf.IExtensible
    {
        public S2CRingInfo() {}

        private readonly global::System.Collections.Generic.List<PBRing> _ringList = new global::System.Collections.Generic.List<PBRing>();
        [global::ProtoBuf.ProtoMember(1, Name=@"ringList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRing> ringList
        {
            get { return _ringList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs an optional PBRing with a required flag and a required exp amount. A receiver can get
    /// the flag and amount even when ring is null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRingUpdate")]
    public class S2CRingUpdate : global::ProtoBuf.IExtensible
    {
        public S2CRingUpdate() {}

        /// <summary>
        /// Null by default and omitted from the output when null, so an update can send only
        /// isCrazy and addExp.
        /// </summary>
        private PBRing _ring = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ring", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBRing ring
        {
            get { return _ring; }
            set { _ring = value; }
        }

        private bool _isCrazy;
        /// <summary>
        /// A bool with DataFormat.Default is encoded as a varint 0 or 1. Since it is required,
        /// false is still sent as tag 0x10 followed by 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isCrazy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isCrazy
        {
            get { return _isCrazy; }
            set { _isCrazy = value; }
        }

        private int _addExp;
        /// <summary>
        /// addExp is a required int in field 3, so a value of 0 is still transmitted as tag 0x18
        /// and 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addExp
        {
            get { return _addExp; }
            set { _addExp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a repeated list of PBConstellation in field 1. An instance with an empty list
    /// serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CConstellation")]
    public class S2CConstellation : global::ProtoBuf.IExtensible
    {
        public S2CConstellation() {}

        private readonly global::System.Collections.Generic.List<PBConstellation> _constellation = new global::System.Collections.Generic.List<PBConstellation>();
        [global::ProtoBuf.ProtoMember(1, Name=@"constellation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBConstellation> constellation
        {
            get { return _constellation; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// No declared fields; incoming data goes only to the extension store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CStars")]
    public class S2CStars : global::ProtoBuf.IExtensible
    {
        public S2CStars() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A single repeated field of PBStar entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CStarOpenPro")]
    public class S2CStarOpenPro : global::ProtoBuf.IExtensible
    {
        public S2CStarOpenPro() {}

        /// <summary>
        /// Message elements are not packed: each PBStar is written separately with tag 0x0A and its
        /// own length, and the list receives them in that order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBStar> _star_open_pro = new global::System.Collections.Generic.List<PBStar>();
        [global::ProtoBuf.ProtoMember(1, Name=@"star_open_pro", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBStar> star_open_pro
        {
            get { return _star_open_pro; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
