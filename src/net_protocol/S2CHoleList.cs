/*
 * Reports a list of PBHole entries together with buId, holeId and capture values as a protobuf-net
 * message. Declaration order differs from tag order: holes is tag 2 though declared first, and the
 * wire follows the tag numbers.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CHoleList")]
  [global::System.Serializable]
  public partial class S2CHoleList : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// A repeated, unpacked message field: each PBHole is written as its own tag 2 entry. Reading
    /// appends to this list, which is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBHole> _holes = new global::System.Collections.Generic.List<PBHole>();
    [global::ProtoBuf.ProtoMember(2, Name="holes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBHole> holes
    {
      get { return _holes; }
    }
  
    private int _buId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="buId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buId
    {
      get { return _buId; }
      set { _buId = value; }
    }
    private int _holeId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="holeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int holeId
    {
      get { return _holeId; }
      set { _holeId = value; }
    }
    /// <summary>
    /// Required int32 under tag 4, written even when it is 0.
    /// </summary>
    private int _capture;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="capture", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int capture
    {
      get { return _capture; }
      set { _capture = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
