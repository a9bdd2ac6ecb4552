// One retainer slot of a general (element of RetainerChangeRequest.changInfos).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetainerChangeInfo")]
  public partial class RetainerChangeInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this parameterless constructor to build each element it reads.
    /// </summary>
    public RetainerChangeInfo() {}

    private RetainerType _retainerType;
    /// <summary>
    /// The RetainerType enum travels as its integer value in field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"retainerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RetainerType retainerType
    {
      get { return _retainerType; }
      set { _retainerType = value; }
    }
    private long _retaineId;
    /// <summary>
    /// A long sent as a plain varint, so with TwosComplement a negative id costs ten bytes. Because
    /// the field is required, an id of 0 is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"retaineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long retaineId
    {
      get { return _retaineId; }
      set { _retaineId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
