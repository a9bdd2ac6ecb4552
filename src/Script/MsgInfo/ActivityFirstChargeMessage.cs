/*
 * Protobuf-net contracts for a check-then-claim exchange. An empty check request is answered with
 * a required status, a total and one ActivityFirstChargeInfo per entry. A claim request then names
 * one generalId and gets back a status and an optional OfficerInfo. Each class keeps an extension
 * object so undeclared fields survive a round trip.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityFirstChargeCheckRequest")]
  public partial class ActivityFirstChargeCheckRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityFirstChargeCheckResponse")]
  public partial class ActivityFirstChargeCheckResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required status at field 1, written on every encode.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional total, omitted when zero. Negative values would cost ten bytes as two's-complement
    /// varints.
    /// </summary>
    private int _chargeTotal;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"chargeTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chargeTotal
    {
      get { return _chargeTotal; }
      set { _chargeTotal = value; }
    }
    /// <summary>
    /// Get-only repeated field 3. Decoding appends entries to the existing list, so a reused
    /// response object accumulates entries from earlier decodes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityFirstChargeInfo> _chargeInfos = new global::System.Collections.Generic.List<ActivityFirstChargeInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"chargeInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityFirstChargeInfo> chargeInfos
    {
      get { return _chargeInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityFirstChargeInfo")]
  public partial class ActivityFirstChargeInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional here, so a generalId of 0 is not sent. In the claim request below the same value is
    /// required.
    /// </summary>
    private int _generalId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"generalId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int generalId
    {
      get { return _generalId; }
      set { _generalId = value; }
    }
    /// <summary>
    /// Optional int, default zero. No relation to chargeTotal is checked by the contract.
    /// </summary>
    private int _needMoney;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"needMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int needMoney
    {
      get { return _needMoney; }
      set { _needMoney = value; }
    }
    /// <summary>
    /// Bool at field 3; false is not sent and reads back as false.
    /// </summary>
    private bool _alreadyGet;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"alreadyGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool alreadyGet
    {
      get { return _alreadyGet; }
      set { _alreadyGet = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityFirstChargeGetRequest")]
  public partial class ActivityFirstChargeGetRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, so the id is written even when 0.
    /// </summary>
    private int _generalId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"generalId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int generalId
    {
      get { return _generalId; }
      set { _generalId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityFirstChargeGetResponse")]
  public partial class ActivityFirstChargeGetResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional field 2, null by default and left null when the sender omits it.
    /// </summary>
    private OfficerInfo _officerInfo;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"officerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public OfficerInfo officerInfo
    {
      get { return _officerInfo; }
      set { _officerInfo = value; }
    }
    /// <summary>
    /// Unknown-field store for the claim response.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
