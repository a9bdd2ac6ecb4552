/*
 * Declares protobuf-net message contracts that hold data and contain no logic. The Request classes
 * carry ids and levels; FamousAllRequest carries nothing. Every Response class starts with a
 * required messageResponse at tag 1, followed by optional result fields. ProtoBuf uses each
 * ProtoMember tag number and DataFormat to map a property to a wire field, so the tag, not the
 * property name, is what both ends must agree on. Optional scalars that have a DefaultValue are
 * left off the wire when equal to it, and a reader then gets that default back. Every class keeps
 * a lazily created extension object so that unknown fields survive a decode and re-encode.
 */
namespace ixteTro
{
  /// <summary>
  /// Holds only the status envelope. An encoded instance is the key byte 0x0A (field 1, wire type
  /// 2), a length prefix, then the nested MessageResponse bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetainerChangeResponse")]
  public class RetainerChangeResponse : global::ProtoBuf.IExtensible
  {
    public RetainerChangeResponse() {}
    
    private ixteTro.MessageResponse _messageResponse;
    /// <summary>
    /// IsRequired = true makes ProtoBuf write this member on every encode, even when it matches its
    /// default. DataFormat.Default on a nested message means length-delimited encoding, prefixed by
    /// its byte count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ixteTro.MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Holds unknown fields met while decoding. It stays null until ProtoBuf asks for it with
    /// createIfMissing set, so messages without unknown data carry no extra buffer.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through an IExtensible reference, which is
    /// how ProtoBuf calls it. Passing the field by ref lets the helper store a newly created
    /// extension back into this instance.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries zero or more officer ids and nothing else. An empty list produces a message with an
  /// empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficerResolveRequest")]
  public class OfficerResolveRequest : global::ProtoBuf.IExtensible
  {
    public OfficerResolveRequest() {}
    
