/*
 * Describes one supporting role as a protobuf-net contract: an id, a name, a server name and a
 * count, all required under tags 1 to 4. These records are gathered in PBSupportData.support.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="PBSupportItem")]
  [global::System.Serializable]
  public partial class PBSupportItem : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// A long in TwosComplement format is a plain int64 varint. Ids up to 127 take one byte, and
    /// larger ones grow by one byte per seven bits.
    /// </summary>
    private long _support_role_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="support_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long support_role_id
    {
      get { return _support_role_id; }
      set { _support_role_id = value; }
    }
    private string _support_name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="support_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string support_name
    {
      get { return _support_name; }
      set { _support_name = value; }
    }
    private string _server_name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="server_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string server_name
    {
      get { return _server_name; }
      set { _server_name = value; }
    }
    /// <summary>
    /// Written as an int32 varint, so a negative support_num is sign-extended to ten bytes on the
    /// wire.
    /// </summary>
    private int _support_num;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="support_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int support_num
    {
      get { return _support_num; }
      set { _support_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
