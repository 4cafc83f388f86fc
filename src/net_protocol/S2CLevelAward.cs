/*
 * Message with one repeated field, tag 1, of PBAwardElem entries. It has the same layout as
 * S2C7DayAward, so identical bytes decode into either type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol{   
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CLevelAward")]
    public class S2CLevelAward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts empty rather than null, so a message with no entries reads back as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBAwardElem> _elemList = new global::System.Collections.Generic.List<PBAwardElem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"elemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAwardElem> elemList
        {
            get { return _elemList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
