/*
 * Reports a battleId and an int result under protobuf-net tags 1 and 2, both required. An
 * extension slot holds undeclared fields.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CKingBattleEnd")]
  [global::System.Serializable]
  public partial class S2CKingBattleEnd : global::ProtoBuf.IExtensible
  {
    
    private int _battleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int battleId
    {
      get { return _battleId; }
      set { _battleId = value; }
    }
    /// <summary>
    /// The result code is a plain int32 varint whose values are not interpreted inside this class.
    /// A result of 1 encodes as 10 01.
    /// </summary>
    private int _result;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
