/*
 * Declares protobuf-net request and response contracts for paid content. They cover listing and
 * buying VIP gifts, verifying a purchase by receipt and transaction id or by an itemMsg string, a
 * further query and verify pair, and listing IAPVirgin ids and item orders. Requests are either
 * empty or carry one or two fields. All but one response lead with a required MessageResponse at
 * tag 1, followed by optional payload. SDKVerifyCheckResponse has no MessageResponse and begins
 * with returnStatus. The transactionId field is a string, a long or an int depending on the
 * message.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"VIPGiftListRequest")]
  public partial class VIPGiftListRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With no fields, this request encodes to an empty payload.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"VIPGiftListResponse")]
  public partial class VIPGiftListResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Being a reference, it is null until assigned. When set, it is written as a length-delimited
    /// nested message under key 0A.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Each VipProductInfo becomes its own length-delimited entry under key 12. The list is never
    /// null, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<VipProductInfo> _vipProductList = new global::System.Collections.Generic.List<VipProductInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"vipProductList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<VipProductInfo> vipProductList
    {
      get { return _vipProductList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuyVipGiftRequest")]
  public partial class BuyVipGiftRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Because id is required, an id of 0 is still written, as 08 00.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuyVipGiftResponse")]
  public partial class BuyVipGiftResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Here id is optional with default 0, so 0 is omitted. A reader sees 0 whether the field was
    /// absent or sent as zero.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Defaults to null and stays null when the field is absent, so readers must check for null
    /// before using it.
    /// </summary>
    private DropResult _dropResults;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dropResults", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DropResult dropResults
    {
      get { return _dropResults; }
      set { _dropResults = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IOSVerifyRequest")]
  public partial class IOSVerifyRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both request strings are required and start as "", so an unset receipt still goes out as an
    /// empty field, 0A 00.
    /// </summary>
    private string _receipt = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"receipt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string receipt
    {
      get { return _receipt; }
      set { _receipt = value; }
    }
    /// <summary>
    /// The same field name is typed long in SDKVerifyResponse and int in SDKVerifyCheckResponse, so
    /// values are converted explicitly when moved between them.
    /// </summary>
    private string _transactionId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"transactionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string transactionId
    {
      get { return _transactionId; }
      set { _transactionId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IOSVerifyResponse")]
  public partial class IOSVerifyResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional with default 0, so a status of 0 is not written and reads the same as a missing
    /// field.
    /// </summary>
    private int _returnStatus;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"returnStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int returnStatus
    {
      get { return _returnStatus; }
      set { _returnStatus = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SDKVerifyRequest")]
  public partial class SDKVerifyRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, so even an empty itemMsg is written, as 0A 00.
    /// </summary>
    private string _itemMsg = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"itemMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string itemMsg
    {
      get { return _itemMsg; }
      set { _itemMsg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SDKVerifyResponse")]
  public partial class SDKVerifyResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional with DefaultValue "", so an empty string is dropped from the wire, unlike the
    /// required itemMsg in SDKVerifyRequest.
    /// </summary>
    private string _itemMsg = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string itemMsg
    {
      get { return _itemMsg; }
      set { _itemMsg = value; }
    }
    /// <summary>
    /// A long encoded as a varint. Values from 1 to 127 take one byte, while 2^40 takes six. Zero
    /// is skipped because it matches the default.
    /// </summary>
    private long _transactionId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"transactionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long transactionId
    {
      get { return _transactionId; }
      set { _transactionId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SDKVerifyCheckResponse")]
  public partial class SDKVerifyCheckResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Fields start at tag 1 here, since there is no MessageResponse. All five are optional and
    /// default to zero or "".
    /// </summary>
    private int _returnStatus;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"returnStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int returnStatus
    {
      get { return _returnStatus; }
      set { _returnStatus = value; }
    }
    /// <summary>
    /// An int, so a value above 2147483647 cannot be held here, whereas the long in
    /// SDKVerifyResponse can hold it.
    /// </summary>
    private int _transactionId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"transactionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int transactionId
    {
      get { return _transactionId; }
      set { _transactionId = value; }
    }
    private string _itemMsg = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"itemMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string itemMsg
    {
      get { return _itemMsg; }
      set { _itemMsg = value; }
    }
    /// <summary>
    /// Coin and crash are signed ints. Zero is omitted, and a negative value takes ten bytes.
    /// </summary>
    private int _coin;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int coin
    {
      get { return _coin; }
      set { _coin = value; }
    }
    private int _crash;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"crash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int crash
    {
      get { return _crash; }
      set { _crash = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IAPVirginListRequest")]
  public partial class IAPVirginListRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty request that encodes to zero bytes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IAPVirginListResponse")]
  public partial class IAPVirginListResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Ids are not packed. A list [4, 9] encodes as 10 04 10 09, and an empty list adds nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _virgins = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name = @"virgins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> virgins
    {
      get { return _virgins; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CheckIapItemOrderRequest")]
  public partial class CheckIapItemOrderRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty request that encodes to zero bytes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CheckIapItemOrderResponse")]
  public partial class CheckIapItemOrderResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Each IapItemInfo is a separate length-delimited entry under key 12. Decoding appends to the
    /// existing list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IapItemInfo> _iapItemInfo = new global::System.Collections.Generic.List<IapItemInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"iapItemInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IapItemInfo> iapItemInfo
    {
      get { return _iapItemInfo; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TencentQueryRequest")]
  public partial class TencentQueryRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional and null by default. When info is null, nothing is written and this request encodes
    /// to zero bytes.
    /// </summary>
    private TencentInfo _info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TencentInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TencentQueryResponse")]
  public partial class TencentQueryResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional with default 0, so a balance of 0 is left off the wire and reads back as 0.
    /// </summary>
    private int _myDiamond;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"myDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myDiamond
    {
      get { return _myDiamond; }
      set { _myDiamond = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TencentVerifyRequest")]
  public partial class TencentVerifyRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, so an empty itemMsg still goes out as 0A 00.
    /// </summary>
    private string _itemMsg = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"itemMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string itemMsg
    {
      get { return _itemMsg; }
      set { _itemMsg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TencentVerifyResponse")]
  public partial class TencentVerifyResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This response carries only the required MessageResponse and no further payload.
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
