/*
 * Reports a role's position in a battle: a long role_id, a PBVector3 position and an int battleId,
 * all required under protobuf-net tags 1 to 3.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CKingUnionBattleMove")]
  [global::System.Serializable]
  public partial class S2CKingUnionBattleMove : global::ProtoBuf.IExtensible
  {
    
    private long _role_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// An embedded message under wire type 2, with key byte (2&lt;&lt;3)|2 = 0x12 followed by the
    /// length of the encoded PBVector3. The property is null until it is set or read.
    /// </summary>
    private PBVector3 _position;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public PBVector3 position
    {
      get { return _position; }
      set { _position = value; }
    }
    private int _battleId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int battleId
    {
      get { return _battleId; }
      set { _battleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
