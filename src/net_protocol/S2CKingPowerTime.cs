/*
 * Carries three required ints, step, timecount and fightCount, under protobuf-net tags 1 to 3.
 * These are the same tags and types S2CKingPowerInfo uses for its first three fields.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CKingPowerTime")]
  [global::System.Serializable]
  public partial class S2CKingPowerTime : global::ProtoBuf.IExtensible
  {
    
    private int _step;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int step
    {
      get { return _step; }
      set { _step = value; }
    }
    /// <summary>
    /// Required, so tag 2 is written even when it is 0. A timecount of 60 encodes as 10 3C.
    /// </summary>
    private int _timecount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="timecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int timecount
    {
      get { return _timecount; }
      set { _timecount = value; }
    }
    /// <summary>
    /// A negative fightCount is sign-extended and costs ten value bytes.
    /// </summary>
    private int _fightCount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="fightCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fightCount
    {
      get { return _fightCount; }
      set { _fightCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
