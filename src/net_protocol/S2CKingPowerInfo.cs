/*
 * Describes the state of a union contest under protobuf-net tags 1 to 8. It holds step, timecount
 * and fightCount as required ints, optional left and right PBUnionInfo, a waiting list of unions,
 * a list of PBUnionBid entries and an optional support_unionId. The first three fields repeat tags
 * 1 to 3 of S2CKingPowerTime with the same types. The lists sit at tags 6 and 7 though declared
 * first, and the nested unions are embedded messages.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CKingPowerInfo")]
  [global::System.Serializable]
  public partial class S2CKingPowerInfo : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Never null. An empty waitSelect writes no tag 6 records and reads back as an empty list, not
    /// null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBUnionInfo> _waitSelect = new global::System.Collections.Generic.List<PBUnionInfo>();
    [global::ProtoBuf.ProtoMember(6, Name="waitSelect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBUnionInfo> waitSelect
    {
      get { return _waitSelect; }
    }
  
    private readonly global::System.Collections.Generic.List<PBUnionBid> _bidList = new global::System.Collections.Generic.List<PBUnionBid>();
    [global::ProtoBuf.ProtoMember(7, Name="bidList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBUnionBid> bidList
    {
      get { return _bidList; }
    }
  
    private int _step;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int step
    {
      get { return _step; }
      set { _step = value; }
    }
    private int _timecount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="timecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int timecount
    {
      get { return _timecount; }
      set { _timecount = value; }
    }
    private int _fightCount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="fightCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fightCount
    {
      get { return _fightCount; }
      set { _fightCount = value; }
    }
    /// <summary>
    /// Optional nested message defaulting to null. When null, nothing is written for tag 4, and
    /// after reading it stays null unless the message carried that tag, so readers must check it
    /// before use.
    /// </summary>
    private PBUnionInfo _leftUnion = default(PBUnionInfo);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="leftUnion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBUnionInfo))]
    public PBUnionInfo leftUnion
    {
      get { return _leftUnion; }
      set { _leftUnion = value; }
    }
    private PBUnionInfo _rightUnion = default(PBUnionInfo);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="rightUnion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBUnionInfo))]
    public PBUnionInfo rightUnion
    {
      get { return _rightUnion; }
      set { _rightUnion = value; }
    }
    /// <summary>
    /// Optional int with default 0. A union id of 0 is not sent and cannot be told apart from an
    /// absent tag 8.
    /// </summary>
    private int _support_unionId = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="support_unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int support_unionId
    {
      get { return _support_unionId; }
      set { _support_unionId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
