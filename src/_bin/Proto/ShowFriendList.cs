/*
 * Describes an empty request and a reply holding a status object, a repeated list of card messages
 * and an optional int. The list is appended to rather than assigned. The count in field 3 is
 * omitted when zero.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowFriendListRequest")]
  public partial class ShowFriendListRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowFriendListResponse")]
  public partial class ShowFriendListResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Readonly, with a getter only: protobuf-net adds each incoming record under tag 0x12 to this
    /// instance, and callers fill it with Add.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendCardInfo> _friendCardInfo = new global::System.Collections.Generic.List<FriendCardInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name = @"friendCardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendCardInfo> friendCardInfo
    {
      get { return _friendCardInfo; }
    }
  
    private int _maxGoodFriendCount;
    /// <summary>
    /// Optional with default 0: when the count is 0 nothing is written, and a reader that gets no
    /// field 3 reports 0, the same as a sent 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"maxGoodFriendCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxGoodFriendCount
    {
      get { return _maxGoodFriendCount; }
      set { _maxGoodFriendCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
