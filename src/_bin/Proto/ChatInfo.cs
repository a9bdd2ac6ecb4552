// One chat line (element of SendChatInfoResponse.chatInfo and the screen-chat lists).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChatInfo")]
  public partial class ChatInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The constructor body is empty. sender and receiver start null, chatContent starts as "", and
    /// chatType and sendTime start at their zero values.
    /// </summary>
    public ChatInfo() {}

    private PublicChatType _chatType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"chatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PublicChatType chatType
    {
      get { return _chatType; }
      set { _chatType = value; }
    }
    /// <summary>
    /// sender is optional with DefaultValue(null), so no tag 2 is written while it is null, and a
    /// decoded message without tag 2 leaves it null.
    /// </summary>
    private RoleCardInfo _sender = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RoleCardInfo sender
    {
      get { return _sender; }
      set { _sender = value; }
    }
    private RoleCardInfo _receiver = null;
    /// <summary>
    /// receiver follows the same null rule under tag 3. Nothing in this class links receiver being
    /// set to the value of chatType.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"receiver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RoleCardInfo receiver
    {
      get { return _receiver; }
      set { _receiver = value; }
    }
    private string _chatContent = "";
    /// <summary>
    /// chatContent is required, so even an empty string is written as a zero-length tag 4 field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chatContent
    {
      get { return _chatContent; }
      set { _chatContent = value; }
    }
    private long _sendTime;
    /// <summary>
    /// A required long varint that is always written, so a value of 0 still appears on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"sendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long sendTime
    {
      get { return _sendTime; }
      set { _sendTime = value; }
    }
    /// <summary>
    /// Preserves undeclared tags of a chat line for re-encoding, and is created on first request.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
