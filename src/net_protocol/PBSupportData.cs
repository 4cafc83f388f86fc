/*
 * Wraps a repeated list of PBSupportItem entries under protobuf-net tag 1, alongside an extension
 * slot.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="PBSupportData")]
  [global::System.Serializable]
  public partial class PBSupportData : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The list is get-only and created up front, so it is never null and deserialization appends
    /// into it. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBSupportItem> _support = new global::System.Collections.Generic.List<PBSupportItem>();
    [global::ProtoBuf.ProtoMember(1, Name="support", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBSupportItem> support
    {
      get { return _support; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
