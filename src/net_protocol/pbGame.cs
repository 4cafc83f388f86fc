#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace net_protocol
{

    /// <summary>
    /// The Name in ProtoContract is the message name used when a schema is produced. The wire
    /// format itself carries only the numeric tags, so the tag numbers, not the C# property names,
    /// must stay the same on sender and receiver.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBConstellation")]
    [global::System.Serializable]
    public class PBConstellation : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The serializer uses this public parameterless constructor to create an empty instance
        /// before it assigns the fields it reads. Giving the class only constructors that take
        /// arguments would stop it from being deserialized this way.
        /// </summary>
        public PBConstellation() {}
        
        private int _type;
        /// <summary>
        /// IsRequired = true makes the serializer write this field even when it is 0, so a zero
        /// type is still sent explicitly. TwosComplement selects plain varint encoding: tag 1 gives
        /// the key byte 0x08, and a value of 5 follows as the single byte 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The list is created once and is never replaced, because the property has no setter.
        /// While reading, the serializer adds decoded elements to this existing list, so merging
        /// into an object that already holds entries appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _open_star = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Without IsPacked, each element is written as its own tag-2 key/value pair, so the list
        /// {3, 7} encodes as 10 03 10 07. An empty list writes nothing, and the reader then sees an
        /// empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"open_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> open_star
        {
            get { return _open_star; }
        }
        /// <summary>
        /// Holds any fields read from the stream whose tags this class does not declare, so those
        /// fields survive a read-then-write round trip instead of being dropped.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Delegates to the library helper, which creates the extension store on first use only
        /// when createIfMissing is true. When createIfMissing is false and nothing has been stored,
        /// it returns null, so read-only callers must handle that case.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Both counters are required, so a record of 0 wins and 0 losses is still encoded as two
    /// fields: 08 00 10 00.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBPvpInfo")]
    [global::System.Serializable]
    public class PBPvpInfo : global::ProtoBuf.IExtensible
    {
        public PBPvpInfo() {}
        
        private int _win_count;
        /// <summary>
        /// Under TwosComplement a negative int is sign-extended to 64 bits and takes ten bytes on
        /// the wire, while a count such as 12 takes a single byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"win_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int win_count
        {
            get { return _win_count; }
            set { _win_count = value; }
        }
        private int _lose_count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lose_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lose_count
        {
            get { return _lose_count; }
            set { _lose_count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs a 32-bit bag number with a 64-bit value. Both are required and are written every time
    /// the object is serialized.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBSpriteOneAttr")]
    [global::System.Serializable]
    public class PBSpriteOneAttr : global::ProtoBuf.IExtensible
    {
        public PBSpriteOneAttr() {}
        
        private int _bag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bag
        {
            get { return _bag; }
            set { _bag = value; }
        }
        /// <summary>
        /// The property is itself named value. Inside its setter, however, value means the incoming
        /// argument, so the assignment stores the new number in _value and does not read the
        /// property.
        /// </summary>
        private long _value;
        /// <summary>
        /// A long with TwosComplement is encoded as an int64 varint. For example, 300 becomes the
        /// key byte 0x10 (tag 2, varint) followed by the two bytes 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// All six fields are required, so every summary carries both identifiers, the name, the level,
    /// the occupation and the diamond count, even when some of them are zero.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBRoleSummary")]
    [global::System.Serializable]
    public class PBRoleSummary : global::ProtoBuf.IExtensible
    {
        public PBRoleSummary() {}
        
        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private long _user_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// This field has no initializer, unlike the optional string fields in the friend and gang
        /// contracts. A freshly constructed summary therefore holds null here until the field is
        /// assigned or read from the stream.
        /// </summary>
        private string _role_name;
        /// <summary>
        /// DataFormat.Default for a string means length-prefixed UTF-8. A five-letter ASCII name
        /// encodes as the key byte 0x1A (tag 3, length-delimited), a length byte of 5 and five data
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _occupation;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }
        private int _diamond;
        /// <summary>
        /// Unlike the two 64-bit identifiers above, this is a 32-bit int, so values outside the int
        /// range cannot be carried here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Couples one action identifier with any number of nested PBAward messages.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBHangAward")]
    [global::System.Serializable]
    public class PBHangAward : global::ProtoBuf.IExtensible
    {
        public PBHangAward() {}
        
        private int _action_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"action_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int action_id
        {
            get { return _action_id; }
            set { _action_id = value; }
        }
        /// <summary>
        /// Follows the same getter-only rule as the other repeated members: decoded awards are
        /// appended to this list and are never swapped in as a new instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBAward> _awards = new global::System.Collections.Generic.List<PBAward>();
        /// <summary>
        /// With DataFormat.Default, each PBAward is written as a length-prefixed nested message
        /// under tag 2, one entry per list item in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAward> awards
        {
            get { return _awards; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a type and a count. Both are required, so a zero count is still encoded explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBDayCount")]
    [global::System.Serializable]
    public class PBDayCount : global::ProtoBuf.IExtensible
    {
        public PBDayCount() {}
        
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
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same tag numbers and wire types as PBDayCount, keyed here by id. Bytes written from
    /// one of these two classes therefore decode into the other, with id and type exchanging
    /// meaning.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBDailyCount")]
    [global::System.Serializable]
    public class PBDailyCount : global::ProtoBuf.IExtensible
    {
        public PBDailyCount() {}
        
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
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
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Extends the id/count pair with a third, optional counter that is written only when it is not
    /// zero.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBCount")]
    [global::System.Serializable]
    public class PBCount : global::ProtoBuf.IExtensible
    {
        public PBCount() {}
        
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private int _count2;
        /// <summary>
        /// Because count2 is optional with a default of 0, the serializer omits it when it is 0,
        /// and a reader that finds no tag 3 leaves the field at 0. A sent zero and an absent field
        /// therefore cannot be told apart. For example, id=4, count=2, count2=0 encodes as 08 04 10
        /// 02, with nothing for tag 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count2
        {
            get { return _count2; }
            set { _count2 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds six required ints whose names start with a capital letter, unlike the other contracts.
    /// The Name values keep that spelling in any generated schema, but the wire format uses only
    /// tags 1 to 6.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBBuffer")]
    [global::System.Serializable]
    public class PBBuffer : global::ProtoBuf.IExtensible
    {
        public PBBuffer() {}
        
        private int _Effect_Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Effect_Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Effect_Id
        {
            get { return _Effect_Id; }
            set { _Effect_Id = value; }
        }
        /// <summary>
        /// Param1 to Param3 are plain required ints with no meaning fixed in this class. Each is
        /// always written, so a zero parameter still costs a key byte and a value byte.
        /// </summary>
        private int _Param1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Param1
        {
            get { return _Param1; }
            set { _Param1 = value; }
        }
        private int _Param2;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Param2
        {
            get { return _Param2; }
            set { _Param2 = value; }
        }
        private int _Param3;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Param3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Param3
        {
            get { return _Param3; }
            set { _Param3 = value; }
        }
        private int _Level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private int _Time;
        /// <summary>
        /// Time is a required 32-bit int, so it is written even when zero. Nothing in this class
        /// fixes its unit or its range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Only star_id is required. The other three fields default to 0 and are skipped when zero, so
    /// a star with star_id 9 and no other data encodes as just 08 09.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBStar")]
    [global::System.Serializable]
    public class PBStar : global::ProtoBuf.IExtensible
    {
        public PBStar() {}
        
        private int _star_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"star_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star_id
        {
            get { return _star_id; }
            set { _star_id = value; }
        }
        private int _open_pro;
        /// <summary>
        /// Optional with a default of 0: a reader that gets no tag 2 leaves open_pro at 0, the same
        /// result as an explicit 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"open_pro", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int open_pro
        {
            get { return _open_pro; }
            set { _open_pro = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _up_pro;
        /// <summary>
        /// up_pro follows the same optional rule as open_pro and level. An instance that is reused
        /// for reading keeps its previous up_pro value if the incoming message has no tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"up_pro", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int up_pro
        {
            get { return _up_pro; }
            set { _up_pro = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Only roleId is required, and it is a 64-bit id. The remaining seven fields are optional and
    /// are written only when they differ from their defaults.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBFriend")]
    [global::System.Serializable]
    public class PBFriend : global::ProtoBuf.IExtensible
    {
        public PBFriend() {}
        
        private long _roleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        /// <summary>
        /// Initialized to string.Empty to match DefaultValue(""). An unset name is therefore not
        /// written and is read back as empty rather than null.
        /// </summary>
        private string _role_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _occupation;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }
        private long _gang_id;
        /// <summary>
        /// gang_id is a 64-bit optional value. A friend with gang_id 0 sends no tag 5 at all, and
        /// the receiver sees 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }
        /// <summary>
        /// Like role_name, this starts as string.Empty, so an empty gang name is left off the wire
        /// and an absent tag 6 reads back as empty.
        /// </summary>
        private string _gang_name = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gang_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gang_name
        {
            get { return _gang_name; }
            set { _gang_name = value; }
        }
        private int _is_online;
        /// <summary>
        /// is_online is an int rather than a bool, so any int value can be carried. It is omitted
        /// when 0 and encoded as a varint when set, for example 38 01 for 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"is_online", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int is_online
        {
            get { return _is_online; }
            set { _is_online = value; }
        }
        private int _upgraded_occupation;
        /// <summary>
        /// upgraded_occupation is separate from occupation above. The two are independent optional
        /// ints with their own tags, 8 and 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"upgraded_occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int upgraded_occupation
        {
            get { return _upgraded_occupation; }
            set { _upgraded_occupation = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// All four fields are optional with default 0, so an attribute whose fields are all zero
    /// serializes to an empty message of zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBRuneAttr")]
    [global::System.Serializable]
    public class PBRuneAttr : global::ProtoBuf.IExtensible
    {
        public PBRuneAttr() {}
        
        private int _attrId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attrId
        {
            get { return _attrId; }
            set { _attrId = value; }
        }
        private int _effect;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"effect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int effect
        {
            get { return _effect; }
            set { _effect = value; }
        }
        private int _value;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private int _locked;
        /// <summary>
        /// locked is an int, unlike PBRuneSlot.isLock, which is a bool. Any nonzero int is sent as
        /// a varint, and 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"locked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int locked
        {
            get { return _locked; }
            set { _locked = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Describes a slot with nested attribute messages. Every field, including the list, is
    /// optional, so an empty slot serializes to nothing.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBRuneSlot")]
    [global::System.Serializable]
    public class PBRuneSlot : global::ProtoBuf.IExtensible
    {
        public PBRuneSlot() {}
        
        private int _slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int slot
        {
            get { return _slot; }
            set { _slot = value; }
        }
        private int _rune_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rune_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rune_id
        {
            get { return _rune_id; }
            set { _rune_id = value; }
        }
        /// <summary>
        /// Each PBRuneAttr is written as a nested length-prefixed message under tag 3. An attribute
        /// with all zero fields still produces an entry, the key 0x1A followed by a length of 0, so
        /// the list keeps its element count on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBRuneAttr> _rune_attrs = new global::System.Collections.Generic.List<PBRuneAttr>();
        [global::ProtoBuf.ProtoMember(3, Name=@"rune_attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRuneAttr> rune_attrs
        {
            get { return _rune_attrs; }
        }
        private int _star;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        private bool _isLock;
        /// <summary>
        /// A bool with DataFormat.Default is a varint of 0 or 1. Because the default is false, only
        /// true is written, as the key 0x28 (tag 5) followed by 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isLock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isLock
        {
            get { return _isLock; }
            set { _isLock = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Only gang_id is required. The other fourteen scalar fields are optional with zero or empty
    /// defaults, and buffList is a repeated nested message, so a new gang with just an id encodes
    /// as the tag-1 varint alone.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBGang")]
    [global::System.Serializable]
    public class PBGang : global::ProtoBuf.IExtensible
    {
        public PBGang() {}
        
        private long _gang_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }
        /// <summary>
        /// The string fields in this class all start as string.Empty to match DefaultValue(""), so
        /// unset names and intro are never null and are never written.
        /// </summary>
        private string _gang_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gang_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gang_name
        {
            get { return _gang_name; }
            set { _gang_name = value; }
        }
        private long _leader_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leader_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long leader_id
        {
            get { return _leader_id; }
            set { _leader_id = value; }
        }
        private string _leader_name = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string leader_name
        {
            get { return _leader_name; }
            set { _leader_name = value; }
        }
        private int _gang_exp;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gang_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gang_exp
        {
            get { return _gang_exp; }
            set { _gang_exp = value; }
        }
        private int _gang_level;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gang_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gang_level
        {
            get { return _gang_level; }
            set { _gang_level = value; }
        }
        private int _add_time;
        /// <summary>
        /// add_time is a 32-bit optional int. A value of 0 is not sent and cannot be told apart
        /// from a missing field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"add_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int add_time
        {
            get { return _add_time; }
            set { _add_time = value; }
        }
        private int _member_num;
        /// <summary>
        /// member_num and member_total are separate optional ints. Nothing in this class keeps
        /// member_num at or below member_total.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int member_num
        {
            get { return _member_num; }
            set { _member_num = value; }
        }
        private int _member_total;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"member_total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int member_total
        {
            get { return _member_total; }
            set { _member_total = value; }
        }
        private string _intro = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"intro", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string intro
        {
            get { return _intro; }
            set { _intro = value; }
        }
        private int _territory_id;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"territory_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int territory_id
        {
            get { return _territory_id; }
            set { _territory_id = value; }
        }
        private string _territory_name = string.Empty;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"territory_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string territory_name
        {
            get { return _territory_name; }
            set { _territory_name = value; }
        }
        private int _king_prestige;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"king_prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int king_prestige
        {
            get { return _king_prestige; }
            set { _king_prestige = value; }
        }
        private int _unlocked_scene_id;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"unlocked_scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int unlocked_scene_id
        {
            get { return _unlocked_scene_id; }
            set { _unlocked_scene_id = value; }
        }
        private int _altar_piece;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"altar_piece", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int altar_piece
        {
            get { return _altar_piece; }
            set { _altar_piece = value; }
        }
        /// <summary>
        /// The buff list is getter-only and filled by appending, like the other repeated members.
        /// Each element is a PBGangPvebuffs nested under tag 16, whose key takes two bytes (0x82
        /// 0x01) because the tag is above 15.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBGangPvebuffs> _buffList = new global::System.Collections.Generic.List<PBGangPvebuffs>();
        [global::ProtoBuf.ProtoMember(16, Name=@"buffList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBGangPvebuffs> buffList
        {
            get { return _buffList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// skill_id is required and is always written. level is optional, so a buff at level 0 carries
    /// only its skill id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBGangPvebuffs")]
    [global::System.Serializable]
    public class PBGangPvebuffs : global::ProtoBuf.IExtensible
    {
        public PBGangPvebuffs() {}
        
        private int _skill_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// gang_id and gang_position are required and are written even when zero. All other member
    /// details are optional.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PBGangMember")]
    [global::System.Serializable]
    public class PBGangMember : global::ProtoBuf.IExtensible
    {
        public PBGangMember() {}
        
        private long _gang_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }
        private int _gang_position;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gang_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gang_position
        {
            get { return _gang_position; }
            set { _gang_position = value; }
        }
        private int _gang_contribution;
        /// <summary>
        /// gang_contribution and gang_contribution_aggregate are independent optional ints. Nothing
        /// here keeps one below or equal to the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gang_contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gang_contribution
        {
            get { return _gang_contribution; }
            set { _gang_contribution = value; }
        }
        private int _gang_contribution_aggregate;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gang_contribution_aggregate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gang_contribution_aggregate
        {
            get { return _gang_contribution_aggregate; }
            set { _gang_contribution_aggregate = value; }
        }
        private long _member_role_id;
        /// <summary>
        /// member_role_id is a 64-bit optional id. When it is 0 it is omitted and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"member_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long member_role_id
        {
            get { return _member_role_id; }
            set { _member_role_id = value; }
        }
        private string _member_role_name = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"member_role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string member_role_name
        {
            get { return _member_role_name; }
            set { _member_role_name = value; }
        }
        private int _member_level;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"member_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int member_level
        {
            get { return _member_level; }
            set { _member_level = value; }
        }
        private int _member_last_login_time;
        /// <summary>
        /// The login and logout times are optional 32-bit ints with tags 8 and 9. A zero time is
        /// not sent, and a missing field reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"member_last_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int member_last_login_time
        {
            get { return _member_last_login_time; }
            set { _member_last_login_time = value; }
        }
        private int _member_last_logout_time;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"member_last_logout_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int member_last_logout_time
        {
            get { return _member_last_logout_time; }
            set { _member_last_logout_time = value; }
        }
        private int _online;
        /// <summary>
        /// online is an int flag sent as a varint only when it is nonzero, so an offline member
        /// with online 0 adds no bytes for tag 10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int online
        {
            get { return _online; }
            set { _online = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
