/*
 * Declares the protobuf-net message contracts for kingdoms, unions with their applications and
 * members, GVE progress and rankings, union battles, material territory bids, holes and seeds,
 * plus a run of response types that declare no fields. Each class keeps private backing fields
 * behind properties, and each ProtoMember attribute binds a property to a fixed tag number. Only
 * those numbers, the wire types and the IsRequired and DefaultValue settings decide the bytes.
 * Outer messages nest inner ones: S2CKingLand carries PBKingdom, PBUnion and PBKingGVE; PBUnion
 * lists PBUnionApply and PBUnionMember; the battle messages carry PBUnionPlayer. Instances share
 * no state, since each owns its lists and its own store of unrecognised fields, and protobuf-net
 * simply constructs an object and then sets fields in the order it reads them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// Kingdom record with id, name, king_role_id, food and stone under tags 1 to 5, used both as
    /// an element of S2CKingLand.allKingdom and as S2CKingLand.kingdom. Worked bytes: id=5, empty
    /// name, king_role_id=7, food=300, stone=0 encode as 08 05 18 07 20 AC 02 28 00. protobuf-net
    /// writes fields in ascending tag order, skips the name because it equals its default, and
    /// still writes the required zero stone.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingdom")]
    public class PBKingdom : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor, so the field
        /// initializers ("" for strings, empty lists elsewhere) are in place before any field is
        /// read. A message whose string field is absent therefore yields "" rather than null.
        /// </summary>
        public PBKingdom() {}

        /// <summary>
        /// Tag 1, varint. IsRequired makes protobuf-net write it even when it is 0, so id=0 still
        /// costs two bytes (08 00). The key byte is (1 &lt;&lt; 3) | 0 = 0x08. Only the number 1
        /// goes on the wire, so renaming the property keeps peers compatible but changing the tag
        /// number does not.
        /// </summary>
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Tag 2, length-delimited, key (2 &lt;&lt; 3) | 2 = 0x12. Because the field is optional
        /// with DefaultValue(""), an empty name is not written at all, and an absent name leaves
        /// this initializer in place. A name of three UTF-8 bytes costs 1 key + 1 length + 3 = 5
        /// bytes. Assigning null makes the writer skip the field, so the receiver sees "".
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Tag 3, 64-bit varint, so the field covers the full long range. Varints carry 7 bits per
        /// byte: the value 1 takes one byte, and 2^35 (36 bits) takes six. A negative value is
        /// always ten bytes.
        /// </summary>
        private long _king_role_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"king_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long king_role_id
        {
            get { return _king_role_id; }
            set { _king_role_id = value; }
        }

        /// <summary>
        /// Tag 4. TwosComplement on an int sign-extends negatives to 64 bits, so food = -1 is
        /// written as ten bytes, not four. Values 0 to 127 fit in a single byte.
        /// </summary>
        private int _food;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int food
        {
            get { return _food; }
            set { _food = value; }
        }

        /// <summary>
        /// Tag 5, required like food, so a kingdom with no stone still emits the two bytes 28 00.
        /// </summary>
        private int _stone;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stone
        {
            get { return _stone; }
            set { _stone = value; }
        }

        /// <summary>
        /// Store for fields this contract does not declare. protobuf-net fills it when it meets an
        /// unknown tag and writes its bytes back after the known fields. A peer that adds, say, tag
        /// 6 therefore keeps that data through a read and re-write here. It stays null until the
        /// first unknown field arrives.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation, so it is reachable only through the interface.
        /// Extensible.GetExtensionObject takes the field by ref: when createIfMissing is true and
        /// the field is null, the new store is written back into extensionObject. With false it
        /// returns the current value, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One application to a union: the target union_id and the applying gang's id, name, level,
    /// prestige and server name. PBUnion.unionApply lists these and S2CKingApplyUnion carries one.
    /// S2CDeleteUnionApply sends only a gang_id, of the same long type as tag 2 here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUnionApply")]
    public class PBUnionApply : global::ProtoBuf.IExtensible
    {
        public PBUnionApply() {}

        /// <summary>
        /// Tag 1, required int. Inside PBUnion each application is a nested length-prefixed entry,
        /// so this key 0x08 sits inside that entry and does not clash with PBUnion's own tag 1.
        /// </summary>
        private int _union_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }

        /// <summary>
        /// Tag 2, long varint. A gang id of 123456 fits in 17 bits and so takes three bytes.
        /// </summary>
        private long _gang_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }

        /// <summary>
        /// Tag 3, optional. It is skipped when empty and reads back as "" when absent.
        /// </summary>
        private string _gang_name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gang_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gang_name
        {
            get { return _gang_name; }
            set { _gang_name = value; }
        }

        /// <summary>
        /// Tag 4, required, so level 0 is still written as 20 00.
        /// </summary>
        private int _gang_level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gang_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gang_level
        {
            get { return _gang_level; }
            set { _gang_level = value; }
        }

        /// <summary>
        /// Tag 5. The value 128 is the first that needs two varint bytes (80 01), so the field
        /// grows from 2 to 3 bytes with its key.
        /// </summary>
        private int _gang_prestige;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gang_prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gang_prestige
        {
            get { return _gang_prestige; }
            set { _gang_prestige = value; }
        }

        /// <summary>
        /// Tag 6, optional string. The key byte is (6 &lt;&lt; 3) | 2 = 0x32.
        /// </summary>
        private string _server_name = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"server_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string server_name
        {
            get { return _server_name; }
            set { _server_name = value; }
        }

        /// <summary>
        /// Unknown tags on an application are kept per instance, so each entry of
        /// PBUnion.unionApply holds its own unrecognised data.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Returns the per-instance store, creating it only when protobuf-net asks for creation
            // while reading.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Membership row with a gang's id, its union_job code and its prestige. PBUnion.unionMember
    /// lists these and S2CAddUnionMember carries one. S2CKingChangeMemberJob declares gang_id and
    /// union_job with the same tags and types, so its bytes parse here with prestige left at 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUnionMember")]
    public class PBUnionMember : global::ProtoBuf.IExtensible
    {
        public PBUnionMember() {}

        /// <summary>
        /// Tag 1, long. No union id is stored in a member row; it appears only on the enclosing
        /// PBUnion.
        /// </summary>
        private long _gang_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }

        /// <summary>
        /// Tag 2, an int code whose values this class does not define. It is written even when 0
        /// because the field is required.
        /// </summary>
        private int _union_job;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"union_job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_job
        {
            get { return _union_job; }
            set { _union_job = value; }
        }

        /// <summary>
        /// Tag 3, required int prestige for this member.
        /// </summary>
        private int _prestige;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int prestige
        {
            get { return _prestige; }
            set { _prestige = value; }
        }

        /// <summary>
        /// Per-member store for unknown fields, created lazily by the method below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Union snapshot: id, intro, money, prestige and two repeated lists, pending applications (tag
    /// 5) and members (tag 6). It is carried by S2CKingUnion and S2CKingLand, and as a list by
    /// S2CKingUnionList. Each list entry is a separate key plus a length-prefixed sub-message. An
    /// application whose body is 20 bytes therefore costs 22 bytes here: key 0x2A, length 20, then
    /// the body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUnion")]
    public class PBUnion : global::ProtoBuf.IExtensible
    {
        public PBUnion() {}

        /// <summary>
        /// Tag 1, required union id.
        /// </summary>
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Tag 2, optional text. An empty intro produces no bytes.
        /// </summary>
        private string _intro = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"intro", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string intro
        {
            get { return _intro; }
            set { _intro = value; }
        }

        /// <summary>
        /// Tag 3, int range only. int.MaxValue (2^31 - 1, 31 bits) takes five varint bytes, and
        /// negatives take ten.
        /// </summary>
        private int _money;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }

        /// <summary>
        /// Tag 4, required int, written even when 0.
        /// </summary>
        private int _prestige;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int prestige
        {
            get { return _prestige; }
            set { _prestige = value; }
        }

        /// <summary>
        /// Readonly reference with no setter. protobuf-net adds each decoded entry to this existing
        /// list, so reading into an instance that already has entries appends rather than replaces.
        /// An empty list writes nothing, so a receiver cannot tell "no applications" from "field
        /// not sent".
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBUnionApply> _unionApply = new global::System.Collections.Generic.List<PBUnionApply>();
        [global::ProtoBuf.ProtoMember(5, Name=@"unionApply", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBUnionApply> unionApply
        {
            get { return _unionApply; }
        }

        /// <summary>
        /// Tag 6 with the same append behaviour, and entries keep their wire order. Before reading
        /// fresh data into a reused PBUnion, both lists must be cleared, or the old entries remain
        /// alongside the new.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBUnionMember> _unionMember = new global::System.Collections.Generic.List<PBUnionMember>();
        [global::ProtoBuf.ProtoMember(6, Name=@"unionMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBUnionMember> unionMember
        {
            get { return _unionMember; }
        }

        /// <summary>
        /// Unknown union fields are kept here, separately from those held by the nested apply and
        /// member entries.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A bid carrying nothing but an amount. It is used as an element of
    /// PBMaterialTerritory.bidList.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUnionBid")]
    public class PBUnionBid : global::ProtoBuf.IExtensible
    {
        public PBUnionBid() {}

        /// <summary>
        /// Tag 1, required. An amount of 1000 encodes as 08 E8 07: the low 7 bits (104) with the
        /// continuation bit give E8, then 1000 &gt;&gt; 7 = 7.
        /// </summary>
        private int _amount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        /// <summary>
        /// Store for tags beyond 1 that a peer may send inside a bid entry.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Donation entry pairing a gang_id with an amount, wrapped by S2CKingUnionDonate. Both fields
    /// are required, so gang 1 donating 0 encodes as the four bytes 08 01 10 00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUnionDonate")]
    public class PBUnionDonate : global::ProtoBuf.IExtensible
    {
        public PBUnionDonate() {}

        /// <summary>
        /// Tag 1, long gang id.
        /// </summary>
        private long _gang_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }

        /// <summary>
        /// Tag 2, int amount. A negative value is legal on the wire and costs ten bytes.
        /// </summary>
        private int _amount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        /// <summary>
        /// Unknown-field store for the donation entry.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Per-player state in a union battle: union id, an embedded PlayerAttr, three life counters
    /// and a kill count. S2CKingBattleEnter lists these and S2CKingPlayerEnter carries one.
    /// S2CKingBattlePlayerUpdate sends killCount, leftLife and maxLife under tags 1 to 3, which
    /// here mean unionId, player and life. Bytes of one read as the other would therefore land in
    /// the wrong properties.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUnionPlayer")]
    public class PBUnionPlayer : global::ProtoBuf.IExtensible
    {
        public PBUnionPlayer() {}

        /// <summary>
        /// Tag 1, required int union id.
        /// </summary>
        private int _unionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unionId
        {
            get { return _unionId; }
            set { _unionId = value; }
        }

        /// <summary>
        /// Tag 2, optional nested message. null is skipped on write, and an absent field reads back
        /// as null, so code that reads player has to handle null.
        /// </summary>
        private PlayerAttr _player = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerAttr player
        {
            get { return _player; }
            set { _player = value; }
        }

        /// <summary>
        /// Tag 3. This class sets no relation among life, maxLife and leftLife; each is an
        /// independent required int.
        /// </summary>
        private int _life;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int life
        {
            get { return _life; }
            set { _life = value; }
        }

        /// <summary>
        /// Tag 4, required, written even when 0.
        /// </summary>
        private int _maxLife;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"maxLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxLife
        {
            get { return _maxLife; }
            set { _maxLife = value; }
        }

        /// <summary>
        /// Tag 5, required int.
        /// </summary>
        private int _leftLife;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"leftLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leftLife
        {
            get { return _leftLife; }
            set { _leftLife = value; }
        }

        /// <summary>
        /// Tag 6, required int kill count.
        /// </summary>
        private int _killCount;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"killCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killCount
        {
            get { return _killCount; }
            set { _killCount = value; }
        }

        /// <summary>
        /// Unknown-field store for each player entry.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// GVE progress snapshot: remaining time, monster count, inbreak count, kill count, and the
    /// last killer's name and server. S2CKingGveUpdate wraps one, and S2CKingLand carries one at
    /// tag 5. The four ints are required and the two strings are optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingGVE")]
    public class PBKingGVE : global::ProtoBuf.IExtensible
    {
        public PBKingGVE() {}

        /// <summary>
        /// Tag 1, a plain int whose unit this class does not fix.
        /// </summary>
        private int _remainTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"remainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remainTime
        {
            get { return _remainTime; }
            set { _remainTime = value; }
        }

        /// <summary>
        /// Tag 2, required int.
        /// </summary>
        private int _monsterNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"monsterNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterNum
        {
            get { return _monsterNum; }
            set { _monsterNum = value; }
        }

        /// <summary>
        /// Tag 3, required int.
        /// </summary>
        private int _inbreakNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"inbreakNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int inbreakNum
        {
            get { return _inbreakNum; }
            set { _inbreakNum = value; }
        }

        /// <summary>
        /// Tag 4, required int. It is distinct from the killNum fields in the rank rows, which
        /// belong to other messages.
        /// </summary>
        private int _killNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killNum
        {
            get { return _killNum; }
            set { _killNum = value; }
        }

        /// <summary>
        /// Tag 5, optional. An empty name costs no bytes and reads back as "".
        /// </summary>
        private string _lastKillerName = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastKillerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lastKillerName
        {
            get { return _lastKillerName; }
            set { _lastKillerName = value; }
        }

        /// <summary>
        /// Tag 6, optional string with key 0x32; it follows the same empty-string rule as tag 5.
        /// </summary>
        private string _lastKillerServer = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lastKillerServer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lastKillerServer
        {
            get { return _lastKillerServer; }
            set { _lastKillerServer = value; }
        }

        /// <summary>
        /// Store for GVE fields not declared here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One row of the role ranking: roleId, roleName, serverName and killNum.
    /// S2CKingGveRank.roleList holds these in wire order. The row carries no rank number of its
    /// own.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingGveRoleRank")]
    public class PBKingGveRoleRank : global::ProtoBuf.IExtensible
    {
        public PBKingGveRoleRank() {}

        /// <summary>
        /// Tag 1, long role id. A value of 0 is still written because the field is required.
        /// </summary>
        private long _roleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// Tag 2, optional, defaulting to "".
        /// </summary>
        private string _roleName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }

        /// <summary>
        /// Tag 3, optional, defaulting to "".
        /// </summary>
        private string _serverName = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string serverName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        /// <summary>
        /// Tag 4, required int.
        /// </summary>
        private int _killNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killNum
        {
            get { return _killNum; }
            set { _killNum = value; }
        }

        /// <summary>
        /// Per-row store for unknown fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One row of the union ranking: unionId, unionName and killNum. The id is an int here, while
    /// role ids elsewhere in this file are long.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingGveUnionRank")]
    public class PBKingGveUnionRank : global::ProtoBuf.IExtensible
    {
        public PBKingGveUnionRank() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _unionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unionId
        {
            get { return _unionId; }
            set { _unionId = value; }
        }

        /// <summary>
        /// Tag 2, optional, skipped when "".
        /// </summary>
        private string _unionName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }

        /// <summary>
        /// Tag 3, required int.
        /// </summary>
        private int _killNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killNum
        {
            get { return _killNum; }
            set { _killNum = value; }
        }

        /// <summary>
        /// Per-row store for unknown fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Ranking response with two repeated row lists (tags 1 and 2) followed by four required ints:
    /// roleKillNum, unionKillNum, roleRankIndex and unionRankIndex. Because those four are
    /// required, even an empty ranking encodes to eight bytes (four keys, four zero values).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingGveRank")]
    public class S2CKingGveRank : global::ProtoBuf.IExtensible
    {
        public S2CKingGveRank() {}

        /// <summary>
        /// Tag 1, repeated, and appended to on read. Ten rows of 15 bytes each cost 10 × (1 key + 1
        /// length + 15) = 170 bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBKingGveRoleRank> _roleList = new global::System.Collections.Generic.List<PBKingGveRoleRank>();
        [global::ProtoBuf.ProtoMember(1, Name=@"roleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBKingGveRoleRank> roleList
        {
            get { return _roleList; }
        }

        /// <summary>
        /// Tag 2, repeated union rows with the same append rule.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBKingGveUnionRank> _unionList = new global::System.Collections.Generic.List<PBKingGveUnionRank>();
        [global::ProtoBuf.ProtoMember(2, Name=@"unionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBKingGveUnionRank> unionList
        {
            get { return _unionList; }
        }

        /// <summary>
        /// Tag 3, required int.
        /// </summary>
        private int _roleKillNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"roleKillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleKillNum
        {
            get { return _roleKillNum; }
            set { _roleKillNum = value; }
        }

        /// <summary>
        /// Tag 4, required int.
        /// </summary>
        private int _unionKillNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"unionKillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unionKillNum
        {
            get { return _unionKillNum; }
            set { _unionKillNum = value; }
        }

        /// <summary>
        /// Tag 5, required int. Whether it counts from 0 or 1 is not fixed by this class.
        /// </summary>
        private int _roleRankIndex;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"roleRankIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleRankIndex
        {
            get { return _roleRankIndex; }
            set { _roleRankIndex = value; }
        }

        /// <summary>
        /// Tag 6, required int with the same caveat as roleRankIndex.
        /// </summary>
        private int _unionRankIndex;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"unionRankIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unionRankIndex
        {
            get { return _unionRankIndex; }
            set { _unionRankIndex = value; }
        }

        /// <summary>
        /// Unknown-field store for the ranking response.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wrapper around one optional PBKingGVE at tag 1. When kingGve is null the whole message
    /// encodes to zero bytes, and the reader then gets kingGve == null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingGveUpdate")]
    public class S2CKingGveUpdate : global::ProtoBuf.IExtensible
    {
        public S2CKingGveUpdate() {}

        /// <summary>
        /// Optional nested message. It defaults to null and is skipped while null.
        /// </summary>
        private PBKingGVE _kingGve = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kingGve", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBKingGVE kingGve
        {
            get { return _kingGve; }
            set { _kingGve = value; }
        }

        /// <summary>
        /// Unknown-field store for the wrapper.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries a repeated list of PBAward under tag 1. An empty list encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingGveAward")]
    public class S2CKingGveAward : global::ProtoBuf.IExtensible
    {
        public S2CKingGveAward() {}

        /// <summary>
        /// Readonly list that protobuf-net appends to on read, keeping wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBAward> _awards = new global::System.Collections.Generic.List<PBAward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAward> awards
        {
            get { return _awards; }
        }

        /// <summary>
        /// Unknown-field store for the award message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Aggregate response: every kingdom (tag 1), an optional union (tag 2), a required
    /// roleKingPrestige long (tag 3), an optional single kingdom (tag 4) and an optional GVE
    /// snapshot (tag 5). The same PBKingdom type serves both the list and the single field, and
    /// nothing here links the two. Only tag 3 is always written, so the smallest encoding is two
    /// bytes, 18 00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingLand")]
    public class S2CKingLand : global::ProtoBuf.IExtensible
    {
        public S2CKingLand() {}

        /// <summary>
        /// Tag 1, repeated PBKingdom, appended on read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBKingdom> _allKingdom = new global::System.Collections.Generic.List<PBKingdom>();
        [global::ProtoBuf.ProtoMember(1, Name=@"allKingdom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBKingdom> allKingdom
        {
            get { return _allKingdom; }
        }

        /// <summary>
        /// Tag 2, optional PBUnion, null when absent.
        /// </summary>
        private PBUnion _union = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"union", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBUnion union
        {
            get { return _union; }
            set { _union = value; }
        }

        /// <summary>
        /// Tag 3, the one required scalar in this message, written even when 0.
        /// </summary>
        private long _roleKingPrestige;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"roleKingPrestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleKingPrestige
        {
            get { return _roleKingPrestige; }
            set { _roleKingPrestige = value; }
        }

        /// <summary>
        /// Tag 4, optional PBKingdom, null when absent; it is separate from the allKingdom entries.
        /// </summary>
        private PBKingdom _kingdom = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBKingdom kingdom
        {
            get { return _kingdom; }
            set { _kingdom = value; }
        }

        /// <summary>
        /// Tag 5, optional PBKingGVE, null when absent.
        /// </summary>
        private PBKingGVE _kingGve = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"kingGve", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBKingGVE kingGve
        {
            get { return _kingGve; }
            set { _kingGve = value; }
        }

        /// <summary>
        /// Unknown-field store for the aggregate response.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a single optional PBUnion at tag 1. A null union encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingUnion")]
    public class S2CKingUnion : global::ProtoBuf.IExtensible
    {
        public S2CKingUnion() {}

        /// <summary>
        /// Optional nested union. Callers must check for null after reading.
        /// </summary>
        private PBUnion _union = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBUnion union
        {
            get { return _union; }
            set { _union = value; }
        }

        /// <summary>
        /// Unknown-field store for this wrapper.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// List of PBUnion snapshots under tag 1. Each entry brings its own nested application and
    /// member lists, so message size grows with those.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingUnionList")]
    public class S2CKingUnionList : global::ProtoBuf.IExtensible
    {
        public S2CKingUnionList() {}

        /// <summary>
        /// Readonly list, appended to on read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBUnion> _unionList = new global::System.Collections.Generic.List<PBUnion>();
        [global::ProtoBuf.ProtoMember(1, Name=@"unionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBUnion> unionList
        {
            get { return _unionList; }
        }

        /// <summary>
        /// Unknown-field store for the union list.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps one optional PBUnionApply at tag 1, null when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingApplyUnion")]
    public class S2CKingApplyUnion : global::ProtoBuf.IExtensible
    {
        public S2CKingApplyUnion() {}

        /// <summary>
        /// Optional nested application; it encodes as key 0x0A, a length, then the application
        /// bytes.
        /// </summary>
        private PBUnionApply _unionApply = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unionApply", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBUnionApply unionApply
        {
            get { return _unionApply; }
            set { _unionApply = value; }
        }

        /// <summary>
        /// Unknown-field store for this wrapper.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries only a required gang_id at tag 1, the same long type as PBUnionApply.gang_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CDeleteUnionApply")]
    public class S2CDeleteUnionApply : global::ProtoBuf.IExtensible
    {
        public S2CDeleteUnionApply() {}

        /// <summary>
        /// Tag 1, long varint, always written.
        /// </summary>
        private long _gang_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps one optional PBUnionMember at tag 1, null when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CAddUnionMember")]
    public class S2CAddUnionMember : global::ProtoBuf.IExtensible
    {
        public S2CAddUnionMember() {}

        /// <summary>
        /// Optional nested member row.
        /// </summary>
        private PBUnionMember _unionMember = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unionMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBUnionMember unionMember
        {
            get { return _unionMember; }
            set { _unionMember = value; }
        }

        /// <summary>
        /// Unknown-field store for this wrapper.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// gang_id (tag 1, long) and union_job (tag 2, int), the same tags and types as in
    /// PBUnionMember. Both are required, so a change to job 0 for gang 0 still encodes as 08 00 10
    /// 00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingChangeMemberJob")]
    public class S2CKingChangeMemberJob : global::ProtoBuf.IExtensible
    {
        public S2CKingChangeMemberJob() {}

        /// <summary>
        /// Tag 1, required long.
        /// </summary>
        private long _gang_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }

        /// <summary>
        /// Tag 2, required int code.
        /// </summary>
        private int _union_job;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"union_job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_job
        {
            get { return _union_job; }
            set { _union_job = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// gang_id (tag 1, long) and union_id (tag 2, int), both required. S2CKingMemberExit has
    /// exactly the same layout, so the two messages are told apart only by whatever frames them,
    /// not by their bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingKickOutMember")]
    public class S2CKingKickOutMember : global::ProtoBuf.IExtensible
    {
        public S2CKingKickOutMember() {}

        /// <summary>
        /// Tag 1, required long.
        /// </summary>
        private long _gang_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }

        /// <summary>
        /// Tag 2, required int.
        /// </summary>
        private int _union_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same wire layout as S2CKingKickOutMember: gang_id at tag 1 and union_id at tag 2, both
    /// required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingMemberExit")]
    public class S2CKingMemberExit : global::ProtoBuf.IExtensible
    {
        public S2CKingMemberExit() {}

        /// <summary>
        /// Tag 1, required long.
        /// </summary>
        private long _gang_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gang_id
        {
            get { return _gang_id; }
            set { _gang_id = value; }
        }

        /// <summary>
        /// Tag 2, required int.
        /// </summary>
        private int _union_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries union_id (tag 1), leader_gang_id (tag 2), an optional leader_gang_name (tag 3) and
    /// old_gang_id (tag 4). The two gang ids are separate required longs, and nothing here requires
    /// them to differ.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingTransferUnion")]
    public class S2CKingTransferUnion : global::ProtoBuf.IExtensible
    {
        public S2CKingTransferUnion() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _union_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }

        /// <summary>
        /// Tag 2, required long.
        /// </summary>
        private long _leader_gang_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leader_gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long leader_gang_id
        {
            get { return _leader_gang_id; }
            set { _leader_gang_id = value; }
        }

        /// <summary>
        /// Tag 3, optional. It is skipped when "" and reads back as "" when absent.
        /// </summary>
        private string _leader_gang_name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leader_gang_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string leader_gang_name
        {
            get { return _leader_gang_name; }
            set { _leader_gang_name = value; }
        }

        /// <summary>
        /// Tag 4, required long.
        /// </summary>
        private long _old_gang_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"old_gang_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long old_gang_id
        {
            get { return _old_gang_id; }
            set { _old_gang_id = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps one optional PBUnionDonate at tag 1, null when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingUnionDonate")]
    public class S2CKingUnionDonate : global::ProtoBuf.IExtensible
    {
        public S2CKingUnionDonate() {}

        /// <summary>
        /// Optional nested donation entry.
        /// </summary>
        private PBUnionDonate _unionDonate = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unionDonate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBUnionDonate unionDonate
        {
            get { return _unionDonate; }
            set { _unionDonate = value; }
        }

        /// <summary>
        /// Unknown-field store for this wrapper.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Result with a required bool isSuc (tag 1), an optional unionName (tag 2) and a required
    /// gold_award int (tag 3).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingUnionSupportCheck")]
    public class S2CKingUnionSupportCheck : global::ProtoBuf.IExtensible
    {
        public S2CKingUnionSupportCheck() {}

        /// <summary>
        /// Tag 1, required. bool with DataFormat.Default is a varint 0 or 1, so false still encodes
        /// as 08 00.
        /// </summary>
        private bool _isSuc;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isSuc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuc
        {
            get { return _isSuc; }
            set { _isSuc = value; }
        }

        /// <summary>
        /// Tag 2, optional, skipped when "".
        /// </summary>
        private string _unionName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }

        /// <summary>
        /// Tag 3, required int, written even when isSuc is false; the two fields are not tied
        /// together here.
        /// </summary>
        private int _gold_award;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gold_award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold_award
        {
            get { return _gold_award; }
            set { _gold_award = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// List of PBGangShopItem entries under tag 1. An empty list encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingShopItemList")]
    public class S2CKingShopItemList : global::ProtoBuf.IExtensible
    {
        public S2CKingShopItemList() {}

        /// <summary>
        /// Readonly list, appended to on read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBGangShopItem> _item = new global::System.Collections.Generic.List<PBGangShopItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBGangShopItem> item
        {
            get { return _item; }
        }

        /// <summary>
        /// Unknown-field store for the shop list.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Battle entry state: battleId, status, timeCount, two union ids, self and opponent life pairs
    /// (tags 6 to 9), and a repeated players list at tag 10. The nine scalars are required, so they
    /// are written even when 0. The players key is (10 &lt;&lt; 3) | 2 = 0x52, still a single byte
    /// because tags up to 15 fit in one key byte.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingBattleEnter")]
    public class S2CKingBattleEnter : global::ProtoBuf.IExtensible
    {
        public S2CKingBattleEnter() {}

        /// <summary>
        /// Tag 1, required int battle id, shared by name with the other battle messages below.
        /// </summary>
        private int _battleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }

        /// <summary>
        /// Tag 2, an int code whose values this class does not define.
        /// </summary>
        private int _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Tag 3, required int.
        /// </summary>
        private int _timeCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"timeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timeCount
        {
            get { return _timeCount; }
            set { _timeCount = value; }
        }

        /// <summary>
        /// Tag 4, required int union id.
        /// </summary>
        private int _unionId1;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"unionId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unionId1
        {
            get { return _unionId1; }
            set { _unionId1 = value; }
        }

        /// <summary>
        /// Tag 5, required int union id. This class does not require it to differ from unionId1.
        /// </summary>
        private int _unionId2;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"unionId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unionId2
        {
            get { return _unionId2; }
            set { _unionId2 = value; }
        }

        /// <summary>
        /// Tag 6. S2CKingBattleUpdate carries the same four life fields but under tags 3 to 6, so
        /// the two layouts are not interchangeable.
        /// </summary>
        private int _selfLeftLife;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"selfLeftLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selfLeftLife
        {
            get { return _selfLeftLife; }
            set { _selfLeftLife = value; }
        }

        /// <summary>
        /// Tag 7, required int.
        /// </summary>
        private int _selfMaxLife;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"selfMaxLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selfMaxLife
        {
            get { return _selfMaxLife; }
            set { _selfMaxLife = value; }
        }

        /// <summary>
        /// Tag 8, required int.
        /// </summary>
        private int _oppoLeftLife;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"oppoLeftLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oppoLeftLife
        {
            get { return _oppoLeftLife; }
            set { _oppoLeftLife = value; }
        }

        /// <summary>
        /// Tag 9, required int.
        /// </summary>
        private int _oppoMaxLife;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"oppoMaxLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oppoMaxLife
        {
            get { return _oppoMaxLife; }
            set { _oppoMaxLife = value; }
        }

        /// <summary>
        /// Tag 10, repeated PBUnionPlayer, appended to on read in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBUnionPlayer> _players = new global::System.Collections.Generic.List<PBUnionPlayer>();
        [global::ProtoBuf.ProtoMember(10, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBUnionPlayer> players
        {
            get { return _players; }
        }

        /// <summary>
        /// Unknown-field store for the entry message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// battleId (tag 1) plus one optional PBUnionPlayer at tag 2. Despite its name, the players
    /// property holds a single entry, not a list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingPlayerEnter")]
    public class S2CKingPlayerEnter : global::ProtoBuf.IExtensible
    {
        public S2CKingPlayerEnter() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _battleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }

        /// <summary>
        /// Tag 2, optional nested player, null when absent.
        /// </summary>
        private PBUnionPlayer _players = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBUnionPlayer players
        {
            get { return _players; }
            set { _players = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// battleId (tag 1, int) and roleId (tag 2, long), both required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingPlayerExit")]
    public class S2CKingPlayerExit : global::ProtoBuf.IExtensible
    {
        public S2CKingPlayerExit() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _battleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }

        /// <summary>
        /// Tag 2, required long role id.
        /// </summary>
        private long _roleId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// roleId (tag 1, long) and a state code (tag 2, int), both required. The state values are not
    /// defined in this class.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingPlayerState")]
    public class S2CKingPlayerState : global::ProtoBuf.IExtensible
    {
        public S2CKingPlayerState() {}

        /// <summary>
        /// Tag 1, required long.
        /// </summary>
        private long _roleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// Tag 2, required int code.
        /// </summary>
        private int _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// battleId and timecount at tags 1 and 2, both required ints. S2CKingBattleBegin has the
    /// identical layout.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingBattleTimecount")]
    public class S2CKingBattleTimecount : global::ProtoBuf.IExtensible
    {
        public S2CKingBattleTimecount() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _battleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }

        /// <summary>
        /// Tag 2, required int.
        /// </summary>
        private int _timecount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"timecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timecount
        {
            get { return _timecount; }
            set { _timecount = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same two-int layout as S2CKingBattleTimecount. battleId 3 with timecount 60 encodes as 08 03
    /// 10 3C in both.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingBattleBegin")]
    public class S2CKingBattleBegin : global::ProtoBuf.IExtensible
    {
        public S2CKingBattleBegin() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _battleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }

        /// <summary>
        /// Tag 2, required int.
        /// </summary>
        private int _timecount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"timecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timecount
        {
            get { return _timecount; }
            set { _timecount = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Battle update with battleId, status and the self and opponent life pairs under tags 1 to 6,
    /// all required ints. It omits the timer, union ids and player list that S2CKingBattleEnter
    /// sends.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingBattleUpdate")]
    public class S2CKingBattleUpdate : global::ProtoBuf.IExtensible
    {
        public S2CKingBattleUpdate() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _battleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }

        /// <summary>
        /// Tag 2, an int code shared in meaning with S2CKingBattleEnter.status only by name.
        /// </summary>
        private int _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Tag 3, required int.
        /// </summary>
        private int _selfLeftLife;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"selfLeftLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selfLeftLife
        {
            get { return _selfLeftLife; }
            set { _selfLeftLife = value; }
        }

        /// <summary>
        /// Tag 4, required int.
        /// </summary>
        private int _selfMaxLife;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"selfMaxLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selfMaxLife
        {
            get { return _selfMaxLife; }
            set { _selfMaxLife = value; }
        }

        /// <summary>
        /// Tag 5, required int.
        /// </summary>
        private int _oppoLeftLife;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"oppoLeftLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oppoLeftLife
        {
            get { return _oppoLeftLife; }
            set { _oppoLeftLife = value; }
        }

        /// <summary>
        /// Tag 6, required int.
        /// </summary>
        private int _oppoMaxLife;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"oppoMaxLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oppoMaxLife
        {
            get { return _oppoMaxLife; }
            set { _oppoMaxLife = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// killCount, leftLife and maxLife under tags 1 to 3, all required ints. Unlike PBUnionPlayer,
    /// it carries no role or union id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingBattlePlayerUpdate")]
    public class S2CKingBattlePlayerUpdate : global::ProtoBuf.IExtensible
    {
        public S2CKingBattlePlayerUpdate() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _killCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"killCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killCount
        {
            get { return _killCount; }
            set { _killCount = value; }
        }

        /// <summary>
        /// Tag 2, required int.
        /// </summary>
        private int _leftLife;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leftLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leftLife
        {
            get { return _leftLife; }
            set { _leftLife = value; }
        }

        /// <summary>
        /// Tag 3, required int.
        /// </summary>
        private int _maxLife;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxLife
        {
            get { return _maxLife; }
            set { _maxLife = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Material territory entry: territoryId, status, timeCount, the owning unionId and unionName,
    /// and a repeated bidList of PBUnionBid at tag 6. S2CKingMaterialList lists these. S2CBidWnd
    /// uses the same tags 1 to 3 with the same int types, so a territory's bytes read as S2CBidWnd
    /// keep those three fields and send tags 4 to 6 to the extension store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMaterialTerritory")]
    public class PBMaterialTerritory : global::ProtoBuf.IExtensible
    {
        public PBMaterialTerritory() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _territoryId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"territoryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int territoryId
        {
            get { return _territoryId; }
            set { _territoryId = value; }
        }

        /// <summary>
        /// Tag 2, an int code not defined in this class.
        /// </summary>
        private int _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Tag 3, required int.
        /// </summary>
        private int _timeCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"timeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timeCount
        {
            get { return _timeCount; }
            set { _timeCount = value; }
        }

        /// <summary>
        /// Tag 4, required int, written even when 0.
        /// </summary>
        private int _unionId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unionId
        {
            get { return _unionId; }
            set { _unionId = value; }
        }

        /// <summary>
        /// Tag 5, optional, skipped when "".
        /// </summary>
        private string _unionName = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }

        /// <summary>
        /// Tag 6, repeated bids, appended to on read. Three bids of 1000 each cost 3 × (1 key + 1
        /// length + 3 body) = 15 bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBUnionBid> _bidList = new global::System.Collections.Generic.List<PBUnionBid>();
        [global::ProtoBuf.ProtoMember(6, Name=@"bidList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBUnionBid> bidList
        {
            get { return _bidList; }
        }

        /// <summary>
        /// Unknown-field store for the territory entry.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// List of PBMaterialTerritory under tag 1. An empty list encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKingMaterialList")]
    public class S2CKingMaterialList : global::ProtoBuf.IExtensible
    {
        public S2CKingMaterialList() {}

        /// <summary>
        /// Readonly list, appended to on read in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBMaterialTerritory> _territory_list = new global::System.Collections.Generic.List<PBMaterialTerritory>();
        [global::ProtoBuf.ProtoMember(1, Name=@"territory_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBMaterialTerritory> territory_list
        {
            get { return _territory_list; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// territoryId, status and timecount at tags 1 to 3, all required ints, matching the first
    /// three fields of PBMaterialTerritory.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CBidWnd")]
    public class S2CBidWnd : global::ProtoBuf.IExtensible
    {
        public S2CBidWnd() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _territoryId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"territoryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int territoryId
        {
            get { return _territoryId; }
            set { _territoryId = value; }
        }

        /// <summary>
        /// Tag 2, required int code.
        /// </summary>
        private int _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Tag 3, required int.
        /// </summary>
        private int _timecount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"timecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timecount
        {
            get { return _timecount; }
            set { _timecount = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs a holeId with a stoneId (tags 1 and 2, required ints). No list or wrapper in this file
    /// holds it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBHole")]
    public class PBHole : global::ProtoBuf.IExtensible
    {
        public PBHole() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _holeId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"holeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int holeId
        {
            get { return _holeId; }
            set { _holeId = value; }
        }

        /// <summary>
        /// Tag 2, required int, written even when 0.
        /// </summary>
        private int _stoneId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"stoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stoneId
        {
            get { return _stoneId; }
            set { _stoneId = value; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no fields, so an instance writes zero bytes unless it holds unknown fields. Any tag
    /// a peer sends is kept in the extension store and written back unchanged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CLandList")]
    public class S2CLandList : global::ProtoBuf.IExtensible
    {
        public S2CLandList() {}

        /// <summary>
        /// Holds every incoming field, since this class declares none of its own.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs seedsId with seedsNum (tags 1 and 2, required ints); S2CSeedsList lists these.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSeeds")]
    public class PBSeeds : global::ProtoBuf.IExtensible
    {
        public PBSeeds() {}

        /// <summary>
        /// Tag 1, required int.
        /// </summary>
        private int _seedsId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seedsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int seedsId
        {
            get { return _seedsId; }
            set { _seedsId = value; }
        }

        /// <summary>
        /// Tag 2, required int count. A negative count costs ten bytes.
        /// </summary>
        private int _seedsNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"seedsNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int seedsNum
        {
            get { return _seedsNum; }
            set { _seedsNum = value; }
        }

        /// <summary>
        /// Unknown-field store for each seed entry.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Repeated PBSeeds under tag 1, with the property name capitalised as Seeds.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSeedsList")]
    public class S2CSeedsList : global::ProtoBuf.IExtensible
    {
        public S2CSeedsList() {}

        /// <summary>
        /// Readonly list, appended to on read. Two entries with one-byte values cost 2 × (1 key + 1
        /// length + 4 body) = 12 bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBSeeds> _Seeds = new global::System.Collections.Generic.List<PBSeeds>();
        [global::ProtoBuf.ProtoMember(1, Name=@"Seeds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBSeeds> Seeds
        {
            get { return _Seeds; }
        }

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A response type with no declared fields. An empty payload decodes into a valid instance with
    /// nothing set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingBattleBeginResp")]
    public class PBKingBattleBeginResp : global::ProtoBuf.IExtensible
    {
        public PBKingBattleBeginResp() {}

        /// <summary>
        /// Receives every field the peer sends, because no tags are declared here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type. Its wire form is empty apart from any preserved unknown fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingBattleEndResp")]
    public class PBKingBattleEndResp : global::ProtoBuf.IExtensible
    {
        public PBKingBattleEndResp() {}

        /// <summary>
        /// Created only when an unknown field is read; otherwise it stays null and nothing extra is
        /// written.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no fields and is distinct from S2CKingBattlePlayerUpdate, which does carry
    /// killCount and life values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingBattlePlayerUpdate")]
    public class PBKingBattlePlayerUpdate : global::ProtoBuf.IExtensible
    {
        public PBKingBattlePlayerUpdate() {}

        /// <summary>
        /// Keeps any incoming tags so that re-serializing does not drop them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no fields and is distinct from S2CKingBattleTimecount, which carries battleId and
    /// timecount.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingBattleTimeCount")]
    public class PBKingBattleTimeCount : global::ProtoBuf.IExtensible
    {
        public PBKingBattleTimeCount() {}

        /// <summary>
        /// Lazily created store for everything the peer sends in this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response; it encodes to zero bytes when nothing unknown was read into it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingBattleUpdateResp")]
    public class PBKingBattleUpdateResp : global::ProtoBuf.IExtensible
    {
        public PBKingBattleUpdateResp() {}

        /// <summary>
        /// Unknown-field store, null until protobuf-net needs it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type; any payload lands in the extension store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingFarmAddTimeResp")]
    public class PBKingFarmAddTimeResp : global::ProtoBuf.IExtensible
    {
        public PBKingFarmAddTimeResp() {}

        /// <summary>
        /// Holds all incoming fields of this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type with the same zero-byte encoding when no unknown fields are held.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingFarmBuyLandResp")]
    public class PBKingFarmBuyLandResp : global::ProtoBuf.IExtensible
    {
        public PBKingFarmBuyLandResp() {}

        /// <summary>
        /// Unknown-field store, created on the first unknown tag.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingFarmBuySeedResp")]
    public class PBKingFarmBuySeedResp : global::ProtoBuf.IExtensible
    {
        public PBKingFarmBuySeedResp() {}

        /// <summary>
        /// Receives every field a peer sends, since none are declared.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type; reading any payload into it succeeds and stores the bytes as
    /// unknown fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingFarmHarvestResp")]
    public class PBKingFarmHarvestResp : global::ProtoBuf.IExtensible
    {
        public PBKingFarmHarvestResp() {}

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingFarmResp")]
    public class PBKingFarmResp : global::ProtoBuf.IExtensible
    {
        public PBKingFarmResp() {}

        /// <summary>
        /// Holds all incoming fields; they are written back after an empty set of known fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no fields and is unrelated at the wire level to S2CSeedsList, which carries a Seeds
    /// list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingFarmSeedsResp")]
    public class PBKingFarmSeedsResp : global::ProtoBuf.IExtensible
    {
        public PBKingFarmSeedsResp() {}

        /// <summary>
        /// Unknown-field store, null until needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingFarmSowSeedResp")]
    public class PBKingFarmSowSeedResp : global::ProtoBuf.IExtensible
    {
        public PBKingFarmSowSeedResp() {}

        /// <summary>
        /// Holds every field this message receives.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingMineGetResp")]
    public class PBKingMineGetResp : global::ProtoBuf.IExtensible
    {
        public PBKingMineGetResp() {}

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingMineRefreshResp")]
    public class PBKingMineRefreshResp : global::ProtoBuf.IExtensible
    {
        public PBKingMineRefreshResp() {}

        /// <summary>
        /// Unknown-field store, created when the first unknown tag is read.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingMineResp")]
    public class PBKingMineResp : global::ProtoBuf.IExtensible
    {
        public PBKingMineResp() {}

        /// <summary>
        /// Holds all incoming fields for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no fields and is distinct from PBUnionPlayer, which carries the battle player data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingPlayer")]
    public class PBKingPlayer : global::ProtoBuf.IExtensible
    {
        public PBKingPlayer() {}

        /// <summary>
        /// Keeps any incoming tags for round-tripping.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less message type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingPlayerBattle")]
    public class PBKingPlayerBattle : global::ProtoBuf.IExtensible
    {
        public PBKingPlayerBattle() {}

        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingPresentFlowerPlayerResp")]
    public class PBKingPresentFlowerPlayerResp : global::ProtoBuf.IExtensible
    {
        public PBKingPresentFlowerPlayerResp() {}

        /// <summary>
        /// Holds all fields the peer sends.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less response type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBKingPresentFlowerResp")]
    public class PBKingPresentFlowerResp : global::ProtoBuf.IExtensible
    {
        public PBKingPresentFlowerResp() {}

        /// <summary>
        /// Unknown-field store, null until needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less message type. Like every class here, it keeps unknown tags in its own extension
    /// store rather than in any shared place.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChangeGvgResData")]
    public class PBChangeGvgResData : global::ProtoBuf.IExtensible
    {
        public PBChangeGvgResData() {}

        /// <summary>
        /// Per-instance store; two instances never share unknown-field data.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
