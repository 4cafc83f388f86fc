/*
 * Describes a two-sided matchup as a protobuf-net message. Win counts and union names for the left
 * and right sides sit under required tags 1 to 4, and each side's list of PBUnionGangInfo sits
 * under tags 5 and 6. The two lists are separate repeated fields, so each entry's side comes from
 * its tag, not from any field inside PBUnionGangInfo.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="S2CKingPowerVSList")]
  [global::System.Serializable]
  public partial class S2CKingPowerVSList : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Never null. Deserialization appends each tag 5 record here in wire order, so list order
    /// matches the sender's order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBUnionGangInfo> _leftGangList = new global::System.Collections.Generic.List<PBUnionGangInfo>();
    [global::ProtoBuf.ProtoMember(5, Name="leftGangList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBUnionGangInfo> leftGangList
    {
      get { return _leftGangList; }
    }
  
    private readonly global::System.Collections.Generic.List<PBUnionGangInfo> _rightGangList = new global::System.Collections.Generic.List<PBUnionGangInfo>();
    [global::ProtoBuf.ProtoMember(6, Name="rightGangList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBUnionGangInfo> rightGangList
    {
      get { return _rightGangList; }
    }
  
    /// <summary>
    /// Required int32. A leftWin of 2 encodes as 08 02, and rightWin under tag 2 is written as 10
    /// followed by its varint.
    /// </summary>
    private int _leftWin;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="leftWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int leftWin
    {
      get { return _leftWin; }
      set { _leftWin = value; }
    }
    private int _rightWin;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="rightWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rightWin
    {
      get { return _rightWin; }
      set { _rightWin = value; }
    }
    private string _leftUnionName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="leftUnionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string leftUnionName
    {
      get { return _leftUnionName; }
      set { _leftUnionName = value; }
    }
    /// <summary>
    /// Key byte (4&lt;&lt;3)|2 = 0x22, followed by the length and the UTF-8 bytes.
    /// </summary>
    private string _rightUnionName;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="rightUnionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string rightUnionName
    {
      get { return _rightUnionName; }
      set { _rightUnionName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
