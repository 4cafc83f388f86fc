/*
 * Describes one role entry, with its union and server names, as a protobuf-net contract of six
 * required fields under tags 1 to 6. It is listed inside S2CKingKingdomLobby and
 * S2CKingPowerJoinList. Here unionId is an int, matching PBUnionInfo.unionId, while roleId is a
 * long.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="PBPowerRole")]
  [global::System.Serializable]
  public partial class PBPowerRole : global::ProtoBuf.IExtensible
  {
    
    private int _type;
    /// <summary>
    /// IsRequired = true makes protobuf-net write the type field even when it is 0, instead of
    /// skipping it as a default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _roleId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _roleName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    /// <summary>
    /// Strings travel as length-prefixed UTF-8 under wire type 2. For tag 4 the key byte is
    /// (4&lt;&lt;3)|2 = 0x22.
    /// </summary>
    private string _unionName;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string unionName
    {
      get { return _unionName; }
      set { _unionName = value; }
    }
    private string _serverName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="serverName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string serverName
    {
      get { return _serverName; }
      set { _serverName = value; }
    }
    private int _unionId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int unionId
    {
      get { return _unionId; }
      set { _unionId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
