/*
 * Message with three required fields: pro and totemId as varint ints under tags 1 and 2, and isSuc
 * as a bool under tag 3, all handled by protobuf-net.
 */
using System;
using ProtoBuf;

namespace net_protocol{   
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSpriteTotem")]
    public class S2CSpriteTotem : global::ProtoBuf.IExtensible
    {
        private int _pro;
        private int _totemId;
        /// <summary>
        /// Starts false. Because the field is required, false is still sent as varint 0 rather than
        /// left out.
        /// </summary>
        private bool _isSuc;
        private global::ProtoBuf.IExtension extensionObject;
        public S2CSpriteTotem() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pro", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pro
        {
            get { return _pro; }
            set { _pro = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"totemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totemId
        {
            get { return _totemId; }
            set { _totemId = value; }
        }
        
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isSuc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isSuc
		{
			get { return _isSuc; }
			set { _isSuc = value; }
		}


        /// <summary>
        /// Unknown fields met while reading are buffered here so that they are written back out
        /// unchanged.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
