/*
 * Wire contracts for the explore exchange, written as protobuf-net classes: paired request and
 * response messages for init, confirm guide, change guide, reset, award, buy count, buy item, and
 * get and save formation. Each of the nine responses starts with a required MessageResponse at tag
 * 1, followed by optional scalars that are left off the wire when they equal their DefaultValue.
 * ExploreInitResponse is the aggregate message. It nests ExploreEnemy (with ExploreEnemyUnit
 * children), ExploreGuideInfo and ExploreProductInfo, and ExploreGuideInfo is reused by the
 * change-guide response. Five requests declare no members and encode to an empty body. Every class
 * keeps unknown fields through IExtensible.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreInitRequest")]
  public partial class ExploreInitRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Declares no members, so an instance encodes to an empty body; the only bytes it can carry
    /// are unknown fields kept in this store from an earlier decode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreInitResponse")]
  public partial class ExploreInitResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag 1 is required, so protobuf-net emits this nested header on every encode of the response,
    /// as a length-prefixed submessage.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _progress;
    /// <summary>
    /// Optional int whose DefaultValue is 0: protobuf-net skips it when it equals 0, and a reader
    /// that finds no tag 2 keeps 0, so 0 and absent read the same. A progress of 5 costs two bytes,
    /// 0x10 then 0x05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
    private bool _isInProgress;
    /// <summary>
    /// Only true reaches the wire, as tag byte 0x18 and value byte 0x01; false matches the default
    /// and is left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isInProgress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isInProgress
    {
      get { return _isInProgress; }
      set { _isInProgress = value; }
    }
    private bool _isAllDead;
    /// <summary>
    /// Same rule as isInProgress: a decoded false may mean either an explicit false or a missing
    /// tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"isAllDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isAllDead
    {
      get { return _isAllDead; }
      set { _isAllDead = value; }
    }
    private int _leftCount;
    /// <summary>
    /// TwosComplement writes a plain varint with no zigzag mapping, so -1 takes ten bytes while 1
    /// takes one; 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"leftCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftCount
    {
      get { return _leftCount; }
      set { _leftCount = value; }
    }
    private int _buyCount;
    /// <summary>
    /// Like the other counters here, this decodes as 0 whenever tag 6 is missing from the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyCount
    {
      get { return _buyCount; }
      set { _buyCount = value; }
    }
    private int _resetCount;
    /// <summary>
    /// Values above 127 need two varint bytes; for example, 300 encodes as 0xAC 0x02 after the tag
    /// byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"resetCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resetCount
    {
      get { return _resetCount; }
      set { _resetCount = value; }
    }
    private int _changeCost;
    /// <summary>
    /// Tag 8 here, while ExploreChangeGuideResponse carries a field of the same name at tag 2, so
    /// the numbers differ between the two messages.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"changeCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int changeCost
    {
      get { return _changeCost; }
      set { _changeCost = value; }
    }
    /// <summary>
    /// Repeated field with a getter only. protobuf-net appends each decoded tag-9 element to this
    /// pre-created list, and callers fill it with Add before sending. An empty list writes nothing.
    /// Decoding into an instance that already holds enemies adds to them rather than replacing
    /// them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ExploreEnemy> _enemys = new global::System.Collections.Generic.List<ExploreEnemy>();
    [global::ProtoBuf.ProtoMember(9, Name = @"enemys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ExploreEnemy> enemys
    {
      get { return _enemys; }
    }
    /// <summary>
    /// Repeated tag 10 with the same append-on-read behaviour; each element goes out as its own
    /// length-prefixed ExploreGuideInfo.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ExploreGuideInfo> _guideInfos = new global::System.Collections.Generic.List<ExploreGuideInfo>();
    [global::ProtoBuf.ProtoMember(10, Name = @"guideInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ExploreGuideInfo> guideInfos
    {
      get { return _guideInfos; }
    }
    private ExploreProductInfo _exploreProductInfo;
    /// <summary>
    /// Optional submessage: it stays off the wire while null and is allocated on read only if tag
    /// 11 appears, so readers must expect null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"exploreProductInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ExploreProductInfo exploreProductInfo
    {
      get { return _exploreProductInfo; }
      set { _exploreProductInfo = value; }
    }
    /// <summary>
    /// Keeps fields whose tags this class does not declare, so decoding and then re-encoding
    /// preserves them; protobuf-net creates the store only when called with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreEnemy")]
  public partial class ExploreEnemy : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every member of ExploreEnemy is optional, so a decoded enemy that lacks a tag keeps its
    /// initial value: 0 for ints, "" for strings, and an empty units list.
    /// </summary>
    private int _stepId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"stepId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stepId
    {
      get { return _stepId; }
      set { _stepId = value; }
    }
    /// <summary>
    /// Starts as an empty string, so it is not null when tag 2 is absent; an empty name also
    /// matches DefaultValue("") and is not written.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Same empty-string start and omission rule as name, at tag 3.
    /// </summary>
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Enemy level at tag 4; ExploreEnemyUnit has its own level at tag 2, so each unit's level
    /// travels apart from the enemy's.
    /// </summary>
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Enum encoded as the varint of its underlying integer under tag 5.
    /// </summary>
    private ExploreEnemyState _curState;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"curState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ExploreEnemyState curState
    {
      get { return _curState; }
      set { _curState = value; }
    }
    /// <summary>
    /// Repeated tag 6 nested inside each enemy, so one ExploreInitResponse holds enemies that each
    /// hold their own unit list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ExploreEnemyUnit> _units = new global::System.Collections.Generic.List<ExploreEnemyUnit>();
    [global::ProtoBuf.ProtoMember(6, Name = @"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ExploreEnemyUnit> units
    {
      get { return _units; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreEnemyUnit")]
  public partial class ExploreEnemyUnit : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// All unit fields are optional; a dataId, level or qLevel left at its default decodes the same
    /// as one never sent.
    /// </summary>
    private int _dataId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dataId
    {
      get { return _dataId; }
      set { _dataId = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// OfficerQualityLevel written as a varint at tag 3 and decoded back into the same enum type.
    /// </summary>
    private OfficerQualityLevel _qLevel;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"qLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public OfficerQualityLevel qLevel
    {
      get { return _qLevel; }
      set { _qLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreGuideInfo")]
  public partial class ExploreGuideInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ExploreGuideInfo is the element type of guideInfos in both ExploreInitResponse and
    /// ExploreChangeGuideResponse, so a change to it alters both messages.
    /// </summary>
    private int _guideId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guideId
    {
      get { return _guideId; }
      set { _guideId = value; }
    }
    /// <summary>
    /// name and icon start as empty strings and are written only when non-empty, as a length prefix
    /// followed by UTF-8 bytes.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Tags 4 to 7 are four int bonuses, each left out when 0; a guide whose only bonus is forceAdd
    /// = 10 encodes those four as just 0x20 0x0A.
    /// </summary>
    private int _forceAdd;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"forceAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int forceAdd
    {
      get { return _forceAdd; }
      set { _forceAdd = value; }
    }
    private int _intellectAdd;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"intellectAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int intellectAdd
    {
      get { return _intellectAdd; }
      set { _intellectAdd = value; }
    }
    private int _troopsAdd;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"troopsAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int troopsAdd
    {
      get { return _troopsAdd; }
      set { _troopsAdd = value; }
    }
    private int _moraleAdd;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"moraleAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int moraleAdd
    {
      get { return _moraleAdd; }
      set { _moraleAdd = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreProductInfo")]
  public partial class ExploreProductInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// All six product fields are optional ints with 0 defaults, so a product of all zeros with no
    /// extension data encodes to zero bytes.
    /// </summary>
    private int _productId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"productId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int productId
    {
      get { return _productId; }
      set { _productId = value; }
    }
    /// <summary>
    /// itemId and itemNum, at tags 2 and 3, are varints skipped at 0; itemNum 1 costs two bytes,
    /// 0x18 0x01.
    /// </summary>
    private int _itemId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _itemNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemNum
    {
      get { return _itemNum; }
      set { _itemNum = value; }
    }
    /// <summary>
    /// Tags 4 and 5 are separate ints. A price of 0 in either one is omitted, so a zero price and
    /// an unsent price look the same after decoding.
    /// </summary>
    private int _shouldPrice;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"shouldPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shouldPrice
    {
      get { return _shouldPrice; }
      set { _shouldPrice = value; }
    }
    private int _currPrice;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"currPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currPrice
    {
      get { return _currPrice; }
      set { _currPrice = value; }
    }
    /// <summary>
    /// Tag 6 of this product message; it is a separate field from the buyCount at tag 6 of
    /// ExploreInitResponse.
    /// </summary>
    private int _buyCount;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyCount
    {
      get { return _buyCount; }
      set { _buyCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreConfirmRequest")]
  public partial class ExploreConfirmRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, so guideId is written even at 0: the message is then exactly the two bytes 0x08
    /// 0x00 when there is no extension data.
    /// </summary>
    private int _guideId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"guideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guideId
    {
      get { return _guideId; }
      set { _guideId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreConfirmResponse")]
  public partial class ExploreConfirmResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The only member of this response is the required tag-1 header.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreChangeGuideRequest")]
  public partial class ExploreChangeGuideRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty request: it encodes to zero bytes when no unknown fields were kept in the extension
    /// store.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreChangeGuideResponse")]
  public partial class ExploreChangeGuideResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Header first at tag 1, followed by the optional cost and the repeated guide list.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Omitted when 0; readers get 0 both for a zero cost and for a missing tag 2.
    /// </summary>
    private int _changeCost;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"changeCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int changeCost
    {
      get { return _changeCost; }
      set { _changeCost = value; }
    }
    /// <summary>
    /// A fresh list is created per instance and filled on read by appending; decoding into an
    /// already used instance would add to any guides it still holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ExploreGuideInfo> _guideInfos = new global::System.Collections.Generic.List<ExploreGuideInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"guideInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ExploreGuideInfo> guideInfos
    {
      get { return _guideInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreResetRequest")]
  public partial class ExploreResetRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No members: apart from kept unknown fields, the reset request encodes to an empty body.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreResetResponse")]
  public partial class ExploreResetResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreAwardRequest")]
  public partial class ExploreAwardRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required tag 1, so a stageId of 0 still goes out; the response has its own stageId at tag 2,
    /// which is optional.
    /// </summary>
    private int _stageId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stageId
    {
      get { return _stageId; }
      set { _stageId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreAwardResponse")]
  public partial class ExploreAwardResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required header; stageId, dropResult and hpAdd after it are optional and can each be absent.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional here, so a response with stageId 0 carries no tag 2 at all.
    /// </summary>
    private int _stageId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"stageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stageId
    {
      get { return _stageId; }
      set { _stageId = value; }
    }
    /// <summary>
    /// A null reference is not written, and readers get null unless tag 3 arrives.
    /// </summary>
    private DropResult _dropResult;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DropResult dropResult
    {
      get { return _dropResult; }
      set { _dropResult = value; }
    }
    private float _hpAdd;
    /// <summary>
    /// FixedSize stores the float as four little-endian bytes after tag byte 0x25, so any non-zero
    /// hpAdd costs five bytes; 0f matches the default and is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"hpAdd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float hpAdd
    {
      get { return _hpAdd; }
      set { _hpAdd = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreBuyCountRequest")]
  public partial class ExploreBuyCountRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No members, so the body is empty apart from any kept unknown fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreBuyCountResponse")]
  public partial class ExploreBuyCountResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required header at tag 1; costDiamond follows as an optional varint.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _costDiamond;
    /// <summary>
    /// A cost of 0 and a missing tag 2 both read as 0; a cost of 50 costs two bytes, 0x10 0x32.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"costDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int costDiamond
    {
      get { return _costDiamond; }
      set { _costDiamond = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreBuyItemRequest")]
  public partial class ExploreBuyItemRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required: a productId of 0 is sent explicitly rather than dropped.
    /// </summary>
    private int _productId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"productId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int productId
    {
      get { return _productId; }
      set { _productId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreBuyItemResponse")]
  public partial class ExploreBuyItemResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required header; the three fields after it are optional and read back as 0 or null when
    /// absent.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _productId;
    /// <summary>
    /// Optional copy at tag 2, omitted when 0, unlike the required productId of the request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"productId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int productId
    {
      get { return _productId; }
      set { _productId = value; }
    }
    private int _buyCount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyCount
    {
      get { return _buyCount; }
      set { _buyCount = value; }
    }
    private DropResult _dropResult;
    /// <summary>
    /// Nested DropResult at tag 4, null unless that tag is present in the decoded message.
    /// </summary>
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreGetFormationRequest")]
  public partial class ExploreGetFormationRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No members, so the body is empty apart from any kept unknown fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreGetFormationResponse")]
  public partial class ExploreGetFormationResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required header at tag 1, ahead of the repeated unit list.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Repeated ExploreGeneralUnit at tag 2. An empty formation sends only the header, and a reader
    /// sees an empty list, never null, because the list is created with the object.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ExploreGeneralUnit> _generalUnits = new global::System.Collections.Generic.List<ExploreGeneralUnit>();
    [global::ProtoBuf.ProtoMember(2, Name = @"generalUnits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ExploreGeneralUnit> generalUnits
    {
      get { return _generalUnits; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreSaveFormationRequest")]
  public partial class ExploreSaveFormationRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same element type as the get response, but at tag 1 here; callers add units to this list
    /// before encoding because it has no setter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ExploreGeneralUnit> _generalUnits = new global::System.Collections.Generic.List<ExploreGeneralUnit>();
    [global::ProtoBuf.ProtoMember(1, Name = @"generalUnits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ExploreGeneralUnit> generalUnits
    {
      get { return _generalUnits; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExploreSaveFormationResponse")]
  public partial class ExploreSaveFormationResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Sole member: the required tag-1 header.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
