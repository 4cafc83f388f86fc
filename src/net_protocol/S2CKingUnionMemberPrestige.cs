/*
 * Carries a gangId and a prestige value, both required, under protobuf-net tags 1 and 2. An
 * extension slot holds undeclared fields.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CKingUnionMemberPrestige")]
  [global::System.Serializable]
  public partial class S2CKingUnionMemberPrestige : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// gangId is a long, matching PBUnionGangInfo.gangId and S2CKingGangMemberList.gangId.
    /// </summary>
    private long _gangId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="gangId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long gangId
    {
      get { return _gangId; }
      set { _gangId = value; }
    }
    /// <summary>
    /// prestige is an int32 varint, so a prestige of 150 encodes as 10 96 01.
    /// </summary>
    private int _prestige;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int prestige
    {
      get { return _prestige; }
      set { _prestige = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
