/*
 * Carries two required strings, token and orderId, under protobuf-net tags 1 and 2. An extension
 * slot holds any fields this class does not declare.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CCHARGE360ORDERID")]
  [global::System.Serializable]
  public partial class S2CCHARGE360ORDERID : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Strings travel as length-prefixed UTF-8. A token of 20 ASCII characters costs one key byte,
    /// one length byte and 20 data bytes.
    /// </summary>
    private string _token;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="token", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private string _orderId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string orderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
