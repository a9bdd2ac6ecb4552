// Display order of one shop item (element of the IAP list response).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IapItemInfo")]
  public partial class IapItemInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor to create the instance before it assigns
    /// id and order from the stream.
    /// </summary>
    public IapItemInfo() {}

    private int _id;
    /// <summary>
    /// Field 1. IsRequired makes the serializer write it even when it is 0, and TwosComplement
    /// sends it as a plain varint, so a negative id takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _order;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int order
    {
      get { return _order; }
      set { _order = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
