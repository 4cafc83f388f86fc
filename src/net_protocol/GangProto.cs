/*
 * Defines gang-related message contracts serialized with protobuf-net: position codes as int
 * constants, lists of gangs, members, donations and prayers, per-member contribution figures,
 * building levels and upgrades, leader hand-over, shop items, Pve award and rank messages, and a
 * set of battle territory messages. Each list message wraps a single readonly repeated field.
 * Detail messages carry scalar fields tagged from 1 upward, and their optional strings or nested
 * messages default to the empty string or null. Wire compatibility rests on the tag numbers in the
 * ProtoMember attributes. Each contract class keeps an extension object that holds undeclared
 * fields so they can be written back out on serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// The position codes are plain int constants rather than an enum, so the type system does not
    /// tie them to any field that stores a position. They are also not contiguous (0, then 8 and
    /// 9). Code must match them by equality; it cannot use them as array indices or test them as a
    /// dense range.
    /// </summary>
    public static class PBGangPosition
    {
        public const int _GANG_POSITION_MEMBER = 0;
        public const int _GANG_POSITION_ASSISTANT = 8;
        public const int _GANG_POSITION_MAIN = 9;
    }

    /// <summary>
    /// A message wrapper around one repeated field. With no scalar members, an instance whose list
    /// is empty serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangList")]
    public class S2CGangList : global::ProtoBuf.IExtensible
    {
        public S2CGangList() {}

        /// <summary>
        /// Readonly and initialised inline, so the list is never null. Decoding adds one PBGang per
        /// tag-1 entry in the order they arrive. An empty list puts nothing on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBGang> _gang_list = new global::System.Collections.Generic.List<PBGang>();
        [global::ProtoBuf.ProtoMember(1, Name=@"gang_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBGang> gang_list
        {
            get { return _gang_list; }
        }

        /// <summary>
        /// Holds fields with tags this class does not declare. It is created only when
        /// GetExtensionObject is asked to create it, so it stays null for payloads that contain
        /// only known tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passing the field by ref lets Extensible.GetExtensionObject store an object it creates
        /// back into this instance. Later calls then return that same object.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangMemberList")]
    public class S2CGangMemberList : global::ProtoBuf.IExtensible
    {
        public S2CGangMemberList() {}

        /// <summary>
        /// Same never-null pattern as gang_list. The entries are PBGangMember messages, decoded in
        /// wire order under tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBGangMember> _member = new global::System.Collections.Generic.List<PBGangMember>();
        [global::ProtoBuf.ProtoMember(1, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBGangMember> member
        {
            get { return _member; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CAppliedGangDataList")]
    public class S2CAppliedGangDataList : global::ProtoBuf.IExtensible
    {
        public S2CAppliedGangDataList() {}

        /// <summary>
        /// A repeated long without IsPacked, so each id is written as its own tag-1 varint. The
        /// list does no de-duplication: an id sent twice appears twice.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _gang_id = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(1, Name=@"gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> gang_id
        {
            get { return _gang_id; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangMemberAttr")]
    public class S2CGangMemberAttr : global::ProtoBuf.IExtensible
    {
        public S2CGangMemberAttr() {}

        /// <summary>
        /// All three fields are required, so each is written even when it is zero. role_id
        /// identifies which role the two contribution figures belong to.
        /// </summary>
        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        private int _contribution;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int contribution
        {
            get { return _contribution; }
            set { _contribution = value; }
        }

        /// <summary>
        /// Stored separately from contribution. Nothing in this class keeps the two values
        /// consistent, so any relation between them is whatever the sender set.
        /// </summary>
        private int _contribution_aggregate;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"contribution_aggregate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int contribution_aggregate
        {
            get { return _contribution_aggregate; }
            set { _contribution_aggregate = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangMemberDonateData")]
    public class S2CGangMemberDonateData : global::ProtoBuf.IExtensible
    {
        public S2CGangMemberDonateData() {}

        /// <summary>
        /// Shares the role_id and role_name layout of tags 1 and 2 with S2CDonateData and
        /// S2CPrayData. Code that handles one of these messages can rely on the same tags for those
        /// two fields.
        /// </summary>
        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        /// <summary>
        /// An optional string that defaults to empty. It is left off the wire while empty and reads
        /// back as empty rather than null when tag 2 is absent.
        /// </summary>
        private string _role_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }

        /// <summary>
        /// offset is a signed int in plain varint form, so a negative offset such as -1 costs ten
        /// bytes on the wire. This class does not check its range.
        /// </summary>
        private int _offset;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        private int _member_contribute;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"member_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int member_contribute
        {
            get { return _member_contribute; }
            set { _member_contribute = value; }
        }

        /// <summary>
        /// Kept separate from member_contribute and required like it. Both are written even when
        /// zero, and this class does not relate the two.
        /// </summary>
        private int _member_contribute_aggregate;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"member_contribute_aggregate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int member_contribute_aggregate
        {
            get { return _member_contribute_aggregate; }
            set { _member_contribute_aggregate = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CDonateData")]
    public class S2CDonateData : global::ProtoBuf.IExtensible
    {
        public S2CDonateData() {}

        /// <summary>
        /// The same role_id and role_name layout as the other per-role messages in this file, with
        /// amount added as tag 3.
        /// </summary>
        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        private string _role_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }

        /// <summary>
        /// amount is required, so a donation of zero is still written explicitly under tag 3 rather
        /// than being left off.
        /// </summary>
        private int _amount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangDonateList")]
    public class S2CGangDonateList : global::ProtoBuf.IExtensible
    {
        public S2CGangDonateList() {}

        /// <summary>
        /// One S2CDonateData per tag-1 entry, kept in wire order. The class does no sorting or
        /// grouping by role_id, so repeated roles appear as separate entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<S2CDonateData> _donate_list = new global::System.Collections.Generic.List<S2CDonateData>();
        [global::ProtoBuf.ProtoMember(1, Name=@"donate_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CDonateData> donate_list
        {
            get { return _donate_list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPrayData")]
    public class S2CPrayData : global::ProtoBuf.IExtensible
    {
        public S2CPrayData() {}

        /// <summary>
        /// Holds only the role identity fields. An S2CPrayData carries no amount or other scalar
        /// data beyond these two.
        /// </summary>
        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        private string _role_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangPrayList")]
    public class S2CGangPrayList : global::ProtoBuf.IExtensible
    {
        public S2CGangPrayList() {}

        /// <summary>
        /// Never null, and filled in wire order. An empty prayer list serializes to nothing at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<S2CPrayData> _pray_list = new global::System.Collections.Generic.List<S2CPrayData>();
        [global::ProtoBuf.ProtoMember(1, Name=@"pray_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CPrayData> pray_list
        {
            get { return _pray_list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGangBuilding")]
    public class PBGangBuilding : global::ProtoBuf.IExtensible
    {
        public PBGangBuilding() {}

        /// <summary>
        /// building_category is a raw int with no enum mapping here, so categories this side does
        /// not know pass through unchanged. Both it and level are required and written even at 0.
        /// </summary>
        private int _building_category;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"building_category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int building_category
        {
            get { return _building_category; }
            set { _building_category = value; }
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

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangBuildingInitData")]
    public class S2CGangBuildingInitData : global::ProtoBuf.IExtensible
    {
        public S2CGangBuildingInitData() {}

        /// <summary>
        /// Entries are not merged by category. Two entries with the same building_category stay as
        /// two PBGangBuilding objects, in the order they were received.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBGangBuilding> _building_list = new global::System.Collections.Generic.List<PBGangBuilding>();
        [global::ProtoBuf.ProtoMember(1, Name=@"building_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBGangBuilding> building_list
        {
            get { return _building_list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangBuildingUpgrade")]
    public class S2CGangBuildingUpgrade : global::ProtoBuf.IExtensible
    {
        public S2CGangBuildingUpgrade() {}

        /// <summary>
        /// An optional nested message that defaults to null. While null, tag 1 is not written. A
        /// receiver that gets no tag 1 leaves the property null, so readers must check it before
        /// using building_category or level.
        /// </summary>
        private PBGangBuilding _building = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"building", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBGangBuilding building
        {
            get { return _building; }
            set { _building = value; }
        }

        /// <summary>
        /// gang_exp is required, so it is written even when building is null. A message with no
        /// building therefore still carries a gang_exp value.
        /// </summary>
        private int _gang_exp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gang_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gang_exp
        {
            get { return _gang_exp; }
            set { _gang_exp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangMakeOver")]
    public class S2CGangMakeOver : global::ProtoBuf.IExtensible
    {
        public S2CGangMakeOver() {}

        /// <summary>
        /// Both leader ids are required longs in plain varint form. The class does not compare
        /// them, so whatever pair the sender sets is serialized as it stands.
        /// </summary>
        private long _ex_leader_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ex_leader_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long ex_leader_id
        {
            get { return _ex_leader_id; }
            set { _ex_leader_id = value; }
        }

        private long _curr_leader_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"curr_leader_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long curr_leader_id
        {
            get { return _curr_leader_id; }
            set { _curr_leader_id = value; }
        }

        /// <summary>
        /// Optional, like the other name strings. It is omitted while empty and reads back as the
        /// empty string when absent.
        /// </summary>
        private string _curr_leader_name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curr_leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string curr_leader_name
        {
            get { return _curr_leader_name; }
            set { _curr_leader_name = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no tagged members. Anything a peer sends inside a shop item goes to the extension
    /// object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGangShopItem")]
    public class PBGangShopItem : global::ProtoBuf.IExtensible
    {
        public PBGangShopItem() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangShopItemList")]
    public class S2CGangShopItemList : global::ProtoBuf.IExtensible
    {
        public S2CGangShopItemList() {}

        /// <summary>
        /// Because PBGangShopItem declares no members, each entry encodes as a zero-length
        /// sub-message under tag 1. The number of entries still survives the round trip.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBGangShopItem> _item = new global::System.Collections.Generic.List<PBGangShopItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBGangShopItem> item
        {
            get { return _item; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangPveAward")]
    public class S2CGangPveAward : global::ProtoBuf.IExtensible
    {
        public S2CGangPveAward() {}

        /// <summary>
        /// Both fields are required ints, written even when zero. unlockedSceneId is not checked
        /// against any scene table here.
        /// </summary>
        private int _unlockedSceneId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unlockedSceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unlockedSceneId
        {
            get { return _unlockedSceneId; }
            set { _unlockedSceneId = value; }
        }

        private int _alterPiece;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"alterPiece", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int alterPiece
        {
            get { return _alterPiece; }
            set { _alterPiece = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangPveLvlUp")]
    public class S2CGangPveLvlUp : global::ProtoBuf.IExtensible
    {
        public S2CGangPveLvlUp() {}

        /// <summary>
        /// gangExp and altarPiece are required and always written. pveBuff under tag 3 is optional
        /// and may be absent.
        /// </summary>
        private int _gangExp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gangExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gangExp
        {
            get { return _gangExp; }
            set { _gangExp = value; }
        }

        private int _altarPiece;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"altarPiece", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int altarPiece
        {
            get { return _altarPiece; }
            set { _altarPiece = value; }
        }

        /// <summary>
        /// A nested PBGangPvebuffs message that defaults to null. It is written only when set, and
        /// readers must handle null when the sender left tag 3 out.
        /// </summary>
        private PBGangPvebuffs _pveBuff = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pveBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBGangPvebuffs pveBuff
        {
            get { return _pveBuff; }
            set { _pveBuff = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangPveRank")]
    public class S2CGangPveRank : global::ProtoBuf.IExtensible
    {
        public S2CGangPveRank() {}

        /// <summary>
        /// roleName is the only optional field in this message and sits at tag 1. It is skipped on
        /// the wire when empty, while tags 2 to 4 are always written.
        /// </summary>
        private string _roleName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }

        /// <summary>
        /// leftPveCount, alterPieceSum and highestFloor are required signed ints in plain varint
        /// form. A negative value is still carried, at ten bytes.
        /// </summary>
        private int _leftPveCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leftPveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leftPveCount
        {
            get { return _leftPveCount; }
            set { _leftPveCount = value; }
        }

        private int _alterPieceSum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"alterPieceSum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int alterPieceSum
        {
            get { return _alterPieceSum; }
            set { _alterPieceSum = value; }
        }

        private int _highestFloor;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"highestFloor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int highestFloor
        {
            get { return _highestFloor; }
            set { _highestFloor = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangPveRankList")]
    public class S2CGangPveRankList : global::ProtoBuf.IExtensible
    {
        public S2CGangPveRankList() {}

        /// <summary>
        /// Entries keep the order they had on the wire. The class does no sorting, so the ranking
        /// order is whatever the sender wrote.
        /// </summary>
        private readonly global::System.Collections.Generic.List<S2CGangPveRank> _gangPveRank = new global::System.Collections.Generic.List<S2CGangPveRank>();
        [global::ProtoBuf.ProtoMember(1, Name=@"gangPveRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CGangPveRank> gangPveRank
        {
            get { return _gangPveRank; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// This and the five contracts after it, down to S2CGangBattleTerritoryList, declare no tagged
    /// members. Serializing a new instance writes an empty message, and any fields a peer sends are
    /// kept only in the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGangBattleTerritoryBid")]
    public class PBGangBattleTerritoryBid : global::ProtoBuf.IExtensible
    {
        public PBGangBattleTerritoryBid() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGangBattleTerritorySupport")]
    public class PBGangBattleTerritorySupport : global::ProtoBuf.IExtensible
    {
        public PBGangBattleTerritorySupport() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangBattlePlayerList")]
    public class S2CGangBattlePlayerList : global::ProtoBuf.IExtensible
    {
        public S2CGangBattlePlayerList() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangBattleSupportResult")]
    public class S2CGangBattleSupportResult : global::ProtoBuf.IExtensible
    {
        public S2CGangBattleSupportResult() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangBattleTerritory")]
    public class S2CGangBattleTerritory : global::ProtoBuf.IExtensible
    {
        public S2CGangBattleTerritory() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds no repeated field of its own. Whatever a peer sends in this message is reachable only
    /// through the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGangBattleTerritoryList")]
    public class S2CGangBattleTerritoryList : global::ProtoBuf.IExtensible
    {
        public S2CGangBattleTerritoryList() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
