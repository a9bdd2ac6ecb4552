/*
 * Defines the protobuf-net wire shape of a request and its reply: the request carries one 64-bit
 * id, and the response pairs a status object with an optional card object. Unrecognised incoming
 * fields go into a lazily created extension store, so they survive a read-then-write round trip.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AddFriendRequest")]
  public partial class AddFriendRequest : global::ProtoBuf.IExtensible
  {
    private long _addFriendId;
    /// <summary>
    /// Written on every serialize, even when zero, because IsRequired is true. TwosComplement sends
    /// it as a plain varint: 300 goes out as tag 0x08 then bytes 0xAC 0x02, and any negative value
    /// costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"addFriendId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long addFriendId
    {
      get { return _addFriendId; }
      set { _addFriendId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AddFriendResponse")]
  public partial class AddFriendResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    private FriendCardInfo _friendCardInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Field 2 is optional: while the property is null nothing is written for it, and a reader that
    /// never meets field 2 leaves it null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"friendCardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FriendCardInfo friendCardInfo
    {
      get { return _friendCardInfo; }
      set { _friendCardInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
