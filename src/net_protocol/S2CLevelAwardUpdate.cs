/*
 * Field-for-field twin of S2C7DayAwardUpdate: a repeated PBAwardElem list under tag 1 and a
 * required awardId under tag 2. Unknown fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol{   
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CLevelAwardUpdate")]
    public class S2CLevelAwardUpdate : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<PBAwardElem> _elemList = new global::System.Collections.Generic.List<PBAwardElem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"elemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAwardElem> elemList
        {
            get { return _elemList; }
        }

        private int _awardId;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Because the field is marked required, it is written as a varint even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardId
        {
            get { return _awardId; }
            set { _awardId = value; }
        }
        /// <summary>
        /// Returns the extension store, creating it only when createIfMissing is true and none
        /// exists yet.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
