/*
 * Returns the members of a gang as a repeated PBKingGangRole list under protobuf-net tag 1. An
 * optional success flag and an optional gangId follow under tags 2 and 3.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CKingGangMemberList")]
  [global::System.Serializable]
  public partial class S2CKingGangMemberList : global::ProtoBuf.IExtensible
  {
    
    private readonly global::System.Collections.Generic.List<PBKingGangRole> _roleList = new global::System.Collections.Generic.List<PBKingGangRole>();
    [global::ProtoBuf.ProtoMember(1, Name="roleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBKingGangRole> roleList
    {
      get { return _roleList; }
    }
  
    /// <summary>
    /// Optional with default false, so the flag is written only when true and reads as false when
    /// absent.
    /// </summary>
    private bool _isSuc;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="isSuc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isSuc
    {
      get { return _isSuc; }
      set { _isSuc = value; }
    }
    /// <summary>
    /// Optional long defaulting to 0. A gangId of 0 is not sent, and an absent tag 3 comes back as
    /// 0.
    /// </summary>
    private long _gangId = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="gangId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long gangId
    {
      get { return _gangId; }
      set { _gangId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
