/*
 * Describes a kingdom lobby view as a protobuf-net message under tags 1 to 9. It holds the leading
 * role's id, name, server and union, stone and food counts, the kingdom name and description, and
 * a repeated list of PBPowerRole entries. Every scalar is required, while the list may be empty.
 * The role list is declared first but carries the highest tag, 9, and protobuf-net orders fields
 * by tag.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CKingKingdomLobby")]
  [global::System.Serializable]
  public partial class S2CKingKingdomLobby : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Get-only and initialised here, so it is never null and deserialized entries are appended to
    /// it. Merging a second message into the same instance therefore adds to the entries already
    /// present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBPowerRole> _roleList = new global::System.Collections.Generic.List<PBPowerRole>();
    [global::ProtoBuf.ProtoMember(9, Name="roleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBPowerRole> roleList
    {
      get { return _roleList; }
    }
  
    /// <summary>
    /// Tag 1, key byte 0x08. The leader's id is a long, like PBPowerRole.roleId.
    /// </summary>
    private long _leaderRoleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="leaderRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long leaderRoleId
    {
      get { return _leaderRoleId; }
      set { _leaderRoleId = value; }
    }
    private string _leaderRoleName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="leaderRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string leaderRoleName
    {
      get { return _leaderRoleName; }
      set { _leaderRoleName = value; }
    }
    private string _leaderServerName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="leaderServerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string leaderServerName
    {
      get { return _leaderServerName; }
      set { _leaderServerName = value; }
    }
    private string _leaderUnionName;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="leaderUnionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string leaderUnionName
    {
      get { return _leaderUnionName; }
      set { _leaderUnionName = value; }
    }
    /// <summary>
    /// stone and food are int32 varints under tags 5 and 6. A stone of 1000 encodes as 28 E8 07.
    /// </summary>
    private int _stone;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int stone
    {
      get { return _stone; }
      set { _stone = value; }
    }
    private int _food;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int food
    {
      get { return _food; }
      set { _food = value; }
    }
    private string _kingdomName;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="kingdomName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string kingdomName
    {
      get { return _kingdomName; }
      set { _kingdomName = value; }
    }
    /// <summary>
    /// Required string under tag 8, with key byte (8&lt;&lt;3)|2 = 0x42.
    /// </summary>
    private string _desc;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
