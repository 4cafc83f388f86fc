/*
 * Defines one protobuf-net message holding a required int result and a repeated list of
 * PBRoleSummary entries. The serializer fills the getter-only list by appending each element it
 * reads, in wire order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CAuthResp")]
    public class S2CAuthResp : global::ProtoBuf.IExtensible
    {
        public S2CAuthResp() {}

        private int _result;
        /// <summary>
        /// Because the field is required, result is written even when it is zero. A value of 0
        /// still costs two bytes: key 0x08, then 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        private readonly global::System.Collections.Generic.List<PBRoleSummary> _roles = new global::System.Collections.Generic.List<PBRoleSummary>();
        [global::ProtoBuf.ProtoMember(2, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBRoleSummary> roles
        {
            get { return _roles; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
