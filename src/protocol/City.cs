/*
 * Declares the protobuf-net contracts for the city feature: request and response pairs for listing
 * cities, planting a seed, clearing, gaining, searching, sharing, the defense log, and the
 * red-packet list, detail and grab, plus the nested info types their responses carry. Every
 * response except RobResultResponse has a required messageResponse at field 1 and only optional or
 * repeated fields after it, so readers must treat 0, empty strings, false, null sub-messages and
 * empty lists as possibly unsent. Five requests declare no fields at all.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowCitysRequest")]
  public partial class ShowCitysRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A message with no fields. Unless extension data was stored, it serializes to an empty body,
    /// so the request carries no parameters.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowCitysResponse")]
  public partial class ShowCitysResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no initializer, so it is null on a new object until it is set or read from field 1.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _searchCost;
    /// <summary>
    /// Optional field. A 0 is skipped on write and an absent field reads as 0, so a cost of 0 and
    /// no cost sent look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"searchCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int searchCost
    {
      get { return _searchCost; }
      set { _searchCost = value; }
    }
    /// <summary>
    /// Repeated field 3. Each CityInfo is its own length-prefixed entry, appended in stream order
    /// to this readonly list, which stays empty, never null, when none arrive.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CityInfo> _cityInfos = new global::System.Collections.Generic.List<CityInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"cityInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CityInfo> cityInfos
    {
      get { return _cityInfos; }
    }
    /// <summary>
    /// Keeps any fields outside 1 to 3 seen while reading, so they survive a re-serialize.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityPlantRequest")]
  public partial class CityPlantRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both fields of this request are required, so cityId and seedItemId are written even when 0.
    /// </summary>
    private int _cityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cityId
    {
      get { return _cityId; }
      set { _cityId = value; }
    }
    private int _seedItemId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"seedItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seedItemId
    {
      get { return _seedItemId; }
      set { _seedItemId = value; }
    }
    /// <summary>
    /// Created on demand only, to carry fields this request does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityPlantResponse")]
  public partial class CityPlantResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field 1 holds the shared MessageResponse, at the same field number as in the file's other
    /// responses except RobResultResponse.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional here, while the request's seedItemId is required. When absent it reads as 0.
    /// </summary>
    private int _seedItemId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"seedItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seedItemId
    {
      get { return _seedItemId; }
      set { _seedItemId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityClearRequest")]
  public partial class CityClearRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The request carries only the city id, which is required and written even when 0.
    /// </summary>
    private int _cityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cityId
    {
      get { return _cityId; }
      set { _cityId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityClearResponse")]
  public partial class CityClearResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This response has nothing but field 1, so its content is the shared MessageResponse alone.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityGainRequest")]
  public partial class CityGainRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same single required cityId in field 1 as CityClearRequest, but a separate contract.
    /// </summary>
    private int _cityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cityId
    {
      get { return _cityId; }
      set { _cityId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityGainResponse")]
  public partial class CityGainResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// gainValue and shareValue are separate optional ints, each 0 when absent, so a response
    /// carrying only one of them leaves the other at 0.
    /// </summary>
    private int _gainValue;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gainValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainValue
    {
      get { return _gainValue; }
      set { _gainValue = value; }
    }
    private int _shareValue;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"shareValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shareValue
    {
      get { return _shareValue; }
      set { _shareValue = value; }
    }
    /// <summary>
    /// Stores fields beyond 1 to 3 that arrive with the response.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CitySearchRequest")]
  public partial class CitySearchRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Another empty request: its body is empty unless extension data is attached.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CitySearchResponse")]
  public partial class CitySearchResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Same name and field number as in ShowCitysResponse, but in a separate class, so each
    /// response fills its own copy.
    /// </summary>
    private int _searchCost;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"searchCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int searchCost
    {
      get { return _searchCost; }
      set { _searchCost = value; }
    }
    /// <summary>
    /// Optional int that reads as 0 when field 3 is not sent.
    /// </summary>
    private int _roleType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"roleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roleType
    {
      get { return _roleType; }
      set { _roleType = value; }
    }
    /// <summary>
    /// The optional sub-messages in fields 4 and 5 each stay null unless sent, so code must check
    /// each before reading it.
    /// </summary>
    private CityOtherPlayerInfo _cityOtherPlayerInfo;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cityOtherPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CityOtherPlayerInfo cityOtherPlayerInfo
    {
      get { return _cityOtherPlayerInfo; }
      set { _cityOtherPlayerInfo = value; }
    }
    private EnemyCityInfo _enemyCityInfo;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"enemyCityInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EnemyCityInfo enemyCityInfo
    {
      get { return _enemyCityInfo; }
      set { _enemyCityInfo = value; }
    }
    /// <summary>
    /// Repeated field 6 of FormationOfficerInfo, appended in stream order. It is empty rather than
    /// null when the response has none.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FormationOfficerInfo> _formationOfficerInfos = new global::System.Collections.Generic.List<FormationOfficerInfo>();
    [global::ProtoBuf.ProtoMember(6, Name = @"formationOfficerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FormationOfficerInfo> formationOfficerInfos
    {
      get { return _formationOfficerInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityOtherPlayerInfo")]
  public partial class CityOtherPlayerInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every field of CityOtherPlayerInfo is optional, so a blank instance is valid: roleId 0, name
    /// empty, level and power 0.
    /// </summary>
    private long _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// DefaultValue("") matches the initializer, so an empty name is left out when writing.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// power at field 4 follows the same skip-when-0 rule as level.
    /// </summary>
    private int _power;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    /// <summary>
    /// Created on demand to keep fields beyond 1 to 4.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EnemyCityInfo")]
  public partial class EnemyCityInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// All three fields are optional and skipped when 0, so an EnemyCityInfo whose values are all 0
    /// serializes to an empty body.
    /// </summary>
    private int _cityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cityId
    {
      get { return _cityId; }
      set { _cityId = value; }
    }
    private int _seedItemId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"seedItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seedItemId
    {
      get { return _seedItemId; }
      set { _seedItemId = value; }
    }
    /// <summary>
    /// robValue is field 3 and reads as 0 when not sent.
    /// </summary>
    private int _robValue;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"robValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int robValue
    {
      get { return _robValue; }
      set { _robValue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FormationOfficerInfo")]
  public partial class FormationOfficerInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both int fields are optional with default 0, so an absent officerDataId or level reads back
    /// as 0.
    /// </summary>
    private int _officerDataId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"officerDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int officerDataId
    {
      get { return _officerDataId; }
      set { _officerDataId = value; }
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
    /// Unlike the other optional fields here, it has no DefaultValue attribute. When field 3 is
    /// absent, qLevel keeps the enum's value 0.
    /// </summary>
    private OfficerQualityLevel _qLevel;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"qLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public OfficerQualityLevel qLevel
    {
      get { return _qLevel; }
      set { _qLevel = value; }
    }
    /// <summary>
    /// Keeps fields beyond 1 to 3 for a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityShareRequest")]
  public partial class CityShareRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty request; nothing is sent in its body unless extension data is set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityShareResponse")]
  public partial class CityShareResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The response holds only the shared result in field 1.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DefenseInfoListRequest")]
  public partial class DefenseInfoListRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty request; the matching response's list is the payload.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DefenseInfoListResponse")]
  public partial class DefenseInfoListResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required field 1, null until set or read.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Repeated field 2. DefenseInfo entries are appended in stream order, and the list stays empty
    /// when none are sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DefenseInfo> _defenseList = new global::System.Collections.Generic.List<DefenseInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"defenseList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DefenseInfo> defenseList
    {
      get { return _defenseList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DefenseInfo")]
  public partial class DefenseInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// DefenseInfo has six optional fields, each skipped on write when equal to its default: 0, ""
    /// or false.
    /// </summary>
    private int _cityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cityId
    {
      get { return _cityId; }
      set { _cityId = value; }
    }
    private int _seedItemId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"seedItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seedItemId
    {
      get { return _seedItemId; }
      set { _seedItemId = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _robValue;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"robValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int robValue
    {
      get { return _robValue; }
      set { _robValue = value; }
    }
    /// <summary>
    /// A false value is not written, and an absent field reads as false.
    /// </summary>
    private bool _isVictory;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"isVictory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isVictory
    {
      get { return _isVictory; }
      set { _isVictory = value; }
    }
    /// <summary>
    /// A long sent as a varint. A time of 0 is skipped on write and reads back as 0 when missing.
    /// </summary>
    private long _time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Created on demand for fields beyond 1 to 6.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RobResultResponse")]
  public partial class RobResultResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// RobResultResponse has no messageResponse, and both its fields are optional, so an empty body
    /// decodes to isVictory false and value 0.
    /// </summary>
    private bool _isVictory;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"isVictory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isVictory
    {
      get { return _isVictory; }
      set { _isVictory = value; }
    }
    private int _value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int value
    {
      get { return _value; }
      // Inside the setter, value is the C# setter parameter, which hides the property of the same
      // name, so this stores the incoming number.
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityRedPacketListRequest")]
  public partial class CityRedPacketListRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty request whose body carries no fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityRedPacketListResponse")]
  public partial class CityRedPacketListResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional robCount in field 2, which reads as 0 when not sent.
    /// </summary>
    private int _robCount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"robCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int robCount
    {
      get { return _robCount; }
      set { _robCount = value; }
    }
    /// <summary>
    /// Repeated field 3 of RedPacketInfo, appended in stream order. It is empty, not null, when the
    /// list is empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RedPacketInfo> _redPacketList = new global::System.Collections.Generic.List<RedPacketInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"redPacketList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RedPacketInfo> redPacketList
    {
      get { return _redPacketList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RedPacketInfo")]
  public partial class RedPacketInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every field of RedPacketInfo is optional, so unsent values read as 0, "" or false.
    /// </summary>
    private int _redPacketID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"redPacketID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int redPacketID
    {
      get { return _redPacketID; }
      set { _redPacketID = value; }
    }
    /// <summary>
    /// A long varint, skipped when 0.
    /// </summary>
    private long _roleId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// An optional int in field 4, read as 0 when absent.
    /// </summary>
    private int _timer;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"timer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timer
    {
      get { return _timer; }
      set { _timer = value; }
    }
    private bool _isRob;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"isRob", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isRob
    {
      get { return _isRob; }
      set { _isRob = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CheckRedPacketDetailRequest")]
  public partial class CheckRedPacketDetailRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both fields are required, so redPacketID and roleId are written even when 0.
    /// </summary>
    private int _redPacketID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"redPacketID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int redPacketID
    {
      get { return _redPacketID; }
      set { _redPacketID = value; }
    }
    private long _roleId;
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CheckRedPacketDetailResponse")]
  public partial class CheckRedPacketDetailResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Shared result in field 1, null until set or read.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional sub-message that stays null unless field 2 arrives, so check it before use.
    /// </summary>
    private RedPacketDetail _redPacketDetail;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"redPacketDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RedPacketDetail redPacketDetail
    {
      get { return _redPacketDetail; }
      set { _redPacketDetail = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RedPacketDetail")]
  public partial class RedPacketDetail : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Capitalised unlike the redPacketID fields of other messages. Only number 1 matters on the
    /// wire, but C# code must use this exact spelling.
    /// </summary>
    private int _RedPacketID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"RedPacketID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RedPacketID
    {
      get { return _RedPacketID; }
      set { _RedPacketID = value; }
    }
    private long _roleId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _seedId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"seedId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seedId
    {
      get { return _seedId; }
      set { _seedId = value; }
    }
    /// <summary>
    /// Optional bool, left out when false.
    /// </summary>
    private bool _isRob;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"isRob", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isRob
    {
      get { return _isRob; }
      set { _isRob = value; }
    }
    /// <summary>
    /// maxCount and surplusCount are independent optional ints. Each reads as 0 when absent, so a
    /// detail missing both shows 0 of 0.
    /// </summary>
    private int _maxCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"maxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxCount
    {
      get { return _maxCount; }
      set { _maxCount = value; }
    }
    private int _surplusCount;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"surplusCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int surplusCount
    {
      get { return _surplusCount; }
      set { _surplusCount = value; }
    }
    /// <summary>
    /// Repeated field 7 of RedPacketRobRecord, appended in stream order and empty when none are
    /// sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RedPacketRobRecord> _robList = new global::System.Collections.Generic.List<RedPacketRobRecord>();
    [global::ProtoBuf.ProtoMember(7, Name = @"robList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RedPacketRobRecord> robList
    {
      get { return _robList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RedPacketRobRecord")]
  public partial class RedPacketRobRecord : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both fields are optional: roleName defaults to "" and robNum to 0, and values equal to those
    /// defaults are not written.
    /// </summary>
    private string _roleName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    private int _robNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"robNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int robNum
    {
      get { return _robNum; }
      set { _robNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityRobRedPacketRequest")]
  public partial class CityRobRedPacketRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries the same required pair as CheckRedPacketDetailRequest in fields 1 and 2. Both are
    /// always written, so a roleId of 0 still goes on the wire.
    /// </summary>
    private int _redPacketID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"redPacketID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int redPacketID
    {
      get { return _redPacketID; }
      set { _redPacketID = value; }
    }
    private long _roleId;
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityRobRedPacketResponse")]
  public partial class CityRobRedPacketResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field 1 holds the shared result, null until set or read.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// redPacketID and robValue are optional, so each reads as 0 when the response leaves it out.
    /// </summary>
    private int _redPacketID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"redPacketID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int redPacketID
    {
      get { return _redPacketID; }
      set { _redPacketID = value; }
    }
    private int _robValue;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"robValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int robValue
    {
      get { return _robValue; }
      set { _robValue = value; }
    }
    /// <summary>
    /// Created on demand to keep fields beyond 1 to 3 that arrive with the response.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
