/*
 * Carries two required ints, support_shutdown and ticket_num, under protobuf-net tags 1 and 2,
 * plus an extension slot.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CSupport")]
  [global::System.Serializable]
  public partial class S2CSupport : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Both ints are always written, so a message with both values at 0 still holds four bytes: 08
    /// 00 10 00.
    /// </summary>
    private int _support_shutdown;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="support_shutdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int support_shutdown
    {
      get { return _support_shutdown; }
      set { _support_shutdown = value; }
    }
    private int _ticket_num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ticket_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ticket_num
    {
      get { return _ticket_num; }
      set { _ticket_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
