/*
 * Protobuf-net contracts for a day-indexed activity. An empty init request returns a required
 * status, the current day and a list of ActivitySevenDayInfo. Three request and response pairs
 * then act on one day: claiming its award with a chosen drop id, a half-price purchase, and a
 * mission claim by id. Requests mark their fields required, so day 0 or id 0 is still written. The
 * matching response fields are optional with default zero, so zero is omitted and reads back as 0.
 * Each class keeps an extension object for undeclared fields.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivitySevenInitRequest")]
  public partial class ActivitySevenInitRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivitySevenInitResponse")]
  public partial class ActivitySevenInitResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required status at field 1, as in the other responses.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional int, omitted when zero, so a current day of 0 and an absent field decode the same.
    /// </summary>
    private int _curDay;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"curDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curDay
    {
      get { return _curDay; }
      set { _curDay = value; }
    }
    /// <summary>
    /// Repeated field 3. Entries are appended in wire order to the get-only list, which is never
    /// null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivitySevenDayInfo> _dayInfos = new global::System.Collections.Generic.List<ActivitySevenDayInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"dayInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivitySevenDayInfo> dayInfos
    {
      get { return _dayInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivitySevenDayAwardRequest")]
  public partial class ActivitySevenDayAwardRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required day, written even when zero.
    /// </summary>
    private int _day;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    /// <summary>
    /// Required second field, so the request always carries both a day and a drop id, even one of
    /// 0.
    /// </summary>
    private int _selectDropId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"selectDropId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int selectDropId
    {
      get { return _selectDropId; }
      set { _selectDropId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivitySevenDayAwardResponse")]
  public partial class ActivitySevenDayAwardResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional day at field 2, omitted when zero.
    /// </summary>
    private int _day;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    /// <summary>
    /// Optional field 3, null when the response carries no drop.
    /// </summary>
    private DropResult _dropResult;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivitySevenHalfBuyRequest")]
  public partial class ActivitySevenHalfBuyRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The only field of the half-buy request; it is required, so day 0 is still sent as two bytes.
    /// </summary>
    private int _day;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivitySevenHalfBuyResponse")]
  public partial class ActivitySevenHalfBuyResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Same layout as ActivitySevenDayAwardResponse: day at 2 and drop at 3.
    /// </summary>
    private int _day;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    /// <summary>
    /// DropResult at field 3, null when absent.
    /// </summary>
    private DropResult _dropResult;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivitySevenMissionRequest")]
  public partial class ActivitySevenMissionRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required fields 1 and 2. The pair of day and id is written in full on every encode.
    /// </summary>
    private int _day;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    private int _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivitySevenMissionResponse")]
  public partial class ActivitySevenMissionResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional in the response, so a day or id of 0 is omitted and decodes as 0.
    /// </summary>
    private int _day;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    /// <summary>
    /// Field 3 in the response, while id is field 2 in the request. Field numbers differ between
    /// the two messages, so they are not interchangeable on the wire.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Optional DropResult at field 4, null when not sent.
    /// </summary>
    private DropResult _dropResult;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DropResult dropResult
    {
      get { return _dropResult; }
      set { _dropResult = value; }
    }
    /// <summary>
    /// Unknown-field store, lazily created through the method below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
