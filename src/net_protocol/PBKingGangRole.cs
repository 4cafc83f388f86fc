/*
 * Carries one role's record for a gang listing as a protobuf-net contract with seven required
 * fields under tags 1 to 7 and an extension slot. The serializer reads and writes through the
 * public properties, keyed by tag number, so the private fields serve only as backing storage.
 * S2CKingGangMemberList holds a repeated list of these records.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="PBKingGangRole")]
  [global::System.Serializable]
  public partial class PBKingGangRole : global::ProtoBuf.IExtensible
  {
    
    private long _roleId;
    /// <summary>
    /// Tag 1 is a signed varint with key byte (1&lt;&lt;3)|0 = 0x08. A roleId of 300 goes out as 08
    /// AC 02, and a negative id takes ten value bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _roleName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _occupation;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int occupation
    {
      get { return _occupation; }
      set { _occupation = value; }
    }
    private bool _isJoin;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="isJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isJoin
    {
      get { return _isJoin; }
      set { _isJoin = value; }
    }
    private bool _isAdmin;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="isAdmin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isAdmin
    {
      get { return _isAdmin; }
      set { _isAdmin = value; }
    }
    private bool _isOnline;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="isOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isOnline
    {
      get { return _isOnline; }
      set { _isOnline = value; }
    }
    /// <summary>
    /// Holds fields met during deserialization that this class does not declare. It is created only
    /// when protobuf-net asks with createIfMissing true, and stays null otherwise.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
