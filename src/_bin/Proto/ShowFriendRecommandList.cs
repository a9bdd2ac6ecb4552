/*
 * Defines three empty requests, each with a reply built from a required status object and a
 * repeated FriendCardInfo list under field 2. Only the first reply also has an optional int in
 * field 3. The three request messages carry no fields of their own, so with no extension data each
 * serializes to zero bytes, and a reply's meaning comes from its contract type rather than from
 * any content. Each class stores unknown fields in its own extension object.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowFriendWishListRequest")]
  public partial class ShowFriendWishListRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The only state is the extension store, filled only when a reader meets fields this contract
    /// does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowFriendWishListResponse")]
  public partial class ShowFriendWishListResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Created here and never reassigned, so deserializing into a reused reply appends new cards
    /// after the old ones.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendCardInfo> _friendCardInfo = new global::System.Collections.Generic.List<FriendCardInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Each card is its own length-delimited record, not packed, written under tag 0x12.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"friendCardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendCardInfo> friendCardInfo
    {
      get { return _friendCardInfo; }
    }
  
    private int _takeFriendPhyCount;
    /// <summary>
    /// Left off the wire when 0. A reply that reports a count of 0 is therefore indistinguishable
    /// from one that omits the count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"takeFriendPhyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int takeFriendPhyCount
    {
      get { return _takeFriendPhyCount; }
      set { _takeFriendPhyCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowFriendRecommendListRequest")]
  public partial class ShowFriendRecommendListRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Like the other empty requests, this one has no fields, and an instance with no extension
    /// data writes no bytes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowFriendRecommendListResponse")]
  public partial class ShowFriendRecommendListResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Field layout matches the other card replies: status under 0x0A and cards under 0x12. Because
    /// the bytes carry no type information, the receiver must already know which reply type to
    /// deserialize into.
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
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowFriendConfirmListRequest")]
  public partial class ShowFriendConfirmListRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty request whose serialized form is empty unless unknown fields were kept from an
    /// earlier read.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowFriendConfirmListResponse")]
  public partial class ShowFriendConfirmListResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// The status object is required, so serializing while it is unset has nothing to write for
    /// field 1. Set it before sending.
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
  
    /// <summary>
    /// Passing createIfMissing false returns the current store or null, and passing true creates
    /// one on demand. This lets a message with no unknown fields avoid allocating a store at all.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
