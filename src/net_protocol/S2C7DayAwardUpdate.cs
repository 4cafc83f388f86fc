/*
 * Defines the award entry, an awardId and status pair, which the award list messages share. Also
 * defines an update message that carries a list of such entries plus its own awardId. Both types
 * are read and written by protobuf-net according to their member tags, and both hold unknown
 * fields in their extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol{   
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAwardElem")]
    public class PBAwardElem : global::ProtoBuf.IExtensible
    {
        private int _awardId;
        private int _status;
        private global::ProtoBuf.IExtension extensionObject;
        public PBAwardElem() {}
        /// <summary>
        /// IsRequired makes protobuf-net write this value even when it is 0. TwosComplement encodes
        /// it as a plain varint, so a negative id costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardId
        {
            get { return _awardId; }
            set { _awardId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C7DayAwardUpdate")]
    public class S2C7DayAwardUpdate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Filled in place on read. Repeated tag-1 entries are appended in the order they arrive.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBAwardElem> _elemList = new global::System.Collections.Generic.List<PBAwardElem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"elemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAwardElem> elemList
        {
            get { return _elemList; }
        }

        private int _awardId;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tag 2 is separate from the awardId inside each list entry, and the two values need not
        /// match.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardId
        {
            get { return _awardId; }
            set { _awardId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
