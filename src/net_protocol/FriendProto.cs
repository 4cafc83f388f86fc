/*
 * Defines the friend-related message contracts that protobuf-net reads and writes: a friend list,
 * a broadcast holding a role id and a type code, a detail message, and a flower list whose entries
 * each describe one other role. Each property is bound to a fixed numeric tag by its ProtoMember
 * attribute. The wire carries those tag numbers, not the property names, so changing a tag breaks
 * compatibility with any peer still using the old number. Each class also keeps an extension
 * object, so fields with tags it does not declare survive a deserialize-then-serialize round trip
 * instead of being dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CFriendList")]
    public class S2CFriendList : global::ProtoBuf.IExtensible
    {
        public S2CFriendList() {}

        /// <summary>
        /// The list is created once, is readonly and has only a getter, so it is never null.
        /// protobuf-net fills it by adding one decoded PBFriend per tag-1 entry, in wire order. An
        /// empty list writes nothing for tag 1, so a receiver cannot tell an empty list from an
        /// absent field. Merging a second payload into the same instance appends to the existing
        /// entries rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBFriend> _friends = new global::System.Collections.Generic.List<PBFriend>();
        [global::ProtoBuf.ProtoMember(1, Name=@"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBFriend> friends
        {
            get { return _friends; }
        }

        /// <summary>
        /// Holds fields whose tags this class does not declare. It stays null until
        /// GetExtensionObject is called with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it can be reached only through an
        /// IExtensible reference. Extensible.GetExtensionObject takes the field by ref, so an
        /// object it creates is stored back here and reused on later calls.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBFriendBroadcast")]
    public class PBFriendBroadcast : global::ProtoBuf.IExtensible
    {
        public PBFriendBroadcast() {}

        private long _role_id;
        /// <summary>
        /// IsRequired makes protobuf-net write role_id even when it is 0. TwosComplement encodes it
        /// as a plain varint: 300 takes two bytes, and any negative id takes ten bytes because it
        /// is not zigzag-compressed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        private int _type;
        /// <summary>
        /// type is a raw int with no enum or range check, so any value the sender puts under tag 2
        /// is accepted as it stands.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    /// <summary>
    /// Declares no tagged members. Every field in an incoming payload therefore lands in the
    /// extension object, and a new instance serializes to an empty message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CFriendDetail")]
    public class S2CFriendDetail : global::ProtoBuf.IExtensible
    {
        public S2CFriendDetail() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGrantFlowerItem")]
    public class S2CGrantFlowerItem : global::ProtoBuf.IExtensible
    {
        public S2CGrantFlowerItem() {}

        private long _role_friend_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_friend_id
        {
            get { return _role_friend_id; }
            set { _role_friend_id = value; }
        }

        /// <summary>
        /// Starts as the empty string, matching the DefaultValue attribute. Because the field is
        /// not required, protobuf-net skips writing it while it equals that default. A receiver
        /// that sees no tag 2 keeps the empty string rather than null.
        /// </summary>
        private string _role_friend_name_ = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_friend_name_", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string role_friend_name_
        {
            get { return _role_friend_name_; }
            set { _role_friend_name_ = value; }
        }

        /// <summary>
        /// Tags 3 to 8 are all required, so each one is written even when it is 0 or false. The int
        /// fields use the same plain varint encoding as role_friend_id.
        /// </summary>
        private int _flower_count;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"flower_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flower_count
        {
            get { return _flower_count; }
            set { _flower_count = value; }
        }

        private int _exp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        /// <summary>
        /// Each bool goes on the wire as a varint 0 or 1 under its own tag.
        /// </summary>
        private bool _grant;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"grant", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool grant
        {
            get { return _grant; }
            set { _grant = value; }
        }

        private bool _is_friend;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"is_friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_friend
        {
            get { return _is_friend; }
            set { _is_friend = value; }
        }

        private bool _is_online;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"is_online", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_online
        {
            get { return _is_online; }
            set { _is_online = value; }
        }

        private int _log_time;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"log_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int log_time
        {
            get { return _log_time; }
            set { _log_time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGrantFlowerList")]
    public class S2CGrantFlowerList : global::ProtoBuf.IExtensible
    {
        public S2CGrantFlowerList() {}

        /// <summary>
        /// forbid_flag is a required int that is written under tag 1. The class does not interpret
        /// its value.
        /// </summary>
        private int _forbid_flag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"forbid_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int forbid_flag
        {
            get { return _forbid_flag; }
            set { _forbid_flag = value; }
        }

        /// <summary>
        /// Each entry is a full S2CGrantFlowerItem, written as its own length-delimited sub-message
        /// under tag 2. The required fields inside each item are therefore written once per entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<S2CGrantFlowerItem> _item = new global::System.Collections.Generic.List<S2CGrantFlowerItem>();
        [global::ProtoBuf.ProtoMember(2, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CGrantFlowerItem> item
        {
            get { return _item; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
