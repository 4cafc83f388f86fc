/*
 * Identifies a union by int id and name, with an optional s_union_sum count, as a protobuf-net
 * contract. S2CKingPowerInfo reuses it for its left and right unions and for its waiting list.
 */
namespace net_protocol
{
    
  [global::ProtoBuf.ProtoContract(Name="PBUnionInfo")]
  [global::System.Serializable]
  public partial class PBUnionInfo : global::ProtoBuf.IExtensible
  {
    
    private int _unionId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int unionId
    {
      get { return _unionId; }
      set { _unionId = value; }
    }
    private string _unionName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string unionName
    {
      get { return _unionName; }
      set { _unionName = value; }
    }
    /// <summary>
    /// Optional with DefaultValue 0. A value of 0 is left off the wire and a missing tag 3 reads
    /// back as 0, so senders need not set it.
    /// </summary>
    private int _s_union_sum = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="s_union_sum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int s_union_sum
    {
      get { return _s_union_sum; }
      set { _s_union_sum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