    /// <summary>
    /// The list is created once and has no setter, so it is never null. Callers fill it with Add,
    /// and decoding into an instance appends to this same list. With no IsPacked flag each id is
    /// written as its own field-1 entry, so ids 5 and 7 encode as 08 05 08 07. Duplicates are kept
    /// as written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _officerId = new global::System.Collections.Generic.List<long>();
    /// <summary>
    /// TwosComplement is plain varint encoding without zigzag. Small positive ids take one or two
    /// bytes, while any negative id takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> officerId
    {
      get { return _officerId; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Returns the status, a list of officer ids and two optional ints. The ids sit at tag 2 here but
  /// at tag 1 in OfficerResolveRequest, so the two lists do not line up on the wire even though the
  /// property names match.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficerResolveResponse")]
  public class OfficerResolveResponse : global::ProtoBuf.IExtensible
  {
    public OfficerResolveResponse() {}
    
    private ixteTro.MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ixteTro.MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private readonly global::System.Collections.Generic.List<long> _officerId = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(2, Name=@"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> officerId
    {
      get { return _officerId; }
    }
  
    /// <summary>
    /// Optional with a default of 0, so a value of 0 is never written and a reader cannot tell an
    /// explicit 0 from an absent field.
    /// </summary>
    private int _roleIcon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roleIcon
    {
      get { return _roleIcon; }
      set { _roleIcon = value; }
    }
    /// <summary>
    /// Field 4 uses key byte 0x20 (4 shifted left by 3, wire type 0). For a value of 300 the bytes
    /// are 20 AC 02.
    /// </summary>
    private int _roleIconCode;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleIconCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roleIconCode
    {
      get { return _roleIconCode; }
      set { _roleIconCode = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both members are required, so officerId and level are always written, even when zero. An
  /// officerId of 0 still costs two bytes: 08 00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficerUpGradeRequest")]
  public class OfficerUpGradeRequest : global::ProtoBuf.IExtensible
  {
    public OfficerUpGradeRequest() {}
    
    private long _officerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    /// <summary>
    /// level is an int while officerId is a long. Values above int.MaxValue cannot be carried here.
    /// </summary>
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike the request, officerId and level are optional in this reply. A result with level 0
  /// leaves out field 3, and the reader keeps its default of 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficerUpGradeResponse")]
  public class OfficerUpGradeResponse : global::ProtoBuf.IExtensible
  {
    public OfficerUpGradeResponse() {}
    
    private ixteTro.MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ixteTro.MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private long _officerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a single required long officer id at tag 1; an id of 300 encodes as 08 AC 02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpQualityRequest")]
  public class UpQualityRequest : global::ProtoBuf.IExtensible
  {
    public UpQualityRequest() {}
    
    private long _officerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Repeats an officer id at tag 2 as an optional member. An id of 0 is not written and reads back
  /// as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpQualityResponse")]
  public class UpQualityResponse : global::ProtoBuf.IExtensible
  {
    public UpQualityResponse() {}
    
    private ixteTro.MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ixteTro.MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private long _officerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The chip id is an int rather than a long like the officer ids elsewhere. As a required varint
  /// it is always written, so 0 becomes 08 00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficerComposeRequest")]
  public class OfficerComposeRequest : global::ProtoBuf.IExtensible
  {
    public OfficerComposeRequest() {}
    
    private int _officerChipId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"officerChipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int officerChipId
    {
      get { return _officerChipId; }
      set { _officerChipId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficerComposeResponse")]
  public class OfficerComposeResponse : global::ProtoBuf.IExtensible
  {
    public OfficerComposeResponse() {}
    
    private ixteTro.MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ixteTro.MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Defaults to null and is written only when set. On decode it stays null if field 2 is absent,
    /// so readers must check for null before using it. When present it goes out as key 0x12 plus a
    /// length prefix and the nested bytes.
    /// </summary>
    private ixteTro.OfficerInfo _officerInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"officerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ixteTro.OfficerInfo officerInfo
    {
      get { return _officerInfo; }
      set { _officerInfo = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has no members of its own. An encoded instance is empty apart from any extension data it
  /// carries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FamousAllRequest")]
  public class FamousAllRequest : global::ProtoBuf.IExtensible
  {
    public FamousAllRequest() {}
    
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Combines a repeated list of nested records with three float bonuses. Each part is optional
  /// apart from the status, so a reply may hold only field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FamousAllResponse")]
  public class FamousAllResponse : global::ProtoBuf.IExtensible
  {
    public FamousAllResponse() {}
    
    private ixteTro.MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ixteTro.MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Repeated nested messages: each FamousOfficerInfo is written as a separate length-delimited
    /// field-2 entry, in list order. The getter-only list is never null, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ixteTro.FamousOfficerInfo> _famousInfos = new global::System.Collections.Generic.List<ixteTro.FamousOfficerInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"famousInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ixteTro.FamousOfficerInfo> famousInfos
    {
      get { return _famousInfos; }
    }
  
    /// <summary>
    /// FixedSize makes each float take exactly four bytes after its key (0x1D for field 3, wire
    /// type 5) instead of a varint. A value of 0 is skipped because it equals the DefaultValue.
    /// </summary>
    private float _forceAdd = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"forceAdd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float forceAdd
    {
      get { return _forceAdd; }
      set { _forceAdd = value; }
    }
    /// <summary>
    /// Uses the same four-byte float layout under key 0x25; troopsAdd below uses key 0x2D.
    /// </summary>
    private float _intellectAdd = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"intellectAdd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float intellectAdd
    {
      get { return _intellectAdd; }
      set { _intellectAdd = value; }
    }
    private float _troopsAdd = default(float);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"troopsAdd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float troopsAdd
    {
      get { return _troopsAdd; }
      set { _troopsAdd = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Names one entry and one item by int id. Both are required and always written, so the smallest
  /// encoding is 08 00 10 00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FamousUpgradeRequest")]
  public class FamousUpgradeRequest : global::ProtoBuf.IExtensible
  {
    public FamousUpgradeRequest() {}
    
    private int _famousId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"famousId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int famousId
    {
      get { return _famousId; }
      set { _famousId = value; }
    }
    private int _itemId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mixes required and optional members. upgradeStatus at tag 3 is always written, while famousId
  /// and itemId are dropped when 0 and famousInfo is dropped when null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FamousUpgradeResponse")]
  public class FamousUpgradeResponse : global::ProtoBuf.IExtensible
  {
    public FamousUpgradeResponse() {}
    
    private ixteTro.MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ixteTro.MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Stays null when field 2 is absent, so a reply carrying only a status leaves this unset.
    /// </summary>
    private ixteTro.FamousOfficerInfo _famousInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"famousInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ixteTro.FamousOfficerInfo famousInfo
    {
      get { return _famousInfo; }
      set { _famousInfo = value; }
    }
    /// <summary>
    /// Required, so even a status of 0 is encoded, as bytes 18 00 (field 3, varint).
    /// </summary>
    private int _upgradeStatus;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"upgradeStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upgradeStatus
    {
      get { return _upgradeStatus; }
      set { _upgradeStatus = value; }
    }
    /// <summary>
    /// The explicit initializer equals the DefaultValue, so a fresh instance and a decoded message
    /// lacking field 4 both report 0.
    /// </summary>
    private int _famousId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"famousId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int famousId
    {
      get { return _famousId; }
      set { _famousId = value; }
    }
    private int _itemId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only famousId, required at tag 1. Unlike FamousUpgradeRequest it has no itemId.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FamousUpgradeYiJianRequest")]
  public class FamousUpgradeYiJianRequest : global::ProtoBuf.IExtensible
  {
    public FamousUpgradeYiJianRequest() {}
    
    private int _famousId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"famousId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int famousId
    {
      get { return _famousId; }
      set { _famousId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Shares tags 1 to 4 with FamousUpgradeResponse, but tag 5 is a repeated FamousItemInfo list
  /// instead of a single int itemId. The two types therefore do not match on the wire at tag 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FamousUpgradeYiJianResponse")]
  public class FamousUpgradeYiJianResponse : global::ProtoBuf.IExtensible
  {
    public FamousUpgradeYiJianResponse() {}
    
    private ixteTro.MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ixteTro.MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private ixteTro.FamousOfficerInfo _famousInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"famousInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ixteTro.FamousOfficerInfo famousInfo
    {
      get { return _famousInfo; }
      set { _famousInfo = value; }
    }
    private int _upgradeStatus;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"upgradeStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upgradeStatus
    {
      get { return _upgradeStatus; }
      set { _upgradeStatus = value; }
    }
    private int _famousId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"famousId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int famousId
    {
      get { return _famousId; }
      set { _famousId = value; }
    }
    /// <summary>
    /// Each entry is an item id and count pair. An empty list writes nothing at tag 5, and entries
    /// keep the order in which they were added.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ixteTro.FamousItemInfo> _famousItemInfo = new global::System.Collections.Generic.List<ixteTro.FamousItemInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"famousItemInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ixteTro.FamousItemInfo> famousItemInfo
    {
      get { return _famousItemInfo; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds one required long officer id at tag 1, the same layout as UpQualityRequest and
  /// OfficerUpgradeStepInStarRequest.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficerUpgradeStarRequest")]
  public class OfficerUpgradeStarRequest : global::ProtoBuf.IExtensible
  {
    public OfficerUpgradeStarRequest() {}
    
    private long _officerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// officerStar at tag 3 is optional, so a star value of 0 is never encoded and reads back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficerUpgradeStarResponse")]
  public class OfficerUpgradeStarResponse : global::ProtoBuf.IExtensible
  {
    public OfficerUpgradeStarResponse() {}
    
    private ixteTro.MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ixteTro.MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private long _officerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    private int _officerStar;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"officerStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int officerStar
    {
      get { return _officerStar; }
      set { _officerStar = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds one required officer id. An id of 0 is still written as 08 00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficerUpgradeStepInStarRequest")]
  public class OfficerUpgradeStepInStarRequest : global::ProtoBuf.IExtensible
  {
    public OfficerUpgradeStepInStarRequest() {}
    
    private long _officerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reports step progress through eight tags. Only messageResponse is required, so a reply may
  /// contain just field 1, and every other member then reads as 0 or false.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfficerUpgradeStepInStarResponse")]
  public class OfficerUpgradeStepInStarResponse : global::ProtoBuf.IExtensible
  {
    public OfficerUpgradeStepInStarResponse() {}
    
    private ixteTro.MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ixteTro.MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private long _officerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    /// <summary>
    /// officerStepProgress, officerStepInStar and officerStepMax are stored as received. Nothing
    /// here relates them to each other, such as progress against officerStepMax.
    /// </summary>
    private int _officerStepProgress;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"officerStepProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int officerStepProgress
    {
      get { return _officerStepProgress; }
      set { _officerStepProgress = value; }
    }
    private int _officerStepInStar;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"officerStepInStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int officerStepInStar
    {
      get { return _officerStepInStar; }
      set { _officerStepInStar = value; }
    }
    private int _officerStepMax;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"officerStepMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int officerStepMax
    {
      get { return _officerStepMax; }
      set { _officerStepMax = value; }
    }
    /// <summary>
    /// Bools with DataFormat.Default are one-byte varints, 0 or 1. With a DefaultValue of false,
    /// true is written as 30 01 (field 6) and false not at all.
    /// </summary>
    private bool _touchMoreStep = false;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"touchMoreStep", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool touchMoreStep
    {
      get { return _touchMoreStep; }
      set { _touchMoreStep = value; }
    }
    /// <summary>
    /// Field 7: true encodes as 38 01, and false is omitted.
    /// </summary>
    private bool _touchHiddenStep = false;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"touchHiddenStep", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool touchHiddenStep
    {
      get { return _touchHiddenStep; }
      set { _touchHiddenStep = value; }
    }
    /// <summary>
    /// Field 8 uses key byte 0x40. A count of 0 is omitted, and 150 encodes as 40 96 01.
    /// </summary>
    private int _costItemNum;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"costItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int costItemNum
    {
      get { return _costItemNum; }
      set { _costItemNum = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an item id with a count, and both are required, so a zero count is still written. For
  /// itemId 3 and itemNum 2 the body is 08 03 10 02. Inside the parent's tag-5 list that becomes 2A
  /// 04 08 03 10 02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FamousItemInfo")]
  public class FamousItemInfo : global::ProtoBuf.IExtensible
  {
    public FamousItemInfo() {}
    
    private int _itemId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _itemNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemNum
    {
      get { return _itemNum; }
      set { _itemNum = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All three ints are required, so every instance in famousInfos or famousInfo carries id, level
  /// and curExp even when zero. A record with id 1, level 2 and curExp 0 has the body 08 01 10 02
  /// 18 00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FamousOfficerInfo")]
  public class FamousOfficerInfo : global::ProtoBuf.IExtensible
  {
    public FamousOfficerInfo() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _curExp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"curExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curExp
    {
      get { return _curExp; }
      set { _curExp = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Links a position to an officer id. Both are required: position is an int at tag 1 and
  /// officerId a long at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FormationChangeInfo")]
  public class FormationChangeInfo : global::ProtoBuf.IExtensible
  {
    public FormationChangeInfo() {}
    
    private int _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    /// <summary>
    /// As a long varint, an officerId of 300 at field 2 encodes as 10 AC 02.
    /// </summary>
    private long _officerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
