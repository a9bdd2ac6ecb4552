/*
 * Declares the protobuf-net contracts for the world mine: reading one hole's details, attacking
 * and occupying a hole with a general, hiring and firing guards, leaving a hole or the mine,
 * reading the mine log, and the point rankings for roles and societies. Three responses stand
 * without a request: a player's hole and state, a batch of hole state updates, and the winner of a
 * mine fight. The field numbers in each ProtoMember are the wire contract and must stay in step
 * with the server. Every request field is required, while response fields after the result are
 * optional and read back as 0, empty or null when absent.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleInfoRequest")]
  public partial class MineHoleInfoRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The hole to describe is required, so it is written even when it is 0.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// This keeps fields read from the wire that the contract lacks, so they survive a decode and
    /// re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleInfoResponse")]
  public partial class MineHoleInfoResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The required result is at field 1 and is written even when unset, while fields 2 to 8 are
    /// optional or repeated and decode to their defaults when absent.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// This id is a long, while the request sends an int; both are plain varints on the wire, so an
    /// id of 12 encodes to the same byte either way.
    /// </summary>
    private long _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The field is optional with a default of 0, so a general data id of 0 is not written and
    /// reads back as 0, the same as an absent field.
    /// </summary>
    private int _generalDataId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"generalDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int generalDataId
    {
      get { return _generalDataId; }
      set { _generalDataId = value; }
    }
    /// <summary>
    /// last is a long with a default of 0, and MineHoleGuardInfo gives each guard a field of the
    /// same name and type.
    /// </summary>
    private long _last;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long last
    {
      get { return _last; }
      set { _last = value; }
    }
    /// <summary>
    /// power is an int sent as a varint, so only whole values travel; a negative value would take
    /// ten bytes.
    /// </summary>
    private int _power;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    /// <summary>
    /// occupier defaults to null, so when field 6 is missing it stays null, and readers must check
    /// it before reading the card.
    /// </summary>
    private RoleCardInfo _occupier;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"occupier", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RoleCardInfo occupier
    {
      get { return _occupier; }
      set { _occupier = value; }
    }
    /// <summary>
    /// guards and officerInfos are getter-only lists that the serializer appends to: two guards on
    /// the wire become two entries in order, and none gives an empty list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MineHoleGuardInfo> _guards = new global::System.Collections.Generic.List<MineHoleGuardInfo>();
    [global::ProtoBuf.ProtoMember(7, Name = @"guards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MineHoleGuardInfo> guards
    {
      get { return _guards; }
    }
    private readonly global::System.Collections.Generic.List<ArenaPlayerOfficerInfo> _officerInfos = new global::System.Collections.Generic.List<ArenaPlayerOfficerInfo>();
    [global::ProtoBuf.ProtoMember(8, Name = @"officerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaPlayerOfficerInfo> officerInfos
    {
      get { return _officerInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleGuardInfo")]
  public partial class MineHoleGuardInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both of a guard's fields are optional, so a guard entry can decode with a null card and a
    /// last of 0.
    /// </summary>
    private RoleCardInfo _guard;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guard", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RoleCardInfo guard
    {
      get { return _guard; }
      set { _guard = value; }
    }
    private long _last;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long last
    {
      get { return _last; }
      set { _last = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MinePlayerStateResponse")]
  public partial class MinePlayerStateResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// holdeId and state are optional ints with a default of 0, so a hole id of 0 or a state of 0
    /// is never written and cannot be told apart from a missing field.
    /// </summary>
    private int _holdeId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"holdeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int holdeId
    {
      get { return _holdeId; }
      set { _holdeId = value; }
    }
    private int _state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleStateUpdateResponse")]
  public partial class MineHoleStateUpdateResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A batch of hole states arrives in one message; each MineHoleStateInfo is a separate
    /// length-prefixed entry, and an empty batch decodes to an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MineHoleStateInfo> _holeInfos = new global::System.Collections.Generic.List<MineHoleStateInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"holeInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MineHoleStateInfo> holeInfos
    {
      get { return _holeInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleAttackRequest")]
  public partial class MineHoleAttackRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The hole id and the general's data id are both required, so an attack request always carries
    /// both fields, even when either is 0.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _generalDataId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"generalDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int generalDataId
    {
      get { return _generalDataId; }
      set { _generalDataId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleAttackResponse")]
  public partial class MineHoleAttackResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The required result comes first, and then the two sides of the fight.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// fightUnits and targetFightUnits are separate repeated fields, 2 and 3, so the two sides
    /// decode into separate lists and each keeps its wire order.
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
    /// timeLimit defaults to 0, so a response without field 4 reads as 0.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleOccupyRequest")]
  public partial class MineHoleOccupyRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same layout as MineHoleAttackRequest, with fields 1 and 2 both required, so for the same
    /// values the two requests encode to the same bytes.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _generalDataId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"generalDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int generalDataId
    {
      get { return _generalDataId; }
      set { _generalDataId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleOccupyResponse")]
  public partial class MineHoleOccupyResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This response carries only the required result and no hole data.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleHireGuardRequest")]
  public partial class MineHoleHireGuardRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Only the hole id is sent to hire a guard; the request names no role.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleHireGuardResponse")]
  public partial class MineHoleHireGuardResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Only the result comes back, and the hired guard is not echoed.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleFireGuardRequest")]
  public partial class MineHoleFireGuardRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Firing names both the hole, an int, and the guard's role, a long; both are required.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _roleId;
    /// <summary>
    /// A role id of 0 is still written, because the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleFireGuardResponse")]
  public partial class MineHoleFireGuardResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Only the result comes back, and the fired role id is not echoed.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleLeaveRequest")]
  public partial class MineHoleLeaveRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// MineHoleLeaveRequest and MineLeaveRequest each hold one required int id at field 1, so for
    /// the same id they encode to the same bytes and cannot be told apart from the payload alone.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleLeaveResponse")]
  public partial class MineHoleLeaveResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Leaving a hole returns only the result.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineLeaveRequest")]
  public partial class MineLeaveRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same layout as MineHoleLeaveRequest, a single required int id at field 1.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineLeaveResponse")]
  public partial class MineLeaveResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Leaving the mine also returns only the result.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineLogRequest")]
  public partial class MineLogRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The message has no fields, so the log request's payload is empty.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineLogResponse")]
  public partial class MineLogResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The required result comes first, and then the log entries.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Log entries are appended to this readonly list in the order sent, so its order is the
    /// server's order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LogBody> _logBody = new global::System.Collections.Generic.List<LogBody>();
    [global::ProtoBuf.ProtoMember(2, Name = @"logBody", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LogBody> logBody
    {
      get { return _logBody; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MinePointRankRequest")]
  public partial class MinePointRankRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Even the rank request carries an id, required at field 1.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MinePointRankResponse")]
  public partial class MinePointRankResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The required result is followed by the caller's standing in fields 2 to 5 and the two ranked
    /// lists in fields 6 and 7.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// The caller's role order and points and society order and points each default to 0, so a
    /// missing standing reads back as order 0 and point 0.
    /// </summary>
    private int _roleOrder;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roleOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roleOrder
    {
      get { return _roleOrder; }
      set { _roleOrder = value; }
    }
    private int _rolePoint;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rolePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rolePoint
    {
      get { return _rolePoint; }
      set { _rolePoint = value; }
    }
    private int _societyOrder;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"societyOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int societyOrder
    {
      get { return _societyOrder; }
      set { _societyOrder = value; }
    }
    private int _societyPoint;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"societyPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int societyPoint
    {
      get { return _societyPoint; }
      set { _societyPoint = value; }
    }
    /// <summary>
    /// roleList and societyList hold the ranked entries, and each entry carries its own order, so a
    /// displayed rank can come from that field rather than from the list index.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MineRankInfo> _roleList = new global::System.Collections.Generic.List<MineRankInfo>();
    [global::ProtoBuf.ProtoMember(6, Name = @"roleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MineRankInfo> roleList
    {
      get { return _roleList; }
    }
    /// <summary>
    /// Society entries decode in wire order into their own list, kept separate from the role
    /// entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MineRankSocieytInfo> _societyList = new global::System.Collections.Generic.List<MineRankSocieytInfo>();
    [global::ProtoBuf.ProtoMember(7, Name = @"societyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MineRankSocieytInfo> societyList
    {
      get { return _societyList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineRankInfo")]
  public partial class MineRankInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// MineRankInfo and MineRankSocieytInfo both hold order and point at fields 1 and 2 and differ
    /// only in field 3, a role card or a society.
    /// </summary>
    private int _order;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int order
    {
      get { return _order; }
      set { _order = value; }
    }
    private int _point;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int point
    {
      get { return _point; }
      set { _point = value; }
    }
    /// <summary>
    /// roleInfo defaults to null, so an entry can decode with an order and points but no card.
    /// </summary>
    private RoleCardInfo _roleInfo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"roleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RoleCardInfo roleInfo
    {
      get { return _roleInfo; }
      set { _roleInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineRankSocieytInfo")]
  public partial class MineRankSocieytInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same order and point layout as MineRankInfo, with a default of 0 for each.
    /// </summary>
    private int _order;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int order
    {
      get { return _order; }
      set { _order = value; }
    }
    private int _point;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int point
    {
      get { return _point; }
      set { _point = value; }
    }
    /// <summary>
    /// societyInfo defaults to null and must be checked before reading the society's id, name or
    /// flag.
    /// </summary>
    private MineSocietyInfo _societyInfo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"societyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MineSocietyInfo societyInfo
    {
      get { return _societyInfo; }
      set { _societyInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineSocietyInfo")]
  public partial class MineSocietyInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// societyId is a long while societyFlagId is an int; both default to 0 and are left off the
    /// wire when they are 0.
    /// </summary>
    private long _societyId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"societyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long societyId
    {
      get { return _societyId; }
      set { _societyId = value; }
    }
    /// <summary>
    /// societyName starts as an empty string with a matching DefaultValue, so an empty name is not
    /// written and an absent one reads back as empty, never null.
    /// </summary>
    private string _societyName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"societyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string societyName
    {
      get { return _societyName; }
      set { _societyName = value; }
    }
    private int _societyFlagId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"societyFlagId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int societyFlagId
    {
      get { return _societyFlagId; }
      set { _societyFlagId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineFightEndResponse")]
  public partial class MineFightEndResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// winnerName defaults to an empty string, so a message without a winner decodes with an empty
    /// name rather than null.
    /// </summary>
    private string _winnerName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"winnerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string winnerName
    {
      get { return _winnerName; }
      set { _winnerName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
