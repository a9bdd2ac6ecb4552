// One row of the stage-star ranking (CommonStarResponse / EliteStarResponse).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"StarRankInfo")]
  public partial class StarRankInfo : global::ProtoBuf.IExtensible
  {
    public StarRankInfo() {}

    private int _rank;
    /// <summary>
    /// Field 1 is required, so a rank of 0 is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Starts as an empty string, so a new row has a non-null name until something assigns null.
    /// </summary>
    private string _name = "";
    /// <summary>
    /// Required string in Default format: UTF-8 bytes with a length prefix, written even when
    /// empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _vipLevel;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    private int _star;
    /// <summary>
    /// star is field 4, a required varint like rank and vipLevel, so all four row fields are always
    /// present on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
