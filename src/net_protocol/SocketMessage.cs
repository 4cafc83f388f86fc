/*
 * Declares plain message types for protobuf-net. Each class keeps private backing fields and
 * exposes them through properties whose ProtoMember attributes fix the wire field number, the
 * encoding and whether the value is always written. On decode, protobuf-net builds an instance
 * through the public parameterless constructor and then assigns each property as its field
 * arrives; field order in the stream follows field numbers, not property order. Repeated values
 * sit behind get-only properties, so incoming elements are appended to the list the constructor
 * created. PBKingBattleSet travels as an embedded message inside C2SKingJoinBattleSet, and every
 * class keeps an extension store for fields it has no member for.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace net_protocol
{
    /// <summary>
    /// The contract name matters only when a schema is produced; the encoded bytes carry no type
    /// name, so whoever reads a payload must already know to decode it as this type.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SOreClick")]
    public class C2SOreClick : IExtensible
    {
        /// <summary>
        /// Field numbers, not names, identify values on the wire, so renaming _buId or buId is
        /// harmless, while changing the 1 in its ProtoMember breaks decoding by any peer still
        /// using 1.
        /// </summary>
        private int _buId;
        private int _holeId;
        /// <summary>
        /// Holds fields read from the stream that match no ProtoMember here, so that a decoded
        /// message can be re-encoded with them intact; it stays null until something asks for it to
        /// be created.
        /// </summary>
        private IExtension extensionObject;
        
        /// <summary>
        /// protobuf-net calls this constructor before filling properties; removing it or giving it
        /// parameters would stop deserialization of this type.
        /// </summary>
        public C2SOreClick() {}

        /// <summary>
        /// Explicit implementation, so it is reached only through IExtensible. With createIfMissing
        /// false it returns null while no unknown field has been stored; with true it creates the
        /// store once and keeps it through the ref field.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// IsRequired = true makes protobuf-net write the value even when it is 0, so a buId of 0
        /// still appears on the wire as field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"buId", DataFormat = DataFormat.TwosComplement)]
        public int buId
        {
            get { return _buId; }
            set { _buId = value; }
        }
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 300 takes two bytes, while any negative
        /// holeId, such as -1, is sign-extended to 64 bits and takes ten.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"holeId", DataFormat = DataFormat.TwosComplement)]
        public int holeId
        {
            get { return _holeId; }
            set { _holeId = value; }
        }
    }

    [Serializable, ProtoContract(Name = @"C2SOreRefresh")]
    public class C2SOreRefresh : IExtensible
    {
        private int _buId;
        /// <summary>
        /// Any int is accepted for type; nothing in the class restricts its range or maps it to
        /// named values.
        /// </summary>
        private int _type;
        private IExtension extensionObject;
        
        public C2SOreRefresh() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Uses the same field numbers and encodings as C2SOreClick, so buId 5 with type 2 encodes
        /// to exactly the bytes of buId 5 with holeId 2; only the type chosen at decode time tells
        /// the two apart.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"buId", DataFormat = DataFormat.TwosComplement)]
        public int buId
        {
            get { return _buId; }
            set { _buId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    }

    [Serializable, ProtoContract(Name = @"C2SFarm")]
    public class C2SFarm : IExtensible
    {
        private int _farmId;
        /// <summary>
        /// Optional with a default of 0: when landId is 0, protobuf-net leaves field 2 out, and a
        /// reader that finds it absent keeps the field's initial 0, so an unset landId and an
        /// explicit 0 cannot be distinguished.
        /// </summary>
        private int _landId;
        private int _seedsId;
        private IExtension extensionObject;
        
        public C2SFarm() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"farmId", DataFormat = DataFormat.TwosComplement)]
        public int farmId
        {
            get { return _farmId; }
            set { _farmId = value; }
        }
        /// <summary>
        /// Attribute order on a property has no effect; DefaultValue before or after ProtoMember
        /// yields the same contract.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
        public int landId
        {
            get { return _landId; }
            set { _landId = value; }
        }
        /// <summary>
        /// Behaves like landId: farmId 7 with landId 0 and seedsId 0 encodes only field 1, and
        /// adding seedsId 12 appends field 3 alone.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"seedsId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int seedsId
        {
            get { return _seedsId; }
            set { _seedsId = value; }
        }
    }

    [Serializable, ProtoContract(Name = @"C2SKingChangeMemberJob")]
    public class C2SKingChangeMemberJob : IExtensible
    {
        /// <summary>
        /// gang_id is 64-bit and is written as an int64 varint, so ids above 2147483647 survive the
        /// trip, which the int fields in these types cannot carry.
        /// </summary>
        private long _gang_id;
        private int _union_job;
        private IExtension extensionObject;
        
        public C2SKingChangeMemberJob() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"gang_id", DataFormat = DataFormat.TwosComplement)]
        public long gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"union_job", DataFormat = DataFormat.TwosComplement)]
        public int union_job
        {
            get { return _union_job; }
            set { _union_job = value; }
        }

        /// <summary>
        /// GetExtensionObject follows the properties here and precedes them in the ore and farm
        /// types; member order in the class changes nothing on the wire.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SKingFightStart")]
    public class C2SKingFightStart : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and created inline, so the list is never null; protobuf-net fills it in place
        /// through the get-only property instead of replacing it.
        /// </summary>
        private readonly System.Collections.Generic.List<long> _roles = new System.Collections.Generic.List<long>();
        
        public C2SKingFightStart() {}
        
        /// <summary>
        /// Without IsPacked, each role is written as its own field-1 entry: three roles give three
        /// tag-and-varint pairs. An empty list writes nothing, and a reader then sees an empty
        /// list, not null.
        /// </summary>
        [ProtoMember(1, Name=@"roles", DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<long> roles
        {
            // Callers add ids through the returned list, since there is no setter; decoding into
            // an instance that already holds ids appends to them rather than replacing them.
            get { return _roles; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SKingJoinBattleSet")]
    public class C2SKingJoinBattleSet : IExtensible
    {
        private long _gangId;
        private IExtension extensionObject;
        /// <summary>
        /// Each element is written under field 1 as a length-prefixed PBKingBattleSet, so two sets
        /// become two field-1 entries, each wrapping that set's own roleId, isJoin and isAdmin.
        /// </summary>
        private readonly System.Collections.Generic.List<PBKingBattleSet> _sets = new System.Collections.Generic.List<PBKingBattleSet>();
        
        public C2SKingJoinBattleSet() {}
        
        /// <summary>
        /// DataFormat.Default is the format for embedded message types; the element fields
        /// themselves are encoded by PBKingBattleSet's own attributes.
        /// </summary>
        [ProtoMember(1, Name=@"sets", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<PBKingBattleSet> sets
        {
            get { return _sets; }
        }

        /// <summary>
        /// gangId is field 2 although declared after sets; a message with one set and gangId 4
        /// writes the set first and then gangId, following the field numbers.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"gangId", DataFormat = DataFormat.TwosComplement)]
        public long gangId
        {
            get { return _gangId; }
            set { _gangId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"PBKingBattleSet")]
    public class PBKingBattleSet : IExtensible
    {
        private long _roleId;
        /// <summary>
        /// Both flags are required, so false is still written as a varint 0: roleId 9 with isJoin
        /// true and isAdmin false encodes all three fields.
        /// </summary>
        private bool _isJoin;
        private bool _isAdmin;
        private IExtension extensionObject;
        
        public PBKingBattleSet() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"isJoin", DataFormat = DataFormat.Default)]
        public bool isJoin
        {
            get { return _isJoin; }
            set { _isJoin = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"isAdmin", DataFormat = DataFormat.Default)]
        public bool isAdmin
        {
            get { return _isAdmin; }
            set { _isAdmin = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SKingGveOutScene")]
    public class C2SKingGveOutScene : IExtensible
    {
        /// <summary>
        /// A required bool is always written as a one-byte varint, 1 for true and 0 for false.
        /// </summary>
        private bool _isWin;
        /// <summary>
        /// killNum has no lower bound in the type; a negative count is accepted and written as a
        /// ten-byte varint.
        /// </summary>
        private int _killNum;
        private IExtension extensionObject;
        
        public C2SKingGveOutScene() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"isWin", DataFormat = DataFormat.Default)]
        public bool isWin
        {
            get { return _isWin; }
            set { _isWin = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"killNum", DataFormat = DataFormat.TwosComplement)]
        public int killNum
        {
            get { return _killNum; }
            set { _killNum = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SKingPlayerState")]
    public class C2SKingPlayerState : IExtensible
    {
        /// <summary>
        /// role_id is 64-bit, matching the roleId in PBKingBattleSet and the roles list of
        /// C2SKingFightStart.
        /// </summary>
        private long _role_id;
        /// <summary>
        /// state is a bare int with no enum or range check in the type, so any value the caller
        /// sets is sent as is.
        /// </summary>
        private int _state;
        private IExtension extensionObject;
        
        public C2SKingPlayerState() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SKingBattlePlayerLife")]
    public class C2SKingBattlePlayerLife : IExtensible
    {
        private long _role_id;
        /// <summary>
        /// life is 64-bit, unlike the int fields elsewhere, so values past 2147483647 are carried
        /// without truncation.
        /// </summary>
        private long _life;
        private IExtension extensionObject;
        
        public C2SKingBattlePlayerLife() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"life", DataFormat = DataFormat.TwosComplement)]
        public long life
        {
            get { return _life; }
            set { _life = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SKingUnionBid")]
    public class C2SKingUnionBid : IExtensible
    {
        private int _territory_id;
        /// <summary>
        /// price is a 32-bit int; a wider amount has to be narrowed by the caller before
        /// assignment, and a cast out of range wraps silently.
        /// </summary>
        private int _price;
        private IExtension extensionObject;
        
        public C2SKingUnionBid() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"territory_id", DataFormat = DataFormat.TwosComplement)]
        public int territory_id
        {
            get { return _territory_id; }
            set { _territory_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SKingPowerGangSet")]
    public class C2SKingPowerGangSet : IExtensible
    {
        private long _gangId;
        /// <summary>
        /// index is required, so 0 is written and a reader receives an explicit 0 rather than an
        /// absent field.
        /// </summary>
        private int _index;
        private IExtension extensionObject;
        
        public C2SKingPowerGangSet() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"gangId", DataFormat = DataFormat.TwosComplement)]
        public long gangId
        {
            get { return _gangId; }
            set { _gangId = value; }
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

    [Serializable, ProtoContract(Name = @"C2SSendFlower")]
    public class C2SSendFlower : IExtensible
    {
        /// <summary>
        /// role_id_to is the only 64-bit field here; type uses the same int varint encoding as the
        /// other type fields in these messages.
        /// </summary>
        private long _role_id_to;
        private int _type;
        private IExtension extensionObject;
        
        public C2SSendFlower() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"role_id_to", DataFormat = DataFormat.TwosComplement)]
        public long role_id_to
        {
            get { return _role_id_to; }
            set { _role_id_to = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SActivityApplyContent")]
    public class C2SActivityApplyContent : IExtensible
    {
        /// <summary>
        /// Unlike the strings in C2SActivityApplyApply, title and content start as null, so a new
        /// instance has no text until both are assigned.
        /// </summary>
        private string _title;
        private string _content;
        private int _state;
        private IExtension extensionObject;

        public C2SActivityApplyContent() { }

        /// <summary>
        /// Strings use DataFormat.Default, which writes a length prefix followed by UTF-8 bytes; a
        /// two-character title writes a length of 2 and two bytes when both characters are ASCII.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"title", DataFormat = DataFormat.Default)]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// Optional with default 0, so a state of 0 is left out of the encoding and a reader that
        /// gets no field 3 ends with 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SActivityApplyApply")]
    public class C2SActivityApplyApply : IExtensible
    {
        /// <summary>
        /// userId is the only required member; every other field here is optional and omitted when
        /// it equals its default.
        /// </summary>
        private long _userId;
        /// <summary>
        /// Starting at string.Empty matches the DefaultValue("") on userName, so an untouched
        /// instance omits field 2, and a reader that receives no field 2 ends with an empty string
        /// rather than null.
        /// </summary>
        private string _userName = string.Empty;
        private int _gameId;
        /// <summary>
        /// gatewayId is optional with a long default of 0; it is written as a 64-bit varint only
        /// when nonzero.
        /// </summary>
        private long _gatewayId;
        private int _platform;
        /// <summary>
        /// Same arrangement as userName: initial value and declared default are both empty, so
        /// absence and emptiness decode alike.
        /// </summary>
        private string _roleName = string.Empty;
        private IExtension extensionObject;

        public C2SActivityApplyApply() { }

        [ProtoMember(1, IsRequired = true, Name = @"userId", DataFormat = DataFormat.TwosComplement)]
        public long userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"userName", DataFormat = DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"gameId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gameId
        {
            get { return _gameId; }
            set { _gameId = value; }
        }
        [DefaultValue(default(long))]
        [ProtoMember(4, IsRequired = false, Name = @"gatewayId", DataFormat = DataFormat.TwosComplement)]
        public long gatewayId
        {
            get { return _gatewayId; }
            set { _gatewayId = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"platform", DataFormat = DataFormat.TwosComplement)]
        public int platform
        {
            get { return _platform; }
            set { _platform = value; }
        }
        [DefaultValue("")]
        [ProtoMember(6, IsRequired = false, Name = @"roleName", DataFormat = DataFormat.Default)]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SPetSkillInherit")]
    public class C2SPetSkillInherit : IExtensible
    {
        /// <summary>
        /// srcPetId and destPetId are independent ints; nothing in the type keeps them distinct, so
        /// equal values are encoded like any others.
        /// </summary>
        private int _srcPetId;
        private int _destPetId;
        private IExtension extensionObject;
        
        public C2SPetSkillInherit() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"srcPetId", DataFormat = DataFormat.TwosComplement)]
        public int srcPetId
        {
            get { return _srcPetId; }
            set { _srcPetId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"destPetId", DataFormat = DataFormat.TwosComplement)]
        public int destPetId
        {
            get { return _destPetId; }
            set { _destPetId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SPetSkillUseLuckyItem")]
    public class C2SPetSkillUseLuckyItem : IExtensible
    {
        /// <summary>
        /// stoneId is 64-bit while toPetId is 32-bit, so the two are not interchangeable even
        /// though both are written as varints.
        /// </summary>
        private long _stoneId;
        private int _toPetId;
        private IExtension extensionObject;
        
        public C2SPetSkillUseLuckyItem() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"stoneId", DataFormat = DataFormat.TwosComplement)]
        public long stoneId
        {
            get { return _stoneId; }
            set { _stoneId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"toPetId", DataFormat = DataFormat.TwosComplement)]
        public int toPetId
        {
            get { return _toPetId; }
            set { _toPetId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SPetSkillSpecialize")]
    public class C2SPetSkillSpecialize : IExtensible
    {
        private int _toPetId;
        /// <summary>
        /// page is required, so page 0 is still sent as field 2.
        /// </summary>
        private int _page;
        private IExtension extensionObject;
        
        public C2SPetSkillSpecialize() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"toPetId", DataFormat = DataFormat.TwosComplement)]
        public int toPetId
        {
            get { return _toPetId; }
            set { _toPetId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SPetSkillActive")]
    public class C2SPetSkillActive : IExtensible
    {
        /// <summary>
        /// Same field layout as C2SPetSkillUseLuckyItem, a required long at 1 and a required int at
        /// 2, so payloads of the two types cannot be told apart from the bytes alone.
        /// </summary>
        private long _stoneId;
        private int _type;
        private IExtension extensionObject;
        
        public C2SPetSkillActive() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"stoneId", DataFormat = DataFormat.TwosComplement)]
        public long stoneId
        {
            get { return _stoneId; }
            set { _stoneId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SRingElemUpgrade")]
    public class C2SRingElemUpgrade : IExtensible
    {
        private int _ringId;
        private int _ringElemId;
        /// <summary>
        /// Required bool, so useDiamond false is written explicitly as field 3 with value 0.
        /// </summary>
        private bool _useDiamond;
        private IExtension extensionObject;
        
        public C2SRingElemUpgrade() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"ringId", DataFormat = DataFormat.TwosComplement)]
        public int ringId
        {
            get { return _ringId; }
            set { _ringId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"ringElemId", DataFormat = DataFormat.TwosComplement)]
        public int ringElemId
        {
            get { return _ringElemId; }
            set { _ringElemId = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"useDiamond", DataFormat = DataFormat.Default)]
        public bool useDiamond
        {
            get { return _useDiamond; }
            set { _useDiamond = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"C2SSpriteTotemEmble")]
    public class C2SSpriteTotemEmble : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and never null; elements are appended on decode, and each id is written as a
        /// separate unpacked field-1 entry.
        /// </summary>
        private readonly System.Collections.Generic.List<long> _spiritualId = new System.Collections.Generic.List<long>();
        
        public C2SSpriteTotemEmble() {}
        
        [ProtoMember(1, Name=@"spiritualId", DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<long> spiritualId
        {
            get { return _spiritualId; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"S2CVersion")]
    public class S2CVersion : IExtensible
    {
        /// <summary>
        /// Optional with default 0, so version 0 produces an empty message body, and a reader that
        /// receives zero bytes decodes to version 0.
        /// </summary>
        private int _version;
        private IExtension extensionObject;
        
        public S2CVersion() {}
        
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = DataFormat.TwosComplement)]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"S2CGetServerTimeResp")]
    public class S2CGetServerTimeResp : IExtensible
    {
        /// <summary>
        /// Both timestamps are required 64-bit values, so each is always written, even when 0.
        /// </summary>
        private long _client_time;
        private long _server_time;
        private IExtension extensionObject;
        
        public S2CGetServerTimeResp() {}
        
        [ProtoMember(1, IsRequired = true, Name=@"client_time", DataFormat = DataFormat.TwosComplement)]
        public long client_time
        {
            get { return _client_time; }
            set { _client_time = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"server_time", DataFormat = DataFormat.TwosComplement)]
        public long server_time
        {
            get { return _server_time; }
            set { _server_time = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"S2CSlotMachineStatus")]
    public class S2CSlotMachineStatus : IExtensible
    {
        private int _status;
        /// <summary>
        /// first_add, second_add and third_add are optional with default 0; a message where all
        /// three are 0 carries only status and any slot entries.
        /// </summary>
        private int _first_add;
        private int _second_add;
        private int _third_add;
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and never null; decoding appends to it, so reusing an instance for a second
        /// decode keeps the earlier slot values ahead of the new ones.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _slot = new System.Collections.Generic.List<int>();
        
        public S2CSlotMachineStatus() {}

        [ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"first_add", DataFormat = DataFormat.TwosComplement)]
        public int first_add
        {
            get { return _first_add; }
            set { _first_add = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"second_add", DataFormat = DataFormat.TwosComplement)]
        public int second_add
        {
            get { return _second_add; }
            set { _second_add = value; }
}
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"third_add", DataFormat = DataFormat.TwosComplement)]
        public int third_add
        {
            get { return _third_add; }
            set { _third_add = value; }
        }
        /// <summary>
        /// Field 5 is unpacked: slot values 1, 2 and 3 write three separate field-5 varints, and an
        /// empty list writes none.
        /// </summary>
        [ProtoMember(5, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> slot
        {
            get { return _slot; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"S2CInventoryAddItem")]
    public class S2CInventoryAddItem : IExtensible
    {
        private long _item_id;
        private int _item_slot;
        /// <summary>
        /// Carried as an embedded message under field 3; it starts null and stays null after
        /// decoding a payload that lacks field 3.
        /// </summary>
        private ItemData _item_data;
        private IExtension extensionObject;
        
        public S2CInventoryAddItem() {}

        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"item_slot", DataFormat = DataFormat.TwosComplement)]
        public int item_slot
        {
            get { return _item_slot; }
            set { _item_slot = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"item_data", DataFormat = DataFormat.Default)]
        public ItemData item_data
        {
            get { return _item_data; }
            set { _item_data = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"S2CInventoryDelItem")]
    public class S2CInventoryDelItem : IExtensible
    {
        private long _item_id;
        /// <summary>
        /// hide_msg and destroy are required bools, so both are always written, even when false.
        /// </summary>
        private bool _hide_msg;
        private bool _destroy;
        private IExtension extensionObject;
        
        public S2CInventoryDelItem() {}

        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"hide_msg", DataFormat = DataFormat.Default)]
        public bool hide_msg
        {
            get { return _hide_msg; }
            set { _hide_msg = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"destroy", DataFormat = DataFormat.Default)]
        public bool destroy
        {
            get { return _destroy; }
            set { _destroy = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
