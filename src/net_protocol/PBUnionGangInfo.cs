/*
 * Describes one gang in a union bracket: id, name, server, index and an optional win flag, under
 * protobuf-net tags 1 to 5. S2CKingPowerGangList and both side lists of S2CKingPowerVSList carry
 * these records.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="PBUnionGangInfo")]
  [global::System.Serializable]
  public partial class PBUnionGangInfo : global::ProtoBuf.IExtensible
  {
    
    private long _gangId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="gangId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long gangId
    {
      get { return _gangId; }
      set { _gangId = value; }
    }
    private string _gangName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="gangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string gangName
    {
      get { return _gangName; }
      set { _gangName = value; }
    }
    private string _serverName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="serverName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string serverName
    {
      get { return _serverName; }
      set { _serverName = value; }
    }
    /// <summary>
    /// The index is required, so tag 4 is written even when its value is 0.
    /// </summary>
    private int _index;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// This field is optional with a default of false. protobuf-net omits it when false, and a
    /// message without tag 5 reads back as false, so an absent flag and an explicit false cannot be
    /// told apart.
    /// </summary>
    private bool _isWin = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="isWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isWin
    {
      get { return _isWin; }
      set { _isWin = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
