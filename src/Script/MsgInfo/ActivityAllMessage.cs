/*
 * Protobuf-net message contracts for activity traffic. An empty ActivityAllRequest is answered by
 * ActivityAllResponse: a required status, five repeated lists of per-kind activity records, and
 * three optional sub-messages. Smaller request and response pairs cover exchange claims, online
 * rewards, the buff query, the welcome-back claim and a VIP-limit purchase, and most responses end
 * in an optional DropResult. Each property is bound to a wire field number by ProtoMember, and
 * only those numbers and encodings travel on the wire. Every class keeps its own extension object,
 * so fields it does not declare survive a decode and re-encode.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityAllRequest")]
  public partial class ActivityAllRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Store for fields the decoder meets but this class does not declare. The request declares
    /// none, so any field a peer puts in it lands here and is written back out if the object is
    /// serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net reaches the unknown-field store through this. With createIfMissing false it
    /// returns the current store, which may be null. With true it allocates the store first, so a
    /// message that never carries unknown data never allocates one.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityAllResponse")]
  public partial class ActivityAllResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field 1 is marked required, so the serializer writes it even when other fields are empty.
    /// Every response class in this namespace puts this same MessageResponse status at field 1.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Repeated field 2. The list is created with the object and exposed only through a getter, so
    /// the decoder appends each element to this same instance. Decoding into an object that already
    /// holds entries therefore adds to them rather than replacing them. Because the field is
    /// readonly and initialized, the list is never null, only empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityNormalInfo> _normalInfos = new global::System.Collections.Generic.List<ActivityNormalInfo>();
    /// <summary>
    /// Fields 2 through 6 are all repeated embedded messages. An empty list produces no bytes at
    /// all, so the receiver cannot tell an empty list from a field the sender never set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"normalInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityNormalInfo> normalInfos
    {
      get { return _normalInfos; }
    }
    /// <summary>
    /// Field 3. Elements are appended in the order they are read, so list order matches the order
    /// the sender wrote them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityRankInfo> _rankInfos = new global::System.Collections.Generic.List<ActivityRankInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"rankInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityRankInfo> rankInfos
    {
      get { return _rankInfos; }
    }
    /// <summary>
    /// Field 4, same get-only list pattern as the other repeated members: clear it before reusing
    /// the object for a second decode, or old entries remain.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityExchangeInfo> _exchangeInfos = new global::System.Collections.Generic.List<ActivityExchangeInfo>();
    [global::ProtoBuf.ProtoMember(4, Name = @"exchangeInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityExchangeInfo> exchangeInfos
    {
      get { return _exchangeInfos; }
    }
    /// <summary>
    /// Field 5. Renumbering any ProtoMember here changes the bytes on the wire and breaks decoding
    /// against a peer that still uses the old number. Renaming the property does not, since Name is
    /// not encoded.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityDescribeInfo> _describeInfos = new global::System.Collections.Generic.List<ActivityDescribeInfo>();
    [global::ProtoBuf.ProtoMember(5, Name = @"describeInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityDescribeInfo> describeInfos
    {
      get { return _describeInfos; }
    }
    /// <summary>
    /// Field 6, the last of the repeated lists. A later field that also decodes a list would append
    /// to it in the same way.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityServerControlInfo> _serverControlInfos = new global::System.Collections.Generic.List<ActivityServerControlInfo>();
    [global::ProtoBuf.ProtoMember(6, Name = @"serverControlInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityServerControlInfo> serverControlInfos
    {
      get { return _serverControlInfos; }
    }
    /// <summary>
    /// Optional field 7 with a null default. A null value is not written, and an absent field
    /// decodes as null, so code reading fundInfo has to handle null.
    /// </summary>
    private ActivityFundInfo _fundInfo;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"fundInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ActivityFundInfo fundInfo
    {
      get { return _fundInfo; }
      set { _fundInfo = value; }
    }
    /// <summary>
    /// Optional field 8, null by default and omitted when null, like fundInfo.
    /// </summary>
    private ActivityWxShareInfo _wxShareInfo;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"wxShareInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ActivityWxShareInfo wxShareInfo
    {
      get { return _wxShareInfo; }
      set { _wxShareInfo = value; }
    }
    /// <summary>
    /// Optional field 9. It is the only member here whose type does not start with Activity, but it
    /// is encoded the same way as the other sub-messages.
    /// </summary>
    private WelcomeOldInfo _welcomeOldInfo;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"welcomeOldInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public WelcomeOldInfo welcomeOldInfo
    {
      get { return _welcomeOldInfo; }
      set { _welcomeOldInfo = value; }
    }
    /// <summary>
    /// Unknown-field store for the response. Fields above 9 from a newer peer are kept here rather
    /// than dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityFundInfo")]
  public partial class ActivityFundInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional bool whose default is false. False is not sent, so "false" and "not sent" decode
    /// identically.
    /// </summary>
    private bool _isBuy;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"isBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isBuy
    {
      get { return _isBuy; }
      set { _isBuy = value; }
    }
    /// <summary>
    /// TwosComplement writes the plain varint of the value. Small non-negative counts are short: 5
    /// takes one byte and 300 takes two. Any negative value takes ten bytes, and zero is omitted
    /// because it equals the default.
    /// </summary>
    private int _buyCount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyCount
    {
      get { return _buyCount; }
      set { _buyCount = value; }
    }
    /// <summary>
    /// Repeated int without packing. Each id goes out as its own one-byte tag (field 3, varint)
    /// plus its varint, so an id of 7 costs two bytes. Duplicates and order are kept exactly as
    /// sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _fundFinishIds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name = @"fundFinishIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> fundFinishIds
    {
      get { return _fundFinishIds; }
    }
    /// <summary>
    /// Field 4, encoded like fundFinishIds. The two lists are independent, and the same id may
    /// appear in both.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _welfareFinishIds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name = @"welfareFinishIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> welfareFinishIds
    {
      get { return _welfareFinishIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityWxShareInfo")]
  public partial class ActivityWxShareInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The only declared field of ActivityWxShareInfo. An empty list writes nothing, so a message
    /// with no ids and no unknown fields encodes to zero bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _shareIds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name = @"shareIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> shareIds
    {
      get { return _shareIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityNormalAwardInfo")]
  public partial class ActivityNormalAwardInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional int fields 1 and 2 default to zero. A condition id or requirement of 0 is not sent
    /// and reads back as 0.
    /// </summary>
    private int _conditionId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"conditionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int conditionId
    {
      get { return _conditionId; }
      set { _conditionId = value; }
    }
    private int _needCondition;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"needCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int needCondition
    {
      get { return _needCondition; }
      set { _needCondition = value; }
    }
    /// <summary>
    /// Field 3 bool; false is omitted and reads back as false.
    /// </summary>
    private bool _state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// Field 4 bool, encoded like state. True costs two bytes: tag 32 and the value 1.
    /// </summary>
    private bool _isChooseOne;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"isChooseOne", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isChooseOne
    {
      get { return _isChooseOne; }
      set { _isChooseOne = value; }
    }
    /// <summary>
    /// Field 5 list of ActivityItemInfo. It follows the same append-on-decode rule as the response
    /// lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityItemInfo> _itemInfos = new global::System.Collections.Generic.List<ActivityItemInfo>();
    [global::ProtoBuf.ProtoMember(5, Name = @"itemInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityItemInfo> itemInfos
    {
      get { return _itemInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityRankAwardInfo")]
  public partial class ActivityRankAwardInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Rank bounds are optional ints with default zero. A bound of 0 is not written and decodes as
    /// 0. Nothing in the contract enforces that beginRank is not above endRank.
    /// </summary>
    private int _beginRank;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"beginRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginRank
    {
      get { return _beginRank; }
      set { _beginRank = value; }
    }
    private int _endRank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"endRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endRank
    {
      get { return _endRank; }
      set { _endRank = value; }
    }
    /// <summary>
    /// Field 3 list, decoded by appending into the existing instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityItemInfo> _itemInfos = new global::System.Collections.Generic.List<ActivityItemInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"itemInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityItemInfo> itemInfos
    {
      get { return _itemInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityServerControlAwardInfo")]
  public partial class ActivityServerControlAwardInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same field numbers and types as ActivityNormalAwardInfo, except that field 3 is named
    /// isGetAble. Since names are not encoded, bytes written by one class decode into the other
    /// field for field.
    /// </summary>
    private int _conditionId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"conditionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int conditionId
    {
      get { return _conditionId; }
      set { _conditionId = value; }
    }
    private int _needCondition;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"needCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int needCondition
    {
      get { return _needCondition; }
      set { _needCondition = value; }
    }
    /// <summary>
    /// Bool at field 3; false is omitted.
    /// </summary>
    private bool _isGetAble;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isGetAble", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isGetAble
    {
      get { return _isGetAble; }
      set { _isGetAble = value; }
    }
    private bool _isChooseOne;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"isChooseOne", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isChooseOne
    {
      get { return _isChooseOne; }
      set { _isChooseOne = value; }
    }
    /// <summary>
    /// Field 5 list of items. It is get-only, so callers add to it rather than assign it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityItemInfo> _itemInfos = new global::System.Collections.Generic.List<ActivityItemInfo>();
    [global::ProtoBuf.ProtoMember(5, Name = @"itemInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityItemInfo> itemInfos
    {
      get { return _itemInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityExchangeGetRequest")]
  public partial class ActivityExchangeGetRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both request fields are required, so they are written even when zero. An id of 0 still sends
    /// its tag byte plus a zero byte.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _conditionId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"conditionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int conditionId
    {
      get { return _conditionId; }
      set { _conditionId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityExchangeGetResponse")]
  public partial class ActivityExchangeGetResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Unlike the request, these fields are optional with default zero. A zero id or conditionId is
    /// omitted here and decodes back as 0.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _conditionId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"conditionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int conditionId
    {
      get { return _conditionId; }
      set { _conditionId = value; }
    }
    /// <summary>
    /// Optional DropResult, null when absent. The same pattern is used by every other response in
    /// the namespace that carries a drop.
    /// </summary>
    private DropResult _dropResult;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DropResult dropResult
    {
      get { return _dropResult; }
      set { _dropResult = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityOnlineRequest")]
  public partial class ActivityOnlineRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Request with no declared fields. Its encoding is empty unless unknown fields were captured
    /// from an earlier decode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityOnlineAwardRequest")]
  public partial class ActivityOnlineAwardRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required id, written even when zero.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityOnlineResponse")]
  public partial class ActivityOnlineResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional int, omitted when zero.
    /// </summary>
    private int _curId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"curId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curId
    {
      get { return _curId; }
      set { _curId = value; }
    }
    /// <summary>
    /// 64-bit varint. Any non-negative value up to 2^63−1 fits in at most nine bytes, negative
    /// values take ten, and zero is not sent.
    /// </summary>
    private long _endTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityOnlineAwardResponse")]
  public partial class ActivityOnlineAwardResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional field 2, null when no drop is sent.
    /// </summary>
    private DropResult _dropResult;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DropResult dropResult
    {
      get { return _dropResult; }
      set { _dropResult = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivitySocietyBuffRequest")]
  public partial class ActivitySocietyBuffRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Another field-less request. The message type alone carries its meaning on the wire.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetWelcomeOldRequest")]
  public partial class GetWelcomeOldRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field-less request, answered by GetWelcomeOldResponse below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetWelcomeOldResponse")]
  public partial class GetWelcomeOldResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required status at field 1, matching the other responses.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private DropResult _dropResult;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DropResult dropResult
    {
      get { return _dropResult; }
      set { _dropResult = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuyVipLimitActivityResponse")]
  public partial class BuyVipLimitActivityResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required status, written on every encode of this response.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional int at field 2 with default zero. Zero is omitted and reads back as 0, so a sender
    /// cannot signal an explicit zero apart from absence.
    /// </summary>
    private int _vl;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"vl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vl
    {
      get { return _vl; }
      set { _vl = value; }
    }
    /// <summary>
    /// DropResult sits at field 3 here rather than field 2 as in the online and welcome-back
    /// responses, so the number cannot be assumed across message types.
    /// </summary>
    private DropResult _dropResult;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DropResult dropResult
    {
      get { return _dropResult; }
      set { _dropResult = value; }
    }
    /// <summary>
    /// Unknown-field store, as in every class here.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
