/*
 * Declares the protobuf-net message contracts for chat: sending a chat line, reading the used and
 * total chat counts, and screening a role, removing a screen and listing screened roles. Each
 * class maps its properties to numbered fields through ProtoMember, and those numbers, not the
 * property names, go over the wire, so they must match the other side. Most responses begin with a
 * required messageResponse at field 1, and repeated fields are getter-only lists that the
 * serializer fills in place. Every class keeps an extension object so fields it does not declare
 * can be held through a decode.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SendChatInfoRequest")]
  public partial class SendChatInfoRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Because the field is marked required, it is always written, even when it holds the enum's
    /// zero value.
    /// </summary>
    private ChatChannelType _channelType;
    /// <summary>
    /// With TwosComplement the enum is written as a plain varint, so a value like 3 takes one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"channelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ChatChannelType channelType
    {
      get { return _channelType; }
      set { _channelType = value; }
    }
    private PublicChatType _chatType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"chatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PublicChatType chatType
    {
      get { return _chatType; }
      set { _chatType = value; }
    }
    /// <summary>
    /// roleId is a long sent as a plain varint; positive ids stay short, and a negative id would
    /// take ten bytes.
    /// </summary>
    private long _roleId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// The field starts as an empty string, so a new request already has a value for this required
    /// field before content is set.
    /// </summary>
    private string _chatContent = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chatContent
    {
      get { return _chatContent; }
      set { _chatContent = value; }
    }
    /// <summary>
    /// This object holds fields read from the wire that the contract does not declare;
    /// GetExtensionObject creates it only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SendChatInfoResponse")]
  public partial class SendChatInfoResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The required result comes first, and the channel and chat lines after it are optional or
    /// repeated.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private ChatChannelType _channelType;
    /// <summary>
    /// The field is optional, so a response without it leaves the property at the enum's zero
    /// value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"channelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ChatChannelType channelType
    {
      get { return _channelType; }
      set { _channelType = value; }
    }
    /// <summary>
    /// The list is readonly and has only a getter: the serializer appends decoded entries to this
    /// instance, so it is never null, and three entries on the wire become three items in order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChatInfo> _chatInfo = new global::System.Collections.Generic.List<ChatInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"chatInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatInfo> chatInfo
    {
      get { return _chatInfo; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChatCountResponse")]
  public partial class ChatCountResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both counts are optional with a default of 0, so a zero count is left off the wire and reads
    /// back as 0; a used count of 3 out of 10 travels as two one-byte varints.
    /// </summary>
    private int _usedCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"usedCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int usedCount
    {
      get { return _usedCount; }
      set { _usedCount = value; }
    }
    private int _totalCount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"totalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalCount
    {
      get { return _totalCount; }
      set { _totalCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ScreenChatRequest")]
  public partial class ScreenChatRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The role to screen is the only field, and it is required, so it is written even when it is
    /// 0.
    /// </summary>
    private long _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ScreenChatResponse")]
  public partial class ScreenChatResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// The default is null, so a response without field 2 leaves screenChats null, and readers must
    /// check it before use.
    /// </summary>
    private RoleCardInfo _screenChats;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"screenChats", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RoleCardInfo screenChats
    {
      get { return _screenChats; }
      set { _screenChats = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RemoveScreenChatRequest")]
  public partial class RemoveScreenChatRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same layout as ScreenChatRequest, a single required long role id at field 1, so for the same
    /// id both requests encode to the same bytes.
    /// </summary>
    private long _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RemoveScreenChatResponse")]
  public partial class RemoveScreenChatResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// This is an optional echo of the role id; when it is absent it reads as 0, which cannot be
    /// told apart from a 0 that was sent.
    /// </summary>
    private long _roleId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowScreenChatsRequest")]
  public partial class ShowScreenChatsRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The message has no fields, so its payload is empty apart from any extension data it holds.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowScreenChatsResponse")]
  public partial class ShowScreenChatsResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Each screened role is one RoleCardInfo entry, appended in wire order; when there are none,
    /// the list is empty, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RoleCardInfo> _screenChatsList = new global::System.Collections.Generic.List<RoleCardInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"screenChatsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RoleCardInfo> screenChatsList
    {
      get { return _screenChatsList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
