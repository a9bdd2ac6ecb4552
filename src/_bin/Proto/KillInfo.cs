/*
 * Describes a message pairing two 64-bit ids, both required and both written as varints under tags
 * 0x08 and 0x10. The lower-case class name is also the contract name, which affects schema naming
 * but not the bytes on the wire.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"killInfo")]
  public partial class killInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both ids are written even when zero, so a default instance still serializes to four bytes:
    /// two tags, each followed by a one-byte zero.
    /// </summary>
    private long _officerId;
    private long _targetOfficerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"targetOfficerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetOfficerId
    {
      get { return _targetOfficerId; }
      set { _targetOfficerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
