/*
 * Declares the client-to-server request bodies as protobuf-net contracts, each a plain data holder
 * with no logic of its own. A caller builds a message with the parameterless constructor, sets its
 * properties, and passes it to the serializer, which reads the ProtoMember attributes and writes
 * each field under its number. Reading reverses this: the object is created through the same
 * constructor and its properties are filled, or decoded items are appended to the getter-only
 * lists. Classes are linked only by nesting, such as PBPvpBattleInfo entries inside
 * C2SRoomPvpTimeupSummary and PBVector3 values held by the movement and combat messages.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// Account login; C2S_AUTH and C2S_MANAGER_AUTH carry the same fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SAuth")]
    public class C2SAuth : IExtensible
    {
        /// <summary>
        /// Starts as an empty string, so a freshly built message never carries null here. Because
        /// the property is marked IsRequired, protobuf-net writes the field even while it is still
        /// empty, as key 0x0A followed by a zero length byte.
        /// </summary>
        private string _user_name = "";
        private string _password = "";
        /// <summary>
        /// Defaults to 0, and since the member is required, a 0 is still put on the wire as 18 00
        /// instead of being left out.
        /// </summary>
        private int _type;
        /// <summary>
        /// Empty by default like the name and password fields, so a caller that never sets it still
        /// sends a present, zero-length string under field 4.
        /// </summary>
        private string _extend = "";
        /// <summary>
        /// Stays null until protobuf-net asks for extension storage through GetExtensionObject. It
        /// then holds any field numbers this class does not declare, so they are kept rather than
        /// dropped.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor when reading, so
        /// it has to remain even if constructors with arguments are added.
        /// </summary>
        public C2SAuth() {}

        /// <summary>
        /// On the wire a field is identified by its number (1 here), not by the Name text or the
        /// property name. Renaming the property leaves the bytes unchanged, but renumbering breaks
        /// agreement with the peer. DataFormat.Default on a string gives a length-prefixed UTF-8
        /// value under key (1&lt;&lt;3)|2 = 0x0A, so a two-character ASCII name becomes 0A 02
        /// followed by its two bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"user_name", DataFormat = DataFormat.Default)]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        /// <summary>
        /// Sent under key 0x12 as a length-prefixed UTF-8 string exactly as set. Nothing in this
        /// class transforms the value before it is written.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"password", DataFormat = DataFormat.Default)]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }
        /// <summary>
        /// TwosComplement is a plain varint with key (3&lt;&lt;3)|0 = 0x18, so type 1 encodes as 18
        /// 01 and any value from 0 to 127 takes one byte after the key.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"extend", DataFormat = DataFormat.Default)]
        public string extend
        {
            get { return _extend; }
            set { _extend = value; }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IExtensible reference. It hands the backing field by ref to
        /// Extensible.GetExtensionObject, which creates the store only when createIfMissing is true
        /// and the field is still null; with false it returns whatever exists, possibly null.
        /// Unknown fields held there are written out again when the object is reserialized.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required members: profession as a varint under key 0x08 and name as a length-prefixed
    /// string under key 0x12.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SCreateRole")]
    public class C2SCreateRole : IExtensible
    {
        private int _profession;
        /// <summary>
        /// Empty rather than null by default, so an unnamed request still serializes a zero-length
        /// name field.
        /// </summary>
        private string _name = "";
        private IExtension extensionObject;

        public C2SCreateRole() {}

        [ProtoMember(1, IsRequired = true, Name=@"profession", DataFormat = DataFormat.TwosComplement)]
        public int profession
        {
            get { return _profession; }
            set { _profession = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two 32-bit varints and one 64-bit varint, each required, so all three keys (0x08, 0x10,
    /// 0x18) appear in every encoded body, even when the values are zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGiftShopBuyItem")]
    public class C2SGiftShopBuyItem : IExtensible
    {
        private int _item_id;
        private int _item_num;
        /// <summary>
        /// A long, unlike the two int fields beside it, so it can carry values beyond the 32-bit
        /// range. A zero still goes out as 18 00 because the member is required.
        /// </summary>
        private long _friend_id;
        private IExtension extensionObject;

        public C2SGiftShopBuyItem() {}

        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        /// <summary>
        /// Encoded as a varint with no range check here; for example, 300 becomes 10 AC 02. Zero
        /// and negative counts pass through to the serializer unchanged.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"item_num", DataFormat = DataFormat.TwosComplement)]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"friend_id", DataFormat = DataFormat.TwosComplement)]
        public long friend_id
        {
            get { return _friend_id; }
            set { _friend_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// An item with a slot: equip off, sell, and gem unload (the equipment and the gem index).
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SItemSlot")]
    public class C2SItemSlot : IExtensible
    {
        /// <summary>
        /// A 64-bit id, while the item_id of C2SShopBuyItem and C2SGiftShopBuyItem is int. Moving a
        /// value from this field into those needs an explicit cast, which can drop the high bits.
        /// </summary>
        private long _item_id;
        /// <summary>
        /// The body holds only an id and a slot number, and nothing in it says which of the actions
        /// in the summary it serves. The receiver has to learn that from how the message is routed,
        /// not from these bytes.
        /// </summary>
        private int _slot;
        private IExtension extensionObject;

        public C2SItemSlot() {}

        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public int slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A gem laid into an equipment's gem slot; slot -1 leaves the slot to the server.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGemEmbed")]
    public class C2SGemEmbed : IExtensible
    {
        private long _equip_item_id;
        private long _gem_id;
        /// <summary>
        /// A fresh message leaves this at 0, not -1, so a caller that wants the server to pick the
        /// slot must set -1 explicitly. With TwosComplement, -1 is sign-extended to a ten-byte
        /// varint: key 0x18 followed by nine FF bytes and a final 01.
        /// </summary>
        private int _gem_slot;
        private IExtension extensionObject;

        public C2SGemEmbed() {}

        [ProtoMember(1, IsRequired = true, Name=@"equip_item_id", DataFormat = DataFormat.TwosComplement)]
        public long equip_item_id
        {
            get { return _equip_item_id; }
            set { _equip_item_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"gem_id", DataFormat = DataFormat.TwosComplement)]
        public long gem_id
        {
            get { return _gem_id; }
            set { _gem_id = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"gem_slot", DataFormat = DataFormat.TwosComplement)]
        public int gem_slot
        {
            get { return _gem_slot; }
            set { _gem_slot = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The two gems composed into one of the next level.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGemMerge")]
    public class C2SGemMerge : IExtensible
    {
        /// <summary>
        /// The two ids are separate fields, 1 and 2, and this class places no rule on them. Equal
        /// or zero ids are serialized as given.
        /// </summary>
        private long _item_id1;
        private long _item_id2;
        private IExtension extensionObject;

        public C2SGemMerge() {}

        [ProtoMember(1, IsRequired = true, Name=@"item_id1", DataFormat = DataFormat.TwosComplement)]
        public long item_id1
        {
            get { return _item_id1; }
            set { _item_id1 = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"item_id2", DataFormat = DataFormat.TwosComplement)]
        public long item_id2
        {
            get { return _item_id2; }
            set { _item_id2 = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// target_id is -1 when the item is not used on a fairy.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SUseItem")]
    public class C2SUseItem : IExtensible
    {
        private long _item_id;
        /// <summary>
        /// Defaults to 0, not to the -1 described above, so a use that has no target must assign -1
        /// itself. That value then costs ten bytes on the wire as a negative varint.
        /// </summary>
        private long _target_id;
        private IExtension extensionObject;

        public C2SUseItem() {}

        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
        public long target_id
        {
            get { return _target_id; }
            set { _target_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SShopBuyItem")]
    public class C2SShopBuyItem : IExtensible
    {
        private int _item_id;
        /// <summary>
        /// A 32-bit count sent as a varint under key 0x10. Required, so a count of 0 is still
        /// transmitted rather than omitted.
        /// </summary>
        private int _count;
        private IExtension extensionObject;

        public C2SShopBuyItem() {}

        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SSpriteFeed")]
    public class C2SSpriteFeed : IExtensible
    {
        /// <summary>
        /// The sprite is addressed by a 32-bit id while the item uses a 64-bit id. The types
        /// differ, so the two fields cannot be swapped without a cast.
        /// </summary>
        private int _sprite_id;
        private long _item_id;
        private IExtension extensionObject;

        public C2SSpriteFeed() {}

        [ProtoMember(1, IsRequired = true, Name=@"sprite_id", DataFormat = DataFormat.TwosComplement)]
        public int sprite_id
        {
            get { return _sprite_id; }
            set { _sprite_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SUnfreezeSysCD")]
    public class C2SUnfreezeSysCD : IExtensible
    {
        /// <summary>
        /// Two varints under keys 0x08 and 0x10. The pair is carried exactly as set, with no bounds
        /// on either value.
        /// </summary>
        private int _group;
        private int _index;
        private IExtension extensionObject;

        public C2SUnfreezeSysCD() {}

        [ProtoMember(1, IsRequired = true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A god power slot of the current group: equip and off-load.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SPowerSlot")]
    public class C2SPowerSlot : IExtensible
    {
        /// <summary>
        /// Same layout as C2SUnfreezeSysCD: two required int varints numbered 1 and 2. The bytes of
        /// one would decode cleanly as the other, so the message kind has to be chosen outside the
        /// body.
        /// </summary>
        private int _group;
        private int _slot;
        private IExtension extensionObject;

        public C2SPowerSlot() {}

        [ProtoMember(1, IsRequired = true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public int slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SGodPowerCraft")]
    public class C2SGodPowerCraft : IExtensible
    {
        /// <summary>
        /// An int id at field 1 followed by two 64-bit item ids at fields 2 and 3. The fields are
        /// written in number order, giving keys 0x08, 0x10 and 0x18.
        /// </summary>
        private int _id;
        private long _item_id1;
        private long _item_id2;
        private IExtension extensionObject;

        public C2SGodPowerCraft() {}

        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"item_id1", DataFormat = DataFormat.TwosComplement)]
        public long item_id1
        {
            get { return _item_id1; }
            set { _item_id1 = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"item_id2", DataFormat = DataFormat.TwosComplement)]
        public long item_id2
        {
            get { return _item_id2; }
            set { _item_id2 = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// slot -1 lets the server choose the slot.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SRuneEmbed")]
    public class C2SRuneEmbed : IExtensible
    {
        private long _equip_id;
        private long _rune_id;
        /// <summary>
        /// A new message starts with slot 0, so the "server chooses" value of -1 has to be assigned
        /// by the caller. Left at 0, the request names slot 0.
        /// </summary>
        private int _slot;
        private IExtension extensionObject;

        public C2SRuneEmbed() {}

        [ProtoMember(1, IsRequired = true, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        public long equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"rune_id", DataFormat = DataFormat.TwosComplement)]
        public long rune_id
        {
            get { return _rune_id; }
            set { _rune_id = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public int slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// bag_slot -1 lets the server choose the bag slot.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SRuneUnload")]
    public class C2SRuneUnload : IExtensible
    {
        private long _equip_id;
        private int _slot;
        /// <summary>
        /// Like the embed slot, this defaults to 0 rather than -1, so leaving it unset asks for bag
        /// slot 0 instead of letting the server decide.
        /// </summary>
        private int _bag_slot;
        private IExtension extensionObject;

        public C2SRuneUnload() {}

        [ProtoMember(1, IsRequired = true, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        public long equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public int slot
        {
            get { return _slot; }
            set { _slot = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"bag_slot", DataFormat = DataFormat.TwosComplement)]
        public int bag_slot
        {
            get { return _bag_slot; }
            set { _bag_slot = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SRuneInherit")]
    public class C2SRuneInherit : IExtensible
    {
        /// <summary>
        /// An item id and slot at fields 1 and 2, with a second 64-bit id at field 3. All three are
        /// required, so zero values are still written.
        /// </summary>
        private long _item_id;
        private int _slot;
        private long _target_id;
        private IExtension extensionObject;

        public C2SRuneInherit() {}

        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public int slot
        {
            get { return _slot; }
            set { _slot = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
        public long target_id
        {
            get { return _target_id; }
            set { _target_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// equip_id 0 when no equipment is chosen.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SEnchantEmbed")]
    public class C2SEnchantEmbed : IExtensible
    {
        private long _stone_id;
        /// <summary>
        /// Here the "none chosen" value and the constructor default are both 0, so a message whose
        /// equipment was never set already means no equipment.
        /// </summary>
        private long _equip_id;
        private IExtension extensionObject;

        public C2SEnchantEmbed() {}

        [ProtoMember(1, IsRequired = true, Name=@"stone_id", DataFormat = DataFormat.TwosComplement)]
        public long stone_id
        {
            get { return _stone_id; }
            set { _stone_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        public long equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SSpriteStirps")]
    public class C2SSpriteStirps : IExtensible
    {
        private int _sprite_id;
        /// <summary>
        /// A second 32-bit varint at field 2. It is carried as set, with no validation in this
        /// class.
        /// </summary>
        private int _race;
        private IExtension extensionObject;

        public C2SSpriteStirps() {}

        [ProtoMember(1, IsRequired = true, Name=@"sprite_id", DataFormat = DataFormat.TwosComplement)]
        public int sprite_id
        {
            get { return _sprite_id; }
            set { _sprite_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"race", DataFormat = DataFormat.TwosComplement)]
        public int race
        {
            get { return _race; }
            set { _race = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One entry per merge slot; an empty slot is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SSpriteTotemMerge")]
    public class C2SSpriteTotemMerge : IExtensible
    {
        /// <summary>
        /// The list is readonly and created up front, so it is never null. Because the property has
        /// no setter, protobuf-net fills it by appending decoded entries through the getter, and
        /// reading into an instance that already holds entries adds to them.
        /// </summary>
        private readonly List<long> _item_ids = new List<long>();
        private IExtension extensionObject;

        public C2SSpriteTotemMerge() {}

        /// <summary>
        /// Not packed, since IsPacked is not set, so each element carries its own key 0x08 and
        /// order is kept. For example, [5, 0, 7] becomes 08 05 08 00 08 07, so an empty slot still
        /// takes two bytes and keeps its position. An empty list writes nothing at all.
        /// </summary>
        [ProtoMember(1, Name=@"item_ids", DataFormat = DataFormat.TwosComplement)]
        public List<long> item_ids
        {
            get { return _item_ids; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SLakessGetDailyAward")]
    public class C2SLakessGetDailyAward : IExtensible
    {
        /// <summary>
        /// Both members are required 32-bit varints; goddess_id uses key 0x08 and day uses key
        /// 0x10.
        /// </summary>
        private int _goddess_id;
        private int _day;
        private IExtension extensionObject;

        public C2SLakessGetDailyAward() {}

        [ProtoMember(1, IsRequired = true, Name=@"goddess_id", DataFormat = DataFormat.TwosComplement)]
        public int goddess_id
        {
            get { return _goddess_id; }
            set { _goddess_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"day", DataFormat = DataFormat.TwosComplement)]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SWorldConsumeGetAward")]
    public class C2SWorldConsumeGetAward : IExtensible
    {
        /// <summary>
        /// Two required ints under keys 0x08 and 0x10, sent as set with no range applied here.
        /// </summary>
        private int _step;
        private int _rank;
        private IExtension extensionObject;

        public C2SWorldConsumeGetAward() {}

        [ProtoMember(1, IsRequired = true, Name=@"step", DataFormat = DataFormat.TwosComplement)]
        public int step
        {
            get { return _step; }
            set { _step = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The end of a single-player scene: result 1 is a win, 0 a loss.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SOutScene")]
    public class C2SOutScene : IExtensible
    {
        private int _scene_id;
        /// <summary>
        /// An int, so values other than 0 and 1 can be stored and sent. Nothing in this class
        /// restricts them, and a fresh message starts at 0.
        /// </summary>
        private int _result;
        private IExtension extensionObject;

        public C2SOutScene() {}

        [ProtoMember(1, IsRequired = true, Name=@"scene_id", DataFormat = DataFormat.TwosComplement)]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SScenePassed")]
    public class C2SScenePassed : IExtensible
    {
        /// <summary>
        /// The nine members are numbered 1 through 9 in declaration order, and protobuf-net writes
        /// them in that order, with the monster list falling between star and money.
        /// </summary>
        private int _scene_id;
        private int _scene_type;
        private int _result;
        private int _time;
        private int _max_combo;
        private int _star;
        /// <summary>
        /// Each PBMonsterCount is written as its own length-delimited entry under key
        /// (7&lt;&lt;3)|2 = 0x3A, one entry per list item in list order.
        /// </summary>
        private readonly List<PBMonsterCount> _monsters = new List<PBMonsterCount>();
        private int _money;
        private int _boss_id;
        private IExtension extensionObject;

        public C2SScenePassed() {}

        [ProtoMember(1, IsRequired = true, Name=@"scene_id", DataFormat = DataFormat.TwosComplement)]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"scene_type", DataFormat = DataFormat.TwosComplement)]
        public int scene_type
        {
            get { return _scene_type; }
            set { _scene_type = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"max_combo", DataFormat = DataFormat.TwosComplement)]
        public int max_combo
        {
            get { return _max_combo; }
            set { _max_combo = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        /// <summary>
        /// Not required and getter-only: an empty list produces no bytes, and decoded entries are
        /// appended to the list created by the field initializer.
        /// </summary>
        [ProtoMember(7, Name=@"monsters", DataFormat = DataFormat.Default)]
        public List<PBMonsterCount> monsters
        {
            get { return _monsters; }
        }
        /// <summary>
        /// Field 8 comes after the repeated field 7, so its key is 0x40. A value of 0 still goes
        /// out as 40 00 because the member is required.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name=@"money", DataFormat = DataFormat.TwosComplement)]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }
        [ProtoMember(9, IsRequired = true, Name=@"boss_id", DataFormat = DataFormat.TwosComplement)]
        public int boss_id
        {
            // Field 9, key 0x48. Required, so a scene without a boss still sends whatever number
            // is set, which is 0 by default.
            get { return _boss_id; }
            set { _boss_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SPveGameEnd")]
    public class C2SPveGameEnd : IExtensible
    {
        /// <summary>
        /// Three required ints numbered 1 to 3. Result comes first here, whereas C2SScenePassed
        /// puts result third, so the two layouts do not line up.
        /// </summary>
        private int _result;
        private int _room_id;
        private int _money;
        private IExtension extensionObject;

        public C2SPveGameEnd() {}

        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
        public int room_id
        {
            get { return _room_id; }
            set { _room_id = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"money", DataFormat = DataFormat.TwosComplement)]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SPveGameNextOrder")]
    public class C2SPveGameNextOrder : IExtensible
    {
        private int _room_id;
        /// <summary>
        /// Three required ints at fields 1 to 3 (keys 0x08, 0x10, 0x18). All three are written even
        /// when zero.
        /// </summary>
        private int _scene_order;
        private int _scene_id;
        private IExtension extensionObject;

        public C2SPveGameNextOrder() {}

        [ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
        public int room_id
        {
            get { return _room_id; }
            set { _room_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"scene_order", DataFormat = DataFormat.TwosComplement)]
        public int scene_order
        {
            get { return _scene_order; }
            set { _scene_order = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"scene_id", DataFormat = DataFormat.TwosComplement)]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SHangOfflineAction")]
    public class C2SHangOfflineAction : IExtensible
    {
        /// <summary>
        /// Same pattern as the other getter-only lists: never null, appended to while reading, and
        /// each PBCount is sent as a length-delimited entry under key 0x0A.
        /// </summary>
        private readonly List<PBCount> _monsters = new List<PBCount>();
        private IExtension extensionObject;

        public C2SHangOfflineAction() {}

        [ProtoMember(1, Name=@"monsters", DataFormat = DataFormat.Default)]
        public List<PBCount> monsters
        {
            get { return _monsters; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SRoomList")]
    public class C2SRoomList : IExtensible
    {
        private int _index;
        /// <summary>
        /// A required int at field 2. The encoding is identical to C2SRoomEnter's, where the same
        /// field sits beside room_id.
        /// </summary>
        private int _room_type;
        private IExtension extensionObject;

        public C2SRoomList() {}

        [ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"room_type", DataFormat = DataFormat.TwosComplement)]
        public int room_type
        {
            get { return _room_type; }
            set { _room_type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SRoomEnter")]
    public class C2SRoomEnter : IExtensible
    {
        /// <summary>
        /// Two required ints numbered 1 and 2, the same shape as C2SRoomList, so the message type
        /// cannot be told apart from these bytes alone.
        /// </summary>
        private int _room_id;
        private int _room_type;
        private IExtension extensionObject;

        public C2SRoomEnter() {}

        [ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
        public int room_id
        {
            get { return _room_id; }
            set { _room_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"room_type", DataFormat = DataFormat.TwosComplement)]
        public int room_type
        {
            get { return _room_type; }
            set { _room_type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"PBPvpBattleInfo")]
    public class PBPvpBattleInfo : IExtensible
    {
        /// <summary>
        /// Not a request on its own: this type appears as the element of both lists in
        /// C2SRoomPvpTimeupSummary. session is a 64-bit varint at field 1.
        /// </summary>
        private long _session;
        private float _life;
        private IExtension extensionObject;

        public PBPvpBattleInfo() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        /// <summary>
        /// FixedSize on a float writes four little-endian IEEE bytes under key (2&lt;&lt;3)|5 =
        /// 0x15. For example, life 1.0f encodes as 15 00 00 80 3F, whatever the value.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"life", DataFormat = DataFormat.FixedSize)]
        public float life
        {
            get { return _life; }
            set { _life = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SRoomPvpTimeupSummary")]
    public class C2SRoomPvpTimeupSummary : IExtensible
    {
        /// <summary>
        /// Each entry is nested as a length-delimited sub-message. An entry with session 1 and life
        /// 1.0f has the seven inner bytes 08 01 15 00 00 80 3F, so in this list it is written as 0A
        /// 07 followed by those bytes.
        /// </summary>
        private readonly List<PBPvpBattleInfo> _friends = new List<PBPvpBattleInfo>();
        /// <summary>
        /// Uses field 2, so the same entry in this list starts with 12 07 instead. The two lists
        /// are kept apart only by their field numbers.
        /// </summary>
        private readonly List<PBPvpBattleInfo> _enemies = new List<PBPvpBattleInfo>();
        private IExtension extensionObject;

        public C2SRoomPvpTimeupSummary() {}

        [ProtoMember(1, Name=@"friends", DataFormat = DataFormat.Default)]
        public List<PBPvpBattleInfo> friends
        {
            get { return _friends; }
        }
        [ProtoMember(2, Name=@"enemies", DataFormat = DataFormat.Default)]
        public List<PBPvpBattleInfo> enemies
        {
            get { return _enemies; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// end.z is 1 when the move has a stop point. move_type 1 is steady, 2 pulsed, 3 flash.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SWalk")]
    public class C2SWalk : IExtensible
    {
        private long _session;
        /// <summary>
        /// position, dir and end are references that the constructor leaves null. A caller has to
        /// assign all three before sending, because each is marked required.
        /// </summary>
        private PBVector3 _position;
        private PBVector3 _dir;
        /// <summary>
        /// A four-byte float under key (4&lt;&lt;3)|5 = 0x25. FixedSize means it is never
        /// shortened, even for 0.
        /// </summary>
        private float _speed;
        private PBVector3 _end;
        /// <summary>
        /// Field 6, key 0x30. A fresh message starts at 0, which is none of the move types listed
        /// in the summary, so a caller must choose one.
        /// </summary>
        private int _move_type;
        private IExtension extensionObject;

        public C2SWalk() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
        public PBVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"dir", DataFormat = DataFormat.Default)]
        public PBVector3 dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"speed", DataFormat = DataFormat.FixedSize)]
        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"end", DataFormat = DataFormat.Default)]
        public PBVector3 end
        {
            get { return _end; }
            set { _end = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"move_type", DataFormat = DataFormat.TwosComplement)]
        public int move_type
        {
            get { return _move_type; }
            set { _move_type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SWalkStop")]
    public class C2SWalkStop : IExtensible
    {
        private long _session;
        private PBVector3 _position;
        private PBVector3 _dir;
        /// <summary>
        /// Same first three fields as C2SWalk, but here move_type is field 4 rather than 6, and
        /// there is no speed or end.
        /// </summary>
        private int _move_type;
        private IExtension extensionObject;

        public C2SWalkStop() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
        public PBVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"dir", DataFormat = DataFormat.Default)]
        public PBVector3 dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"move_type", DataFormat = DataFormat.TwosComplement)]
        public int move_type
        {
            get { return _move_type; }
            set { _move_type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SSkillWalk")]
    public class C2SSkillWalk : IExtensible
    {
        /// <summary>
        /// Fields 1 to 4 match C2SWalk in number and wire type. Decoding a C2SWalk body as this
        /// class would succeed, and its fields 5 and 6 would be kept in the extension store as
        /// unknown fields.
        /// </summary>
        private long _session;
        private PBVector3 _position;
        private PBVector3 _dir;
        private float _speed;
        private IExtension extensionObject;

        public C2SSkillWalk() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
        public PBVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"dir", DataFormat = DataFormat.Default)]
        public PBVector3 dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"speed", DataFormat = DataFormat.FixedSize)]
        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SSkillWalkStop")]
    public class C2SSkillWalkStop : IExtensible
    {
        /// <summary>
        /// Identical in layout to the first three fields of C2SSkillWalk, with no speed.
        /// </summary>
        private long _session;
        private PBVector3 _position;
        private PBVector3 _dir;
        private IExtension extensionObject;

        public C2SSkillWalkStop() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
        public PBVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"dir", DataFormat = DataFormat.Default)]
        public PBVector3 dir
        {
            get { return _dir; }
            set { _dir = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// stop_point is left out when the move has none.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SInterim")]
    public class C2SInterim : IExtensible
    {
        private long _session;
        /// <summary>
        /// An int here, while the walk messages carry dir as a PBVector3. Code that copies a
        /// direction between these classes has to convert between the two forms.
        /// </summary>
        private int _dir;
        private float _speed;
        private PBVector3 _stop_point;
        private IExtension extensionObject;

        public C2SInterim() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
        public int dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"speed", DataFormat = DataFormat.FixedSize)]
        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        /// <summary>
        /// The only member in this file marked IsRequired = false. When the reference is null,
        /// protobuf-net writes nothing for field 4; when it is absent on read, the property stays
        /// null, so readers must check for null before using it.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"stop_point", DataFormat = DataFormat.Default)]
        public PBVector3 stop_point
        {
            get { return _stop_point; }
            set { _stop_point = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SSkillStart")]
    public class C2SSkillStart : IExtensible
    {
        private long _session;
        /// <summary>
        /// Field 2, a varint under key 0x10. It is required, so index 0 is still sent.
        /// </summary>
        private int _index;
        private PBVector3 _position;
        private int _dir;
        private IExtension extensionObject;

        public C2SSkillStart() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
        public PBVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
        public int dir
        {
            get { return _dir; }
            set { _dir = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SAttackStopPoint")]
    public class C2SAttackStopPoint : IExtensible
    {
        private long _session;
        /// <summary>
        /// Starts empty rather than null and goes out as a length-prefixed string under key 0x12,
        /// even when nothing was assigned.
        /// </summary>
        private string _state = "";
        private PBVector3 _position;
        private PBVector3 _stop_point;
        private IExtension extensionObject;

        public C2SAttackStopPoint() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = DataFormat.Default)]
        public string state
        {
            get { return _state; }
            set { _state = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
        public PBVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"stop_point", DataFormat = DataFormat.Default)]
        public PBVector3 stop_point
        {
            get { return _stop_point; }
            set { _stop_point = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SUnderAttack")]
    public class C2SUnderAttack : IExtensible
    {
        private long _session;
        /// <summary>
        /// The second 64-bit id, next to session. The two fields are distinguished only by their
        /// numbers, 1 and 2.
        /// </summary>
        private long _attack_session;
        /// <summary>
        /// A 32-bit varint. A negative damage value would take ten bytes under TwosComplement, and
        /// nothing here prevents that.
        /// </summary>
        private int _damage;
        private int _dir;
        private int _effect_id;
        private PBVector3 _position;
        /// <summary>
        /// Field 7, key 0x38. Carried as a plain int with no range set here.
        /// </summary>
        private int _color;
        private IExtension extensionObject;

        public C2SUnderAttack() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"attack_session", DataFormat = DataFormat.TwosComplement)]
        public long attack_session
        {
            get { return _attack_session; }
            set { _attack_session = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
        public int damage
        {
            get { return _damage; }
            set { _damage = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
        public int dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"effect_id", DataFormat = DataFormat.TwosComplement)]
        public int effect_id
        {
            get { return _effect_id; }
            set { _effect_id = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
        public PBVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(7, IsRequired = true, Name=@"color", DataFormat = DataFormat.TwosComplement)]
        public int color
        {
            get { return _color; }
            set { _color = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SUnderAttackMove")]
    public class C2SUnderAttackMove : IExtensible
    {
        private long _session;
        private int _dir;
        /// <summary>
        /// A bool with DataFormat.Default is a one-byte varint of 0 or 1 under key 0x18. Since it
        /// is required, false still goes out as 18 00.
        /// </summary>
        private bool _change_dir;
        private float _speed;
        /// <summary>
        /// Field 5 as a fixed float: key (5&lt;&lt;3)|5 = 0x2D followed by four bytes.
        /// </summary>
        private float _dis;
        private PBVector3 _position;
        private IExtension extensionObject;

        public C2SUnderAttackMove() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
        public int dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"change_dir", DataFormat = DataFormat.Default)]
        public bool change_dir
        {
            get { return _change_dir; }
            set { _change_dir = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"speed", DataFormat = DataFormat.FixedSize)]
        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"dis", DataFormat = DataFormat.FixedSize)]
        public float dis
        {
            get { return _dis; }
            set { _dis = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
        public PBVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SUnderAttackFly")]
    public class C2SUnderAttackFly : IExtensible
    {
        private long _session;
        private int _dir;
        private bool _change_dir;
        /// <summary>
        /// Field 4 as a fixed float (key 0x25, four bytes). No unit or range is applied in this
        /// class.
        /// </summary>
        private float _angle;
        private PBVector3 _position;
        /// <summary>
        /// Required here, unlike the optional stop_point in C2SInterim, so it has to be assigned
        /// before the message is serialized.
        /// </summary>
        private PBVector3 _stop_point;
        private IExtension extensionObject;

        public C2SUnderAttackFly() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
        public int dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"change_dir", DataFormat = DataFormat.Default)]
        public bool change_dir
        {
            get { return _change_dir; }
            set { _change_dir = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"angle", DataFormat = DataFormat.FixedSize)]
        public float angle
        {
            get { return _angle; }
            set { _angle = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
        public PBVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"stop_point", DataFormat = DataFormat.Default)]
        public PBVector3 stop_point
        {
            get { return _stop_point; }
            set { _stop_point = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SDeath")]
    public class C2SDeath : IExtensible
    {
        private long _session;
        private int _dir;
        /// <summary>
        /// A required int at field 3. Because it is required, the default 0 is sent whenever the
        /// caller does not set it.
        /// </summary>
        private int _death_id;
        private PBVector3 _stop_point;
        /// <summary>
        /// Field 5 is the attacker's session. It is a 64-bit varint like session, so both ids use
        /// the same numeric range.
        /// </summary>
        private long _attack_session;
        private IExtension extensionObject;

        public C2SDeath() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
        public int dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"death_id", DataFormat = DataFormat.TwosComplement)]
        public int death_id
        {
            get { return _death_id; }
            set { _death_id = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"stop_point", DataFormat = DataFormat.Default)]
        public PBVector3 stop_point
        {
            get { return _stop_point; }
            set { _stop_point = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"attack_session", DataFormat = DataFormat.TwosComplement)]
        public long attack_session
        {
            get { return _attack_session; }
            set { _attack_session = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SBulletClear")]
    public class C2SBulletClear : IExtensible
    {
        /// <summary>
        /// Two 64-bit ids at fields 1 and 2 and an int at field 3, all written even when zero.
        /// </summary>
        private long _session;
        private long _start_session;
        private int _next;
        private IExtension extensionObject;

        public C2SBulletClear() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"start_session", DataFormat = DataFormat.TwosComplement)]
        public long start_session
        {
            get { return _start_session; }
            set { _start_session = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"next", DataFormat = DataFormat.TwosComplement)]
        public int next
        {
            get { return _next; }
            set { _next = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SPlayEffect")]
    public class C2SPlayEffect : IExtensible
    {
        private int _type;
        /// <summary>
        /// Two fixed floats under keys 0x15 and 0x1D, four bytes each, so every body is the type
        /// varint plus ten bytes of coordinates. There is no third coordinate here, unlike the
        /// PBVector3 positions elsewhere.
        /// </summary>
        private float _x;
        private float _y;
        private IExtension extensionObject;

        public C2SPlayEffect() {}

        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = DataFormat.FixedSize)]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"y", DataFormat = DataFormat.FixedSize)]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SRelive")]
    public class C2SRelive : IExtensible
    {
        private long _session;
        /// <summary>
        /// Field 2 is an int direction, like C2SInterim and unlike the PBVector3 dir of the walk
        /// messages.
        /// </summary>
        private int _dir;
        /// <summary>
        /// The constructor leaves this null, so a caller must assign it before the message is
        /// written.
        /// </summary>
        private PBVector3 _position;
        private IExtension extensionObject;

        public C2SRelive() {}

        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
        public long session
        {
            get { return _session; }
            set { _session = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
        public int dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
        public PBVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
