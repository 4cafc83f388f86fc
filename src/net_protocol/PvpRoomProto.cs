/*
 * Declares the server-to-client arena messages as protobuf-net contracts. Each class maps its
 * properties to numbered wire fields, and the serializer builds an instance through the empty
 * constructor before filling it field by field. Writing an instance walks the same tag numbers.
 * Scalar members marked IsRequired are written even when they hold their default value, the one
 * optional message member is written only when set, and lists are get-only collections that the
 * reader appends into. Each class also keeps an extension store where fields with tags it does not
 * declare are held, so they are written out again with the instance.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// A page of the arena rooms of one room type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPvpRoomList")]
    public class S2CPvpRoomList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates the instance through this parameterless constructor before it reads
        /// any field, so a constructor with parameters must not replace it.
        /// </summary>
        public S2CPvpRoomList() {}

        private int _index;
        /// <summary>
        /// The tag number 1 travels on the wire, not the name, so renumbering a member breaks
        /// messages exchanged with peers that still use the old numbers. TwosComplement writes a
        /// plain varint: 0 to 127 take one byte, while a negative value such as -1 takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// The list sits in a readonly field with no setter, so it is never null and the reader
        /// adds each incoming room to this same list. Reading two messages into one reused instance
        /// therefore appends the second page's rooms after the first. An empty list writes nothing,
        /// which the receiver cannot tell apart from a field that was never sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBPvpRoom> _rooms = new global::System.Collections.Generic.List<PBPvpRoom>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rooms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBPvpRoom> rooms
        {
            get { return _rooms; }
        }

        private int _room_type;
        /// <summary>
        /// Because IsRequired is set, a room_type of 0 is still emitted rather than skipped, so the
        /// receiver gets an explicit value for it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"room_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int room_type
        {
            get { return _room_type; }
            set { _room_type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible member: Extensible.GetExtensionObject creates the store in
        /// extensionObject on first use when createIfMissing is true, and otherwise returns
        /// whatever is there, possibly null. The serializer keeps unknown tags in it.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The room a quick join put the role in, with its players.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPvpRoomEntered")]
    public class S2CPvpRoomEntered : global::ProtoBuf.IExtensible
    {
        public S2CPvpRoomEntered() {}

        /// <summary>
        /// Optional message field: it is written only when not null, and it stays null when the
        /// incoming message lacks it. Code that reads room must check for null before using it.
        /// </summary>
        private PBPvpRoom _room = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"room", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBPvpRoom room
        {
            get { return _room; }
            set { _room = value; }
        }

        /// <summary>
        /// Players arrive as repeated tag 2 entries and are appended in the order they are read.
        /// The list starts empty, not null, and stays empty when no player is sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBRoomPlayer> _players = new global::System.Collections.Generic.List<PBRoomPlayer>();
        [global::ProtoBuf.ProtoMember(2, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRoomPlayer> players
        {
            get { return _players; }
        }

        /// <summary>
        /// Same lazily created extension store as in the other messages. It is per instance and is
        /// not shared between messages.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A player who left the room, and the room master after it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPvpRoomOuted")]
    public class S2CPvpRoomOuted : global::ProtoBuf.IExtensible
    {
        public S2CPvpRoomOuted() {}

        /// <summary>
        /// Both ids are separate required 64-bit fields, so a value of 0 in either is still written
        /// as its own tag.
        /// </summary>
        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        private long _master_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"master_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long master_id
        {
            get { return _master_id; }
            set { _master_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A player who moved to another seat of the room.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPvpSeatMoved")]
    public class S2CPvpSeatMoved : global::ProtoBuf.IExtensible
    {
        public S2CPvpSeatMoved() {}

        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        /// <summary>
        /// seat is a 32-bit int, while role_id is 64-bit. Tag 2 is sent even when the seat is 0.
        /// </summary>
        private int _seat;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int seat
        {
            get { return _seat; }
            set { _seat = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// An award of the arena.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPvpAward")]
    public class S2CPvpAward : global::ProtoBuf.IExtensible
    {
        public S2CPvpAward() {}

        private int _type;
        /// <summary>
        /// All three fields are required, so an award with type 0 and both parameters 0 still
        /// writes three tags. The members differ in width: param1 is 64-bit and param2 is 32-bit.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private long _param1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        private int _param2;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The opponents the async arena offers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CArenaOpen")]
    public class S2CArenaOpen : global::ProtoBuf.IExtensible
    {
        public S2CArenaOpen() {}

        /// <summary>
        /// This list is the only field. A reply with no opponents therefore serializes to an empty
        /// body, and reading it leaves players as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBArenaPlayer> _players = new global::System.Collections.Generic.List<PBArenaPlayer>();
        [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBArenaPlayer> players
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
    /// The end of a room fight: 1 won, 0 lost, with the prestige, honour, points and medals it
    /// brought.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPvpGameEnd")]
    public class S2CPvpGameEnd : global::ProtoBuf.IExtensible
    {
        public S2CPvpGameEnd() {}

        /// <summary>
        /// All five fields are required, so a result with no gains still carries explicit zeros for
        /// each of them. prestige, honor, point and medal are 64-bit, while win_type is a 32-bit
        /// int.
        /// </summary>
        private int _win_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"win_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int win_type
        {
            get { return _win_type; }
            set { _win_type = value; }
        }

        private long _prestige;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long prestige
        {
            get { return _prestige; }
            set { _prestige = value; }
        }

        private long _honor;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long honor
        {
            get { return _honor; }
            set { _honor = value; }
        }

        private long _point;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long point
        {
            get { return _point; }
            set { _point = value; }
        }

        private long _medal;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"medal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long medal
        {
            get { return _medal; }
            set { _medal = value; }
        }

        /// <summary>
        /// The extension store keeps any tags a newer sender adds beyond 5, so reading and
        /// rewriting this message does not drop them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The async arena fights of the role, oldest first.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CArenaRecords")]
    public class S2CArenaRecords : global::ProtoBuf.IExtensible
    {
        public S2CArenaRecords() {}

        /// <summary>
        /// Records are appended in wire order, exactly as the sender wrote them, and this class
        /// never sorts or trims them. An absent field and an empty history both give an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBArenaRecord> _records = new global::System.Collections.Generic.List<PBArenaRecord>();
        [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBArenaRecord> records
        {
            get { return _records; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passing createIfMissing as false only looks up the store and returns null when no
        /// unknown fields were read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
