/*
 * Defines the protobuf-net contracts for sprite, totem, god-power and god-weapon messages, so that
 * protobuf-net can turn them to and from protocol buffer bytes. Each class pairs private backing
 * fields with properties whose ProtoMember numbers fix the wire tags, and classes nest through
 * message-typed fields and lists, such as PBSprite inside S2CSprites and PBGodPowerAttribute
 * inside PBGodPowerEquip. The classes hold no logic and share no state. Each one keeps an
 * extension object, where protobuf-net stores fields it does not recognise, so that they are
 * written back out on the next serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// Four required values that travel only as the optional field 8 of PBSprite. An instance on
    /// its own encodes as at least 11 bytes, because required zeros are still written: three 2-byte
    /// int pairs, then 5 bytes for the float.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSpriteTrainingValue")]
    public class PBSpriteTrainingValue : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this parameterless constructor to create an empty instance, then
        /// assigns each property as its field arrives in the stream.
        /// </summary>
        public PBSpriteTrainingValue() {}

        private int _attr0;
        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it holds 0, so 0 encodes as tag
        /// 0x08 then 0x00. TwosComplement is plain varint, so a negative value such as -1 is
        /// sign-extended to 64 bits and costs 10 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"attr0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attr0
        {
            get { return _attr0; }
            set { _attr0 = value; }
        }

        private int _attr1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"attr1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attr1
        {
            get { return _attr1; }
            set { _attr1 = value; }
        }

        private int _attr2;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"attr2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attr2
        {
            get { return _attr2; }
            set { _attr2 = value; }
        }

        private float _grow;
        /// <summary>
        /// FixedSize makes the float a 32-bit wire value: the tag byte (4&lt;&lt;3)|5 = 0x25, then
        /// exactly four little-endian bytes, whatever the value, 0.0f included.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"grow", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float grow
        {
            get { return _grow; }
            set { _grow = value; }
        }

        /// <summary>
        /// Stays null until protobuf-net meets a field number that this class does not declare. It
        /// then holds those raw fields, so a re-serialized message still carries them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passing createIfMissing false returns the stored extension or null. Passing true makes
        /// the Extensible helper allocate the store through the ref field, so later calls see the
        /// same object.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Describes a single sprite. Fields 1 to 7 are required scalars and are always written, while
    /// field 8 appears only when trainingValue is not null. Renumbering a member changes the bytes
    /// on the wire, but renaming a property does not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSprite")]
    public class PBSprite : global::ProtoBuf.IExtensible
    {
        public PBSprite() {}

        private int _sprite_id;
        /// <summary>
        /// Field 1 with varint wire type gives the tag byte (1&lt;&lt;3)|0 = 0x08, so sprite_id 300
        /// encodes as 0x08 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sprite_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sprite_id
        {
            get { return _sprite_id; }
            set { _sprite_id = value; }
        }

        private int _bag;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bag
        {
            get { return _bag; }
            set { _bag = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _exp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private long _experience;
        /// <summary>
        /// A long varint uses up to 10 bytes, so values above int.MaxValue survive here but not in
        /// the int exp field at tag 4. Each field is encoded and decoded on its own.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long experience
        {
            get { return _experience; }
            set { _experience = value; }
        }

        private int _selected;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"selected", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        private int _advance_probability;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"advance_probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int advance_probability
        {
            get { return _advance_probability; }
            set { _advance_probability = value; }
        }

        /// <summary>
        /// Starts null and remains null after decoding a message that lacks field 8, so code that
        /// reads PBSprite must check it before it touches attr0 or grow.
        /// </summary>
        private PBSpriteTrainingValue _trainingValue = null;
        /// <summary>
        /// Default format for a message type means length-prefixed. Tag (8&lt;&lt;3)|2 = 0x42 comes
        /// first, then the byte length, then the nested bytes. An all-zero training value therefore
        /// adds 0x42 0x0B and 11 bytes. DefaultValue(null) lets protobuf-net skip the field while
        /// it is null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"trainingValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBSpriteTrainingValue trainingValue
        {
            get { return _trainingValue; }
            set { _trainingValue = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Repeats several PBSprite values under different tag numbers: here bag is 1 and sprite_id is
    /// 2, while PBSprite has them the other way round. Bytes of one class therefore decode as the
    /// other with the values swapped between fields, not as an error.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSpriteAdvance")]
    public class S2CSpriteAdvance : global::ProtoBuf.IExtensible
    {
        public S2CSpriteAdvance() {}

        /// <summary>
        /// Tag 1 here, so a bag value of 3 encodes as 0x08 0x03.
        /// </summary>
        private int _bag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bag
        {
            get { return _bag; }
            set { _bag = value; }
        }

        private int _sprite_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sprite_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sprite_id
        {
            get { return _sprite_id; }
            set { _sprite_id = value; }
        }

        private long _experience;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long experience
        {
            get { return _experience; }
            set { _experience = value; }
        }

        private int _advance_probability;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"advance_probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int advance_probability
        {
            get { return _advance_probability; }
            set { _advance_probability = value; }
        }

        private int _display_sprite;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"display_sprite", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int display_sprite
        {
            get { return _display_sprite; }
            set { _display_sprite = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries only two required ints. With bag 1 and advance_probability 50 the message is four
    /// bytes: 0x08 0x01 0x10 0x32.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSpriteAdvancePro")]
    public class S2CSpriteAdvancePro : global::ProtoBuf.IExtensible
    {
        public S2CSpriteAdvancePro() {}

        private int _bag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bag
        {
            get { return _bag; }
            set { _bag = value; }
        }

        private int _advance_probability;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"advance_probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int advance_probability
        {
            get { return _advance_probability; }
            set { _advance_probability = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs a required int with a required long. Because both are required, even an all-zero
    /// instance encodes as 0x08 0x00 0x10 0x00 rather than as zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSpriteFeed")]
    public class S2CSpriteFeed : global::ProtoBuf.IExtensible
    {
        public S2CSpriteFeed() {}

        private int _bag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bag
        {
            get { return _bag; }
            set { _bag = value; }
        }

        private long _experience;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long experience
        {
            get { return _experience; }
            set { _experience = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Every fairy the role owns; the last one is the fairy in battle.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSprites")]
    public class S2CSprites : global::ProtoBuf.IExtensible
    {
        public S2CSprites() {}

        /// <summary>
        /// The list is readonly and the property has no setter, so protobuf-net adds decoded items
        /// into this existing instance. Deserializing into an object that already holds items
        /// appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBSprite> _sprites = new global::System.Collections.Generic.List<PBSprite>();
        /// <summary>
        /// A repeated message field with no IsRequired. Each PBSprite is written as its own 0x0A
        /// tag with a length prefix, in list order, and an empty list writes nothing, so a decoded
        /// empty message yields an empty list, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"sprites", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBSprite> sprites
        {
            get { return _sprites; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries two required ints, in the same tag order as S2CSpriteAdvance and the reverse of the
    /// order in PBSprite.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSpriteStirps")]
    public class S2CSpriteStirps : global::ProtoBuf.IExtensible
    {
        public S2CSpriteStirps() {}

        private int _bag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bag
        {
            get { return _bag; }
            set { _bag = value; }
        }

        private int _sprite_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sprite_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sprite_id
        {
            get { return _sprite_id; }
            set { _sprite_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSpriteOneAttr")]
    public class S2CSpriteOneAttr : global::ProtoBuf.IExtensible
    {
        public S2CSpriteOneAttr() {}

        /// <summary>
        /// Repeated message field: each entry is a length-delimited record under tag 0x0A, and
        /// decoding appends to this list in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBSpriteOneAttr> _spriteAttr = new global::System.Collections.Generic.List<PBSpriteOneAttr>();
        [global::ProtoBuf.ProtoMember(1, Name=@"spriteAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBSpriteOneAttr> spriteAttr
        {
            get { return _spriteAttr; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CDisplaySpriteIds")]
    public class S2CDisplaySpriteIds : global::ProtoBuf.IExtensible
    {
        public S2CDisplaySpriteIds() {}

        /// <summary>
        /// Required and tag 1, so the message always carries at least the two bytes 0x08 and a
        /// varint, even when the id list is empty.
        /// </summary>
        private int _display_sprite;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"display_sprite", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int display_sprite
        {
            get { return _display_sprite; }
            set { _display_sprite = value; }
        }

        /// <summary>
        /// Repeated int that is not packed, so each element gets its own tag (2&lt;&lt;3)|0 = 0x10.
        /// For ids [5, 7] the bytes are 0x10 0x05 0x10 0x07, and the list keeps their order and any
        /// duplicates.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _sprite_id = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"sprite_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> sprite_id
        {
            get { return _sprite_id; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a single required int so that it can appear as an element of a repeated message field.
    /// An id of 0 still encodes as 0x08 0x00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSpriteTotem")]
    public class PBSpriteTotem : global::ProtoBuf.IExtensible
    {
        public PBSpriteTotem() {}

        private int _totemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"totemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totemId
        {
            get { return _totemId; }
            set { _totemId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two required ints at tags 1 and 2. A num of -1 would take 10 bytes on the wire because of
    /// the sign-extended varint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSpriteTotemEmble")]
    public class S2CSpriteTotemEmble : global::ProtoBuf.IExtensible
    {
        public S2CSpriteTotemEmble() {}

        private int _itemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private int _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSpriteTotemEnter")]
    public class S2CSpriteTotemEnter : global::ProtoBuf.IExtensible
    {
        public S2CSpriteTotemEnter() {}

        /// <summary>
        /// Repeated PBSpriteTotem entries under tag 0x0A, each length-prefixed. Decoding adds them
        /// to this readonly list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBSpriteTotem> _totems = new global::System.Collections.Generic.List<PBSpriteTotem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"totems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBSpriteTotem> totems
        {
            get { return _totems; }
        }

        private int _pro;
        /// <summary>
        /// Required and written after the totems, since protobuf-net emits members in field-number
        /// order. A decoder still accepts field 2 before field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pro", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pro
        {
            get { return _pro; }
            set { _pro = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CTotem")]
    public class S2CTotem : global::ProtoBuf.IExtensible
    {
        public S2CTotem() {}

        /// <summary>
        /// Elements of PBElementElite, the class declared just below. C# needs no forward
        /// declaration, and each element is written as a length-prefixed record under tag 0x0A.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBElementElite> _elements = new global::System.Collections.Generic.List<PBElementElite>();
        [global::ProtoBuf.ProtoMember(1, Name=@"elements", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBElementElite> elements
        {
            get { return _elements; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A required type and count pair at tags 1 and 2. It is used as the element type of
    /// S2CTotem.elements.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBElementElite")]
    public class PBElementElite : global::ProtoBuf.IExtensible
    {
        public PBElementElite() {}

        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Its five required members span tags 1 to 5, with exp the only long, so an all-zero instance
    /// encodes as ten bytes, two for each field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGodPowerAttribute")]
    public class PBGodPowerAttribute : global::ProtoBuf.IExtensible
    {
        public PBGodPowerAttribute() {}

        private int _powerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"powerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int powerId
        {
            get { return _powerId; }
            set { _powerId = value; }
        }

        /// <summary>
        /// Declared as long, unlike the int exp in PBSprite, so values past int.MaxValue decode
        /// intact here.
        /// </summary>
        private long _exp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _group;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }

        private int _pos;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Combines the two fields of PBGodPowerEquipOpenSize with a list of attribute records at tag
    /// 3. Each list entry is written as 0x1A followed by a length and the encoded
    /// PBGodPowerAttribute.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGodPowerEquip")]
    public class PBGodPowerEquip : global::ProtoBuf.IExtensible
    {
        public PBGodPowerEquip() {}

        private int _group;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }

        private int _open_size;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"open_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open_size
        {
            get { return _open_size; }
            set { _open_size = value; }
        }

        /// <summary>
        /// Readonly and without a setter, so decoded attributes are appended to this list. An equip
        /// with no attributes writes no bytes for tag 3.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBGodPowerAttribute> _godPowerAttr = new global::System.Collections.Generic.List<PBGodPowerAttribute>();
        [global::ProtoBuf.ProtoMember(3, Name=@"godPowerAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBGodPowerAttribute> godPowerAttr
        {
            get { return _godPowerAttr; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Uses the same tag numbers and types as fields 1 and 2 of PBGodPowerEquip. An encoded
    /// PBGodPowerEquip therefore decodes here with its attribute list kept in the extension object,
    /// and this class decodes as an equip with an empty list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGodPowerEquipOpenSize")]
    public class PBGodPowerEquipOpenSize : global::ProtoBuf.IExtensible
    {
        public PBGodPowerEquipOpenSize() {}

        private int _group;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }

        private int _open_size;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"open_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open_size
        {
            get { return _open_size; }
            set { _open_size = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGodPowerEquips")]
    public class S2CGodPowerEquips : global::ProtoBuf.IExtensible
    {
        public S2CGodPowerEquips() {}

        /// <summary>
        /// Each PBGodPowerEquip is written under tag 0x0A with its own length prefix, so one
        /// equip's nested attribute list cannot run into the next equip.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBGodPowerEquip> _godpower_equip = new global::System.Collections.Generic.List<PBGodPowerEquip>();
        [global::ProtoBuf.ProtoMember(1, Name=@"godpower_equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBGodPowerEquip> godpower_equip
        {
            get { return _godpower_equip; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no members, so an instance with no extension data serializes to zero bytes.
    /// Decoding any input keeps every field in the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGodPowerMergeMessage")]
    public class S2CGodPowerMergeMessage : global::ProtoBuf.IExtensible
    {
        public S2CGodPowerMergeMessage() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Also has no fields. Its encoded form is empty unless unknown fields were captured by an
    /// earlier decode and are written back out.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGodWeaponHang")]
    public class S2CGodWeaponHang : global::ProtoBuf.IExtensible
    {
        public S2CGodWeaponHang() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGodWeaponList")]
    public class S2CGodWeaponList : global::ProtoBuf.IExtensible
    {
        public S2CGodWeaponList() {}

        /// <summary>
        /// Repeated int with no packing at tag 1, so weapons [2, 4] encode as 0x08 0x02 0x08 0x04.
        /// An empty list makes the whole message zero bytes long.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _open_weapon = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"open_weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> open_weapon
        {
            get { return _open_weapon; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
