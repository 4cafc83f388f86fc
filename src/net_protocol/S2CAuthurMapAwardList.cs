/*
 * Message contract holding a repeated list of S2CAuthurMapAward entries under protobuf tag 1. Any
 * incoming fields it does not declare are kept in an extension object, so serialising it again
 * preserves them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CAuthurMapAwardList")]
    public class S2CAuthurMapAwardList : global::ProtoBuf.IExtensible
    {
        public S2CAuthurMapAwardList() {}

        /// <summary>
        /// The list is getter-only, so the deserializer appends into this same instance. An empty
        /// list writes nothing and reads back empty, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<S2CAuthurMapAward> _awards = new global::System.Collections.Generic.List<S2CAuthurMapAward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CAuthurMapAward> awards
        {
            get { return _awards; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
