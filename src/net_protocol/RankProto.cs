/*
 * Defines the protobuf-net wire contracts for leaderboard rows and statue lists. S2CRankRowData
 * holds one row, S2CRankList wraps rows as a repeated field, S2CRankData pairs a list with an int
 * type, and S2CRankListWithRoleData adds a second list plus a role's own index and value. Nesting
 * is by reference, so a reader reaches rows through rank_data, then rank_list, then rank_rows, and
 * any optional object link on that path may be null after a read. Every contract here keeps
 * incoming fields it has no property for in its private extension object, so those fields are
 * written back out when the same instance is serialized again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// One leaderboard row. Fields 1, 3 and 4 are marked required, so protobuf-net writes them even
    /// when they hold zero; only obj_name can be left off the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRankRowData")]
    public class S2CRankRowData : global::ProtoBuf.IExtensible
    {
        public S2CRankRowData() {}

        /// <summary>
        /// The number 1, not the property name, identifies this value on the wire. Renumbering it
        /// breaks decoding against any peer still using the old number, while renaming the property
        /// changes nothing on the wire.
        /// </summary>
        private long _obj_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"obj_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long obj_id
        {
            get { return _obj_id; }
            set { _obj_id = value; }
        }

        /// <summary>
        /// Starts as the empty string and carries DefaultValue(""), so an empty name is skipped
        /// when writing, and a message without field 2 reads back as "" rather than null.
        /// </summary>
        private string _obj_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"obj_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string obj_name
        {
            get { return _obj_name; }
            set { _obj_name = value; }
        }

        /// <summary>
        /// Encoded as a plain varint: 300 takes two bytes (0xAC 0x02), but a negative index is
        /// sign-extended and takes ten, because TwosComplement does not zigzag-encode.
        /// </summary>
        private int _rank_index;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rank_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_index
        {
            get { return _rank_index; }
            set { _rank_index = value; }
        }

        /// <summary>
        /// Held as long, so values above int.MaxValue (2,147,483,647) fit without wrapping. On the
        /// wire a varint needs one byte per seven bits, so 3,000,000,000 takes five.
        /// </summary>
        private long _rank_value;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rank_value
        {
            get { return _rank_value; }
            set { _rank_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Hands protobuf-net the buffer for field numbers this class does not declare. With
        /// createIfMissing false it returns whatever is stored, possibly null. With true the helper
        /// creates a buffer and stores it back through the ref, so later calls see the same one.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A repeated field alone: each row is written as its own length-prefixed entry under field 1.
    /// An empty list writes no bytes at all and reads back as an empty list, never null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRankList")]
    public class S2CRankList : global::ProtoBuf.IExtensible
    {
        public S2CRankList() {}

        /// <summary>
        /// Readonly and exposed without a setter, so protobuf-net fills it by adding to the
        /// existing list. Merging a second payload into the same instance appends its rows after
        /// the ones already present instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<S2CRankRowData> _rank_rows = new global::System.Collections.Generic.List<S2CRankRowData>();
        [global::ProtoBuf.ProtoMember(1, Name=@"rank_rows", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CRankRowData> rank_rows
        {
            get { return _rank_rows; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs a ranking type number with its rows. rank_type is written even when 0, while rank_list
    /// is written only when it is not null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRankData")]
    public class S2CRankData : global::ProtoBuf.IExtensible
    {
        public S2CRankData() {}

        private int _rank_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_type
        {
            get { return _rank_type; }
            set { _rank_type = value; }
        }

        /// <summary>
        /// Null by default, and still null after reading a message that lacks field 2, so readers
        /// must check it before touching rank_rows.
        /// </summary>
        private S2CRankList _rank_list = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CRankList rank_list
        {
            get { return _rank_list; }
            set { _rank_list = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Combines a full rank payload, an optional second list, and a role's own index and value. The
    /// role values live outside both lists and are written whether or not either list is present.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRankListWithRoleData")]
    public class S2CRankListWithRoleData : global::ProtoBuf.IExtensible
    {
        public S2CRankListWithRoleData() {}

        private S2CRankData _rank_data = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CRankData rank_data
        {
            get { return _rank_data; }
            set { _rank_data = value; }
        }

        /// <summary>
        /// A second, independent S2CRankList rather than an S2CRankData, so it carries rows but no
        /// rank_type of its own. It stays null unless field 2 was present.
        /// </summary>
        private S2CRankList _rank_data_extra = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_data_extra", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CRankList rank_data_extra
        {
            get { return _rank_data_extra; }
            set { _rank_data_extra = value; }
        }

        /// <summary>
        /// Required, so for any serialized instance this field is always on the wire. A 0 here is a
        /// value the sender held, not an absent field.
        /// </summary>
        private int _role_rank_index;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"role_rank_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int role_rank_index
        {
            get { return _role_rank_index; }
            set { _role_rank_index = value; }
        }

        private long _role_rank_value;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"role_rank_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_rank_value
        {
            get { return _role_rank_value; }
            set { _role_rank_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no fields, so an instance serializes to zero bytes unless its extension buffer
    /// holds fields kept from an earlier read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBStatue")]
    public class PBStatue : global::ProtoBuf.IExtensible
    {
        public PBStatue() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CStatueList")]
    public class S2CStatueList : global::ProtoBuf.IExtensible
    {
        public S2CStatueList() {}

        /// <summary>
        /// Each element is a length-prefixed sub-message. With PBStatue empty and carrying no
        /// extension data, each entry is just the key byte 0x0A and a length byte 0x00, so three
        /// statues take six bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBStatue> _statue_list = new global::System.Collections.Generic.List<PBStatue>();
        [global::ProtoBuf.ProtoMember(1, Name=@"statue_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBStatue> statue_list
        {
            get { return _statue_list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
