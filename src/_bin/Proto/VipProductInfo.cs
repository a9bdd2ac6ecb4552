// How often the player bought one VIP gift (element of VIPGiftListResponse.vipProductList).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"VipProductInfo")]
  public partial class VipProductInfo : global::ProtoBuf.IExtensible
  {
    public VipProductInfo() {}

    private int _id;
    /// <summary>
    /// Field 1 is a required varint, so like finishBuyCount it is written even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _finishBuyCount;
    /// <summary>
    /// finishBuyCount is field 2. As a required int, a count of 0 is sent rather than left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"finishBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int finishBuyCount
    {
      get { return _finishBuyCount; }
      set { _finishBuyCount = value; }
    }
    /// <summary>
    /// Created only on demand and used to keep fields this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
