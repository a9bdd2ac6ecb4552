/*
 * Declares the protobuf-net contracts for the army and card messages: each request class has a
 * matching response whose tag 1 is a required messageResponse. The serializer binds every
 * ProtoMember tag to its property, so tag numbers, not member order, fix the wire layout, and
 * changing one makes each side read a field under a different tag. Each class keeps an
 * extensionObject where protobuf-net can hold fields with tags it has no member for.
 * ShowArmysResponse nests up to three ArmyInfo, and each ArmyInfo nests a list of PartInfo.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllCardsRequest")]
  public partial class AllCardsRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null until protobuf-net calls GetExtensionObject below with createIfMissing true; it
    /// then holds any fields that have no member in this class.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through an IExtensible reference;
    /// Extensible.GetExtensionObject creates the store in the ref field on demand, and every class
    /// in this file repeats this pair.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllCardsResponse")]
  public partial class AllCardsResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Tag 1 with IsRequired in every response here, so each reply carries this result alongside
    /// its own fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Readonly and created empty, so the property needs no setter: the deserializer appends each
    /// repeated officerList entry to this same list, and a reply with no officers leaves it empty,
    /// not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OfficerInfo> _officerList = new global::System.Collections.Generic.List<OfficerInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"officerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OfficerInfo> officerList
    {
      // Returns the same list each time, so clearing or filling it changes what the next
      // serialization writes.
      get { return _officerList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OneCardRequest")]
  public partial class OneCardRequest : global::ProtoBuf.IExtensible
  {
    private long _officerId;
    /// <summary>
    /// TwosComplement writes the long as a plain varint, so a negative id takes ten bytes on the
    /// wire.
    /// </summary>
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OneCardResponse")]
  public partial class OneCardResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private OfficerInfo _officerInfo;
    /// <summary>
    /// Optional with default null: when the reply omits it the property stays null, so read it only
    /// after a null check.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"officerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public OfficerInfo officerInfo
    {
      get { return _officerInfo; }
      set { _officerInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowArmysRequest")]
  public partial class ShowArmysRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowArmysResponse")]
  public partial class ShowArmysResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _currentResetCount;
    /// <summary>
    /// DefaultValue 0 with IsRequired false: protobuf-net skips writing 0, and a reply without the
    /// field leaves the count at 0, so an absent count and a count of zero read the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"currentResetCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentResetCount
    {
      get { return _currentResetCount; }
      set { _currentResetCount = value; }
    }
    /// <summary>
    /// The three ArmyInfo fields, tags 3 to 5, are each optional and stay null when the reply omits
    /// them.
    /// </summary>
    private ArmyInfo _pikeInfo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pikeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyInfo pikeInfo
    {
      get { return _pikeInfo; }
      set { _pikeInfo = value; }
    }
    private ArmyInfo _archerInfo;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"archerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyInfo archerInfo
    {
      get { return _archerInfo; }
      set { _archerInfo = value; }
    }
    private ArmyInfo _cavalryInfo;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"cavalryInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyInfo cavalryInfo
    {
      get { return _cavalryInfo; }
      set { _cavalryInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmyInfo")]
  public partial class ArmyInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional with default 0, so an absent level and level 0 cannot be told apart.
    /// </summary>
    private int _armyLevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"armyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int armyLevel
    {
      get { return _armyLevel; }
      set { _armyLevel = value; }
    }
    /// <summary>
    /// Same readonly-list rule as officerList; entries keep the order in which they arrived.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PartInfo> _partInfos = new global::System.Collections.Generic.List<PartInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"partInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PartInfo> partInfos
    {
      get { return _partInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PartInfo")]
  public partial class PartInfo : global::ProtoBuf.IExtensible
  {
    private PartType _partType;
    /// <summary>
    /// Unlike strengthenLevel there is no DefaultValue here, and PartType has no member 0, so an
    /// unset partType is 0, a value with no name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"partType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PartType partType
    {
      get { return _partType; }
      set { _partType = value; }
    }
    private int _strengthenLevel;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"strengthenLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int strengthenLevel
    {
      get { return _strengthenLevel; }
      set { _strengthenLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmyStrengthenRequest")]
  public partial class ArmyStrengthenRequest : global::ProtoBuf.IExtensible
  {
    private ArmyType _armyType;
    /// <summary>
    /// Both fields are required, tags 1 and 2: one army type and one part per request, and the
    /// response carries only messageResponse, with no new strengthenLevel.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"armyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ArmyType armyType
    {
      get { return _armyType; }
      set { _armyType = value; }
    }
    private PartType _partType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"partType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PartType partType
    {
      get { return _partType; }
      set { _partType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmyStrengthenResponse")]
  public partial class ArmyStrengthenResponse : global::ProtoBuf.IExtensible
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmyUpGradeRequest")]
  public partial class ArmyUpGradeRequest : global::ProtoBuf.IExtensible
  {
    private ArmyType _armyType;
    /// <summary>
    /// Only the army type is sent; the reply again has just messageResponse, and armyLevel itself
    /// appears only inside the ArmyInfo of ShowArmysResponse.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"armyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ArmyType armyType
    {
      get { return _armyType; }
      set { _armyType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmyUpGradeResponse")]
  public partial class ArmyUpGradeResponse : global::ProtoBuf.IExtensible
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResetByDiamondRequest")]
  public partial class ResetByDiamondRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No fields of its own, so only the message type distinguishes this request.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResetByDiamondResponse")]
  public partial class ResetByDiamondResponse : global::ProtoBuf.IExtensible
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
}
