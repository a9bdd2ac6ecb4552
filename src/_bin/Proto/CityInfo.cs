// State of one fief city (element of ShowCitysResponse.cityInfos).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityInfo")]
  public partial class CityInfo : global::ProtoBuf.IExtensible
  {
    public CityInfo() {}

    private int _cityId;
    /// <summary>
    /// IsRequired makes protobuf-net write this tag even when the value is 0, as it does for every
    /// field of this class. TwosComplement encodes it as a plain varint, where a negative int takes
    /// ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cityId
    {
      get { return _cityId; }
      set { _cityId = value; }
    }
    private int _seedItemId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"seedItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seedItemId
    {
      get { return _seedItemId; }
      set { _seedItemId = value; }
    }
    private int _gainValue;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"gainValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gainValue
    {
      get { return _gainValue; }
      set { _gainValue = value; }
    }
    private long _ripeTime;
    /// <summary>
    /// 64-bit varint: small values still take few bytes, so a ripeTime of 0 costs two bytes with
    /// its tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"ripeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long ripeTime
    {
      get { return _ripeTime; }
      set { _ripeTime = value; }
    }
    private int _robCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"robCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int robCount
    {
      get { return _robCount; }
      set { _robCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds fields with unknown tags read from a message, so they are written back on re-encoding;
    /// protobuf-net creates the store only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
