/*
 * Defines a ranking entry and a message that carries a list of them together with a float lim.
 * Each entry holds two strings, a float amount and two 64-bit ids. The floats use FixedSize, so
 * each takes four bytes whatever its value, while the longs are varints. protobuf-net fills
 * ranklist by appending entries as they are read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol{   
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CRankData")]
    public class WorldS2CRankData : global::ProtoBuf.IExtensible
    {
        private string _uname;
        private string _servername;
        /// <summary>
        /// FixedSize gives the 32-bit fixed encoding, so 0.5f and 1e9f both cost four bytes.
        /// </summary>
        private float _amount;
        /// <summary>
        /// TwosComplement varint: small positive ids take few bytes, but a negative id takes ten.
        /// </summary>
        private long _roleid;
        private long _svrid;
        private global::ProtoBuf.IExtension extensionObject;
        public WorldS2CRankData() {}
        /// <summary>
        /// Strings go on the wire as length-prefixed UTF-8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string uname
        {
            get { return _uname; }
            set { _uname = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"servername", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string servername
        {
            get { return _servername; }
            set { _servername = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleid
        {
            get { return _roleid; }
            set { _roleid = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"svrid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long svrid
        {
            get { return _svrid; }
            set { _svrid = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CConsumeRank")]
    public class WorldS2CConsumeRank : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Entries keep the order in which they were written; nothing here sorts them by amount.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WorldS2CRankData> _ranklist = new global::System.Collections.Generic.List<WorldS2CRankData>();
        [global::ProtoBuf.ProtoMember(1, Name=@"ranklist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorldS2CRankData> ranklist
        {
            get { return _ranklist; }
        }

        /// <summary>
        /// Tag 2 follows the list at tag 1. As a required float it is sent even when it is 0.
        /// </summary>
        private float _lim;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lim", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float lim
        {
            get { return _lim; }
            set { _lim = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
