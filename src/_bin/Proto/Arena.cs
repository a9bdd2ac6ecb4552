/*
 * Arena message contracts for protobuf-net: empty request classes paired with response classes,
 * and the record types those responses carry. Each response except ArenaFightResponse and
 * DefenseMessageResponse starts with a required MessageResponse at tag 1. Its payload then sits in
 * optional scalar tags or in repeated lists of ArenaPlayerInfo, ArenaRankPlayerInfo or
 * ArenaRecordInfo, and each of those in turn holds a list of ArenaPlayerOfficerInfo. Optional
 * scalars are omitted when they equal their DefaultValue and read back as that value when absent.
 * Every class keeps an extension object so undeclared tags survive a round trip.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowArenaRequest")]
  public partial class ShowArenaRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This request declares no fields, so its encoded body is empty unless unknown fields from an
    /// earlier decode were kept in this extension object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowArenaResponse")]
  public partial class ShowArenaResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A required nested message, written length-prefixed at tag 1 on every serialize. The other
    /// responses in this namespace that carry messageResponse also place it at tag 1.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _rankOrder;
    /// <summary>
    /// This field is optional with DefaultValue 0. protobuf-net skips writing it when it is 0, and
    /// a missing tag decodes to 0, so a receiver cannot tell a sent 0 from an absent field. The
    /// same holds for tags 3 to 9.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rankOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rankOrder
    {
      get { return _rankOrder; }
      set { _rankOrder = value; }
    }
    private int _maxRankOrder;
    /// <summary>
    /// This value is decoded independently of rankOrder. No code here relates the two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"maxRankOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxRankOrder
    {
      get { return _maxRankOrder; }
      set { _maxRankOrder = value; }
    }
    private int _attackCount;
    /// <summary>
    /// attackCount and maxAttackCount are separate fields, and nothing in this class keeps
    /// attackCount within maxAttackCount.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"attackCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attackCount
    {
      get { return _attackCount; }
      set { _attackCount = value; }
    }
    private int _maxAttackCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"maxAttackCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxAttackCount
    {
      get { return _maxAttackCount; }
      set { _maxAttackCount = value; }
    }
    private int _buyArenaCount;
    /// <summary>
    /// A field named buyArenaCount also appears in ArenaBuyCountResponse, but at tag 2 there, so
    /// the two are matched by tag number, not by name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"buyArenaCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyArenaCount
    {
      get { return _buyArenaCount; }
      set { _buyArenaCount = value; }
    }
    private long _nextAttackTime;
    /// <summary>
    /// A long encoded as a varint at 7 bits per byte. For example, a value below 128 takes one
    /// byte, and larger values grow to at most ten bytes. A value of 0 is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"nextAttackTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long nextAttackTime
    {
      get { return _nextAttackTime; }
      set { _nextAttackTime = value; }
    }
    private long _nextAwardTime;
    /// <summary>
    /// Follows the same encoding and default rule as nextAttackTime, under tag 8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"nextAwardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long nextAwardTime
    {
      get { return _nextAwardTime; }
      set { _nextAwardTime = value; }
    }
    private int _cleanAttackTimeCost;
    /// <summary>
    /// An int cost that is omitted when it is 0, like the other optional scalars.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"cleanAttackTimeCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cleanAttackTimeCost
    {
      get { return _cleanAttackTimeCost; }
      set { _cleanAttackTimeCost = value; }
    }
    private readonly global::System.Collections.Generic.List<ArenaPlayerInfo> _arenaPlayerInfos = new global::System.Collections.Generic.List<ArenaPlayerInfo>();
    /// <summary>
    /// Repeated tag 10 carries one length-prefixed ArenaPlayerInfo per element. Decoding adds to
    /// this readonly list, so merging a second payload into the same instance extends the list
    /// rather than replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name = @"arenaPlayerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaPlayerInfo> arenaPlayerInfos
    {
      get { return _arenaPlayerInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Stores undeclared tags of this response for re-encoding, and is created lazily.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaPlayerInfo")]
  public partial class ArenaPlayerInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The initializer "" matches DefaultValue(""). An empty name is therefore not written, and a
    /// missing tag leaves "" rather than null.
    /// </summary>
    private string _playerName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    /// <summary>
    /// The icon string uses the same empty-string default rule as playerName.
    /// </summary>
    private string _playerIcon = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerIcon
    {
      get { return _playerIcon; }
      set { _playerIcon = value; }
    }
    private int _playerLevel;
    /// <summary>
    /// An int varint that is omitted at 0, like the other optional numbers in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerLevel
    {
      get { return _playerLevel; }
      set { _playerLevel = value; }
    }
    private int _playerPower;
    /// <summary>
    /// Power is an int, so only values up to int.MaxValue can be carried.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"playerPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerPower
    {
      get { return _playerPower; }
      set { _playerPower = value; }
    }
    private int _playerRankOrder;
    /// <summary>
    /// Uses the same tag 5 slot and int type as ArenaRankPlayerInfo.playerRankOrder.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"playerRankOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerRankOrder
    {
      get { return _playerRankOrder; }
      set { _playerRankOrder = value; }
    }
    private bool _isNpc;
    /// <summary>
    /// This flag is omitted when false. npcDataId at tag 7 is a separate optional int, and nothing
    /// here ties its value to isNpc.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"isNpc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isNpc
    {
      get { return _isNpc; }
      set { _isNpc = value; }
    }
    private int _npcDataId;
    /// <summary>
    /// Omitted when 0, so an absent tag and an id of 0 decode the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"npcDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int npcDataId
    {
      get { return _npcDataId; }
      set { _npcDataId = value; }
    }
    private readonly global::System.Collections.Generic.List<ArenaPlayerOfficerInfo> _arenaPlayerOfficerInfos = new global::System.Collections.Generic.List<ArenaPlayerOfficerInfo>();
    /// <summary>
    /// Repeated tag 8 of ArenaPlayerOfficerInfo elements, filled by appending during decode. An
    /// empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name = @"arenaPlayerOfficerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaPlayerOfficerInfo> arenaPlayerOfficerInfos
    {
      get { return _arenaPlayerOfficerInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Preserves undeclared tags of a player entry across a round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaRankPlayerInfo")]
  public partial class ArenaRankPlayerInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tags 1 to 5 match ArenaPlayerInfo in name and type. Tags 6 and 7 differ in type from that
    /// class (int winCount versus bool isNpc, string sociaty versus int npcDataId), while tag 8 is
    /// an ArenaPlayerOfficerInfo list in both.
    /// </summary>
    private string _playerName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private string _playerIcon = "";
    /// <summary>
    /// The icon string starts as "" to match its DefaultValue, so an absent tag decodes to "".
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerIcon
    {
      get { return _playerIcon; }
      set { _playerIcon = value; }
    }
    private int _playerLevel;
    /// <summary>
    /// Level is an optional int that is omitted at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerLevel
    {
      get { return _playerLevel; }
      set { _playerLevel = value; }
    }
    private int _playerPower;
    /// <summary>
    /// Power is an optional int that is omitted at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"playerPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerPower
    {
      get { return _playerPower; }
      set { _playerPower = value; }
    }
    private int _playerRankOrder;
    /// <summary>
    /// The rank position, which is omitted when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"playerRankOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerRankOrder
    {
      get { return _playerRankOrder; }
      set { _playerRankOrder = value; }
    }
    private int _winCount;
    /// <summary>
    /// The win count, which occupies the tag 6 slot that holds isNpc in ArenaPlayerInfo.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"winCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int winCount
    {
      get { return _winCount; }
      set { _winCount = value; }
    }
    private string _sociaty = "";
    /// <summary>
    /// The spelling sociaty is also the wire Name. The field starts as "", and an empty string is
    /// not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"sociaty", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sociaty
    {
      get { return _sociaty; }
      set { _sociaty = value; }
    }
    private readonly global::System.Collections.Generic.List<ArenaPlayerOfficerInfo> _officerInfos = new global::System.Collections.Generic.List<ArenaPlayerOfficerInfo>();
    /// <summary>
    /// Repeated tag 8 using the same element type as ArenaPlayerInfo.arenaPlayerOfficerInfos. It is
    /// appended to during decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name = @"officerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaPlayerOfficerInfo> officerInfos
    {
      get { return _officerInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps unknown tags of a ranked-player entry.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaRecordInfo")]
  public partial class ArenaRecordInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The opponent name, which defaults to "" and is omitted when empty.
    /// </summary>
    private string _enemyName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"enemyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string enemyName
    {
      get { return _enemyName; }
      set { _enemyName = value; }
    }
    private string _enemyIcon = "";
    /// <summary>
    /// The opponent icon, under the same empty-string default rule.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"enemyIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string enemyIcon
    {
      get { return _enemyIcon; }
      set { _enemyIcon = value; }
    }
    private int _enemyLevel;
    /// <summary>
    /// Optional int, omitted at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"enemyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int enemyLevel
    {
      get { return _enemyLevel; }
      set { _enemyLevel = value; }
    }
    private int _enemyPower;
    /// <summary>
    /// Optional int, omitted at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"enemyPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int enemyPower
    {
      get { return _enemyPower; }
      set { _enemyPower = value; }
    }
    private bool _isWin;
    /// <summary>
    /// This bool is omitted when false, so an absent tag reads back as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"isWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isWin
    {
      get { return _isWin; }
      set { _isWin = value; }
    }
    private int _rankChange;
    /// <summary>
    /// Because rankChange uses TwosComplement rather than ZigZag, a negative value such as -3 costs
    /// ten bytes while +3 costs one. A value of 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"rankChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rankChange
    {
      get { return _rankChange; }
      set { _rankChange = value; }
    }
    private long _time;
    /// <summary>
    /// A long varint that is omitted at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
    private readonly global::System.Collections.Generic.List<ArenaPlayerOfficerInfo> _enemyOfficerInfos = new global::System.Collections.Generic.List<ArenaPlayerOfficerInfo>();
    /// <summary>
    /// Repeated tag 8 of ArenaPlayerOfficerInfo elements for the opponent, filled by appending
    /// during decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name = @"enemyOfficerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaPlayerOfficerInfo> enemyOfficerInfos
    {
      get { return _enemyOfficerInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps unknown tags of a record entry.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaBuyCountRequest")]
  public partial class ArenaBuyCountRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This request has no declared fields, so its body is empty apart from any retained extension
    /// data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaBuyCountResponse")]
  public partial class ArenaBuyCountResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// A required tag 1 status message, always written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _buyArenaCount;
    /// <summary>
    /// The count is optional with default 0, so it is omitted at 0 and an absent tag decodes to 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"buyArenaCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyArenaCount
    {
      get { return _buyArenaCount; }
      set { _buyArenaCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaResetCdRequest")]
  public partial class ArenaResetCdRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This request has no declared fields, so its body is empty apart from any retained extension
    /// data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaResetCdResponse")]
  public partial class ArenaResetCdResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This response carries only the required status message at tag 1.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaFightResponse")]
  public partial class ArenaFightResponse : global::ProtoBuf.IExtensible
  {
    private int _currentRank;
    /// <summary>
    /// This response has no messageResponse. Tag 1 here is an int varint, whereas the other
    /// responses use tag 1 for a length-prefixed MessageResponse.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"currentRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentRank
    {
      get { return _currentRank; }
      set { _currentRank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaFirstPlayerRequest")]
  public partial class ArenaFirstPlayerRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This request has no declared fields, so its body is empty apart from any retained extension
    /// data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaFirstPlayerResponse")]
  public partial class ArenaFirstPlayerResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// A required tag 1 status message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private RoleCardInfo _roleInfo;
    /// <summary>
    /// roleInfo has no initializer, so it starts null, matching DefaultValue(null). It is not
    /// written while null, and a payload without tag 2 leaves it null, so readers must handle null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowArenaRecordRequest")]
  public partial class ShowArenaRecordRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This request has no declared fields, so its body is empty apart from any retained extension
    /// data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowArenaRecordResponse")]
  public partial class ShowArenaRecordResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private readonly global::System.Collections.Generic.List<ArenaRecordInfo> _recordInfos = new global::System.Collections.Generic.List<ArenaRecordInfo>();
    /// <summary>
    /// Repeated tag 2 of ArenaRecordInfo elements, added in the order they are decoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"recordInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaRecordInfo> recordInfos
    {
      get { return _recordInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowAllRankRequest")]
  public partial class ShowAllRankRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This request has no declared fields, so its body is empty apart from any retained extension
    /// data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowAllRankResponse")]
  public partial class ShowAllRankResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private readonly global::System.Collections.Generic.List<ArenaRankPlayerInfo> _randPlayerInfos = new global::System.Collections.Generic.List<ArenaRankPlayerInfo>();
    /// <summary>
    /// The list holds ArenaRankPlayerInfo rather than ArenaPlayerInfo, and its wire Name is
    /// randPlayerInfos, as spelled here. It is repeated tag 2 and appended to during decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"randPlayerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaRankPlayerInfo> randPlayerInfos
    {
      get { return _randPlayerInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SearchPlayerRequest")]
  public partial class SearchPlayerRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This request declares no fields, so its body is empty apart from any retained extension
    /// data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SearchPlayerResponse")]
  public partial class SearchPlayerResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private readonly global::System.Collections.Generic.List<ArenaPlayerInfo> _arenaPlayerInfos = new global::System.Collections.Generic.List<ArenaPlayerInfo>();
    /// <summary>
    /// This list uses the same element type as ShowArenaResponse.arenaPlayerInfos, but sits at tag
    /// 2 here instead of tag 10.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"arenaPlayerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaPlayerInfo> arenaPlayerInfos
    {
      get { return _arenaPlayerInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DefenseMessageResponse")]
  public partial class DefenseMessageResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This response declares no fields and has no messageResponse, so its encoded form carries
    /// only retained extension data, if any.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
