/*
 * Carries a single required int, setNum, under protobuf-net tag 1. An extension slot keeps any
 * fields the class does not declare.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CJoinBattleInfo")]
  [global::System.Serializable]
  public partial class S2CJoinBattleInfo : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Key byte 0x08, so a setNum of 5 encodes as 08 05.
    /// </summary>
    private int _setNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="setNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int setNum
    {
      get { return _setNum; }
      set { _setNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
