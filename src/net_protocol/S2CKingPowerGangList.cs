/*
 * Carries a repeated list of PBUnionGangInfo entries under protobuf-net tag 1, with nothing
 * besides an extension slot.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CKingPowerGangList")]
  [global::System.Serializable]
  public partial class S2CKingPowerGangList : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Never null. Each entry is written as its own tag 1 record, and an empty list leaves the
    /// message body empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBUnionGangInfo> _gangInfoList = new global::System.Collections.Generic.List<PBUnionGangInfo>();
    [global::ProtoBuf.ProtoMember(1, Name="gangInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBUnionGangInfo> gangInfoList
    {
      get { return _gangInfoList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
