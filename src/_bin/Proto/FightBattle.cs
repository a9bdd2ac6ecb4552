/*
 * Defines the protobuf-net message contracts for battle traffic. Five requests (stage fight start,
 * image fight start against another role, PvP cancel, fight info change, buff release) each have a
 * matching response led by a required messageResponse. Further responses without a request report
 * fight end, buff start and end, AI actions, combo values, special effects and pause end. Only the
 * ProtoMember tag numbers and wire types identify fields on the wire, so renaming a property is
 * harmless but changing a tag or type breaks parsing by the peer. Repeated fields are read-only
 * lists that are filled in place, and every class keeps unknown tags in its extension object.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightStartRequest")]
  public partial class FightStartRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Backing store for tag 1. Because the ProtoMember attribute sits on the property,
    /// protobuf-net goes through the stageId setter while reading, so any logic added to that
    /// setter runs on every deserialize.
    /// </summary>
    private int _stageId;
    /// <summary>
    /// IsRequired = true makes protobuf-net write tag 1 even when stageId is 0. TwosComplement
    /// selects plain varint encoding: 300 becomes key byte 8 followed by the two payload bytes 0xAC
    /// 0x02, and any negative value takes ten payload bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stageId
    {
      get { return _stageId; }
      set { _stageId = value; }
    }
    /// <summary>
    /// The enum travels as the varint of its underlying integer, so renumbering StageType members
    /// changes what the peer receives even if the member names stay the same.
    /// </summary>
    private StageType _stageType;
    /// <summary>
    /// Required, so even the enum member whose value is 0 is written explicitly as tag 2 instead of
    /// being left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"stageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public StageType stageType
    {
      get { return _stageType; }
      set { _stageType = value; }
    }
    /// <summary>
    /// Starts null. Extensible.GetExtensionObject creates the extension only when asked with
    /// createIfMissing true, which protobuf-net does when it meets a tag this class does not
    /// declare. Those bytes are then written back out on the next serialize, so an unknown field
    /// survives a read-and-write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an IExtensible
    /// reference. The field is passed by ref so the helper can store a newly created extension in
    /// it.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightStartResponse")]
  public partial class FightStartResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds the nested response status. It is encoded as a length-delimited sub-message under tag
    /// 1; its contents come from the MessageResponse contract.
    /// </summary>
    private MessageResponse _messageResponse;
    /// <summary>
    /// Marked required, so protobuf-net writes tag 1 on every serialize of this response instead of
    /// treating it as optional.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Created once with the instance and never replaced, so the list is never null. An empty list
    /// writes nothing and reads back empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FightUnit> _fightUnits = new global::System.Collections.Generic.List<FightUnit>();
    /// <summary>
    /// The property has no setter, so protobuf-net adds each decoded FightUnit to the existing
    /// list. Merging into an already populated instance therefore appends rather than replaces.
    /// Each element is its own tag-2 entry, and list order is kept.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"fightUnits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightUnit> fightUnits
    {
      get { return _fightUnits; }
    }
    /// <summary>
    /// Kept separate from fightUnits only by its tag. Swapping tags 2 and 3 would silently swap the
    /// two sides for any peer that still uses the old numbers.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FightUnit> _targetFightUnits = new global::System.Collections.Generic.List<FightUnit>();
    /// <summary>
    /// Same repeated, length-delimited encoding as tag 2, with FightUnit elements appended in wire
    /// order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"targetFightUnits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightUnit> targetFightUnits
    {
      get { return _targetFightUnits; }
    }
    /// <summary>
    /// Optional with a declared default of 0. A zero is not written, and a missing tag 4 leaves the
    /// field at 0, so the receiver cannot tell "not sent" from an explicit 0.
    /// </summary>
    private int _timeLimit;
    /// <summary>
    /// Varint with key byte 32 (tag 4 shifted left by 3, wire type 0). For example, 90 costs two
    /// bytes in total.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"timeLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timeLimit
    {
      get { return _timeLimit; }
      set { _timeLimit = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightImageStartRequest")]
  public partial class FightImageStartRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A 64-bit id, required as tag 1. Its varint takes one to ten bytes depending on magnitude,
    /// and negative values always take ten.
    /// </summary>
    private long _targetRoleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"targetRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetRoleId
    {
      get { return _targetRoleId; }
      set { _targetRoleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightImageStartResponse")]
  public partial class FightImageStartResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// FightImageStartResponse declares the same tags 1 to 4 with the same types as
    /// FightStartResponse, so a payload of one parses as the other. Changing a tag in only one of
    /// them breaks that match.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Read-only list like FightStartResponse.fightUnits: decoded units are appended, never
    /// reassigned.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FightUnit> _fightUnits = new global::System.Collections.Generic.List<FightUnit>();
    [global::ProtoBuf.ProtoMember(2, Name = @"fightUnits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightUnit> fightUnits
    {
      get { return _fightUnits; }
    }
    private readonly global::System.Collections.Generic.List<FightUnit> _targetFightUnits = new global::System.Collections.Generic.List<FightUnit>();
    [global::ProtoBuf.ProtoMember(3, Name = @"targetFightUnits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightUnit> targetFightUnits
    {
      get { return _targetFightUnits; }
    }
    /// <summary>
    /// Same zero-is-omitted rule as FightStartResponse.timeLimit: 0 and an absent tag 4 both read
    /// back as 0.
    /// </summary>
    private int _timeLimit;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"timeLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timeLimit
    {
      get { return _timeLimit; }
      set { _timeLimit = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightPvpCancelRequest")]
  public partial class FightPvpCancelRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No declared fields, so an instance serializes to zero bytes unless extension data was
    /// captured on an earlier read.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightPvpCancelResponse")]
  public partial class FightPvpCancelResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The only declared field, required as tag 1, so the smallest valid body still contains this
    /// sub-message.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightInfoChangeRequest")]
  public partial class FightInfoChangeRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required 64-bit varint at tag 1; a value such as 1000 takes two bytes. The code does not fix
    /// its unit.
    /// </summary>
    private long _timestamp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    /// <summary>
    /// Filled in place by protobuf-net from repeated tag-2 entries. An empty list sends no tag 2 at
    /// all, leaving only the timestamp on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FightInfo> _fightInfos = new global::System.Collections.Generic.List<FightInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"fightInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightInfo> fightInfos
    {
      get { return _fightInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightInfoChangeResponse")]
  public partial class FightInfoChangeResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required status sub-message, and the only field of this response.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightEndResponse")]
  public partial class FightEndResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every field of FightEndResponse is optional. A false isVictory is omitted and reads back as
    /// false, while true is written as a one-byte varint after key byte 8.
    /// </summary>
    private bool _isVictory;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"isVictory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isVictory
    {
      get { return _isVictory; }
      set { _isVictory = value; }
    }
    /// <summary>
    /// Defaults to 0: a zero star count is not written and an absent tag 2 reads as 0.
    /// </summary>
    private int _star;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    /// <summary>
    /// DefaultValue(null) means a null dropResults is left off the wire, and an absent tag 3 leaves
    /// the property null. Code reading a decoded FightEndResponse must check for null before using
    /// it.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuffStartResponse")]
  public partial class BuffStartResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeated FightBuffInfo entries at tag 1. The list is created here and filled in place during
    /// deserialization.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FightBuffInfo> _fightBuffInfos = new global::System.Collections.Generic.List<FightBuffInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"fightBuffInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightBuffInfo> fightBuffInfos
    {
      get { return _fightBuffInfos; }
    }
    /// <summary>
    /// A false isOver is not sent, and a missing tag 2 reads as false.
    /// </summary>
    private bool _isOver;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isOver
    {
      get { return _isOver; }
      set { _isOver = value; }
    }
    /// <summary>
    /// The element type is spelled killInfo with a lowercase k and must be used as declared.
    /// Entries arrive as repeated tag-3 sub-messages and keep their wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<killInfo> _killInfos = new global::System.Collections.Generic.List<killInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"killInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<killInfo> killInfos
    {
      get { return _killInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuffEndResponse")]
  public partial class BuffEndResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds only a list of FightBuffInfo at tag 1. An empty list serializes to zero bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FightBuffInfo> _fightBuffInfos = new global::System.Collections.Generic.List<FightBuffInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"fightBuffInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightBuffInfo> fightBuffInfos
    {
      get { return _fightBuffInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReleaseBuffRequest")]
  public partial class ReleaseBuffRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required tag 1, so the officer id is written even when it is 0.
    /// </summary>
    private long _officerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReleaseBuffResponse")]
  public partial class ReleaseBuffResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required status, tag 1.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Unlike ReleaseBuffRequest.officerId, this one is optional: an officerId of 0 is omitted and
    /// reads back as 0.
    /// </summary>
    private long _officerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    /// <summary>
    /// Repeated long values with no packing option. Each id is written as its own tag-3 key plus
    /// varint, so three targets cost three keys and three varints.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _targetOfficerIds = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(3, Name = @"targetOfficerIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> targetOfficerIds
    {
      get { return _targetOfficerIds; }
    }
    /// <summary>
    /// Tag 4 list of ReleaseBuffInfo sub-messages, appended during reads in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ReleaseBuffInfo> _releaseBuffInfos = new global::System.Collections.Generic.List<ReleaseBuffInfo>();
    [global::ProtoBuf.ProtoMember(4, Name = @"releaseBuffInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ReleaseBuffInfo> releaseBuffInfos
    {
      get { return _releaseBuffInfos; }
    }
    /// <summary>
    /// Optional flag at tag 5: false is omitted.
    /// </summary>
    private bool _isOver;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"isOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isOver
    {
      get { return _isOver; }
      set { _isOver = value; }
    }
    /// <summary>
    /// ReleaseBuffResponse carries the same officerId, targetOfficerIds, releaseBuffInfos, isOver
    /// and killInfos members as AIActionResponse, but at tags 2 to 6 instead of 1 to 5. The two
    /// wire layouts are therefore not interchangeable even though their members match.
    /// </summary>
    private readonly global::System.Collections.Generic.List<killInfo> _killInfos = new global::System.Collections.Generic.List<killInfo>();
    [global::ProtoBuf.ProtoMember(6, Name = @"killInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<killInfo> killInfos
    {
      get { return _killInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReleaseBuffInfo")]
  public partial class ReleaseBuffInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every field of ReleaseBuffInfo is optional, so an entry whose values are all defaults can
    /// serialize to an empty sub-message.
    /// </summary>
    private long _officerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    /// <summary>
    /// Optional buff id: 0 is omitted and an absent tag 2 reads as 0.
    /// </summary>
    private int _buffId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buffId
    {
      get { return _buffId; }
      set { _buffId = value; }
    }
    /// <summary>
    /// Enum written as the varint of its numeric value under tag 3; renumbering BuffType members
    /// changes the wire meaning.
    /// </summary>
    private BuffType _buffType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"buffType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public BuffType buffType
    {
      get { return _buffType; }
      set { _buffType = value; }
    }
    /// <summary>
    /// FixedSize makes the float a 4-byte IEEE 754 value under wire type 5, so key byte 37 ((4
    /// &lt;&lt; 3) | 5) plus four bytes is five bytes total. A value of 0 matches the declared
    /// default and is not written.
    /// </summary>
    private float _value;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float value
    {
      get { return _value; }
      set { _value = value; }
    }
    /// <summary>
    /// Optional bool: false is omitted, and true costs key byte 40 plus one byte.
    /// </summary>
    private bool _isDefense;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"isDefense", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isDefense
    {
      get { return _isDefense; }
      set { _isDefense = value; }
    }
    /// <summary>
    /// Optional int at tag 6 with default 0, so a defenseTalentId of 0 is not sent.
    /// </summary>
    private int _defenseTalentId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"defenseTalentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defenseTalentId
    {
      get { return _defenseTalentId; }
      set { _defenseTalentId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AIActionResponse")]
  public partial class AIActionResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional at tag 1. An officerId of 0 is omitted, so the receiver reads 0 both when the
    /// sender had 0 and when it sent nothing.
    /// </summary>
    private long _officerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    /// <summary>
    /// Unpacked repeated varints at tag 2, one key per id, filled into this list in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _targetOfficerIds = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(2, Name = @"targetOfficerIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> targetOfficerIds
    {
      get { return _targetOfficerIds; }
    }
    /// <summary>
    /// Same element type as ReleaseBuffResponse.releaseBuffInfos, but carried here at tag 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ReleaseBuffInfo> _releaseBuffInfos = new global::System.Collections.Generic.List<ReleaseBuffInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"releaseBuffInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ReleaseBuffInfo> releaseBuffInfos
    {
      get { return _releaseBuffInfos; }
    }
    /// <summary>
    /// Tag 4 flag with the usual omission of false.
    /// </summary>
    private bool _isOver;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"isOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isOver
    {
      get { return _isOver; }
      set { _isOver = value; }
    }
    /// <summary>
    /// Tag 5 list of killInfo entries, appended in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<killInfo> _killInfos = new global::System.Collections.Generic.List<killInfo>();
    [global::ProtoBuf.ProtoMember(5, Name = @"killInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<killInfo> killInfos
    {
      get { return _killInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightComboValueResponse")]
  public partial class FightComboValueResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional int at tag 1: 0 is omitted, and an absent tag reads as 0.
    /// </summary>
    private int _fightOneselfComboValue;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fightOneselfComboValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightOneselfComboValue
    {
      get { return _fightOneselfComboValue; }
      set { _fightOneselfComboValue = value; }
    }
    /// <summary>
    /// The second value uses tag 2 under the same rule. If both are 0 the message body is empty.
    /// </summary>
    private int _fightTargetComboValue;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fightTargetComboValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightTargetComboValue
    {
      get { return _fightTargetComboValue; }
      set { _fightTargetComboValue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightSpecialEffectResponse")]
  public partial class FightSpecialEffectResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A list despite its singular name. Each FightEffectInfo is a separate tag-1 sub-message,
    /// appended to this existing list when read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FightEffectInfo> _fightEffectInfo = new global::System.Collections.Generic.List<FightEffectInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"fightEffectInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightEffectInfo> fightEffectInfo
    {
      get { return _fightEffectInfo; }
    }
    /// <summary>
    /// Tag 2 flag: false is not transmitted.
    /// </summary>
    private bool _isOver;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isOver
    {
      get { return _isOver; }
      set { _isOver = value; }
    }
    /// <summary>
    /// Tag 3 killInfo list, matching the isOver and killInfos pair that BuffStartResponse carries
    /// at tags 2 and 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<killInfo> _killInfos = new global::System.Collections.Generic.List<killInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"killInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<killInfo> killInfos
    {
      get { return _killInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PauseEndResponse")]
  public partial class PauseEndResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No declared fields, so the body is empty apart from any captured extension bytes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
