/*
 * Carries a repeated list of PBPowerRole entries under protobuf-net tag 1, with an extension slot.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CKingPowerJoinList")]
  [global::System.Serializable]
  public partial class S2CKingPowerJoinList : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Readonly and pre-created, so callers fill it with Add rather than assigning a new list, and
    /// deserialization appends into it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBPowerRole> _roleList = new global::System.Collections.Generic.List<PBPowerRole>();
    [global::ProtoBuf.ProtoMember(1, Name="roleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBPowerRole> roleList
    {
      get { return _roleList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
