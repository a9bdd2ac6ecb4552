/*
 * Protobuf-net message contracts for the mission exchanges: each request class is written by one
 * side and read by the other, and each response carries a MessageResponse first, then mission ids,
 * lists of mission infos or a DropResult. The classes hold no logic; protobuf-net reads and writes
 * them from the ProtoMember attributes, so field numbers and formats are the wire contract. Each
 * class also implements IExtensible so that fields it does not declare are kept.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MainMissionRequest")]
  public partial class MainMissionRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Storage for fields this contract does not declare; protobuf-net creates it on demand when
    /// createIfMissing is true and writes its contents back on serialize, so unknown fields survive
    /// a read-then-write round trip. With no members of its own, this request serializes to an
    /// empty body.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MainMissionResponse")]
  public partial class MainMissionResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// IsRequired makes protobuf-net write field 1 on every serialize, even when the value would
    /// otherwise count as a default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _currentMissionId;
    /// <summary>
    /// Optional with DefaultValue 0: protobuf-net does not write a value of 0, and a reader that
    /// finds field 2 absent sees 0, so 0 cannot be told apart from "not sent". TwosComplement is a
    /// plain varint, so a negative id costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"currentMissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentMissionId
    {
      get { return _currentMissionId; }
      set { _currentMissionId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MainMissionTalkFinishRequest")]
  public partial class MainMissionTalkFinishRequest : global::ProtoBuf.IExtensible
  {
    private int _missionId;
    /// <summary>
    /// Required, so the id is written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"missionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int missionId
    {
      get { return _missionId; }
      set { _missionId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MainMissionTalkFinishResponse")]
  public partial class MainMissionTalkFinishResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Field 1 of each response in this file is the same required MessageResponse; only the fields
    /// after it differ between messages.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _nextMissionId;
    /// <summary>
    /// As with currentMissionId, a next mission id of 0 is never written and reads back as 0 when
    /// absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nextMissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nextMissionId
    {
      get { return _nextMissionId; }
      set { _nextMissionId = value; }
    }
    private DropResult _dropResult;
    /// <summary>
    /// Optional nested message: a null drop is simply left off the wire, and a reader that finds no
    /// field 3 leaves the property null, so readers must check for null before using it.
    /// </summary>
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MissionResponse")]
  public partial class MissionResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Read-only list created with the object: protobuf-net appends each repeated field-1 entry to
    /// this existing list rather than replacing it. An empty list writes nothing, and a reader then
    /// gets an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoMissionInfo> _missionInfos = new global::System.Collections.Generic.List<ProtoMissionInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"missionInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoMissionInfo> missionInfos
    {
      get { return _missionInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OtherMissionRequest")]
  public partial class OtherMissionRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No declared members, so this request also goes out as an empty body unless extension data
    /// was stored on it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OtherMissionResponse")]
  public partial class OtherMissionResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Required status block, written on every serialize, like field 1 of the other responses.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private readonly global::System.Collections.Generic.List<OtherMissionInfo> _OtherMissionInfos = new global::System.Collections.Generic.List<OtherMissionInfo>();
    /// <summary>
    /// Repeated field 2: entries are added to the existing list in wire order. Deserializing into
    /// an object that already holds entries appends to them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"OtherMissionInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OtherMissionInfo> OtherMissionInfos
    {
      get { return _OtherMissionInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OtherMissionRewardRequest")]
  public partial class OtherMissionRewardRequest : global::ProtoBuf.IExtensible
  {
    private int _missionId;
    /// <summary>
    /// The mission id whose reward is asked for; required, so 0 is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"missionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int missionId
    {
      get { return _missionId; }
      set { _missionId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OtherMissionRewardResponse")]
  public partial class OtherMissionRewardResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Same required MessageResponse as the other responses.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _missionId;
    /// <summary>
    /// Optional: an id of 0 is omitted on write, and a reader sees 0 both when it was 0 and when it
    /// was missing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"missionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int missionId
    {
      get { return _missionId; }
      set { _missionId = value; }
    }
    private DropResult _dropResult;
    /// <summary>
    /// Optional drop; stays null on read when field 3 is absent.
    /// </summary>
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DailyMissionRequest")]
  public partial class DailyMissionRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty request body, same shape as the other parameterless requests here.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DailyMissionResponse")]
  public partial class DailyMissionResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Required status block written first on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private readonly global::System.Collections.Generic.List<OtherMissionInfo> _OtherMissionInfos = new global::System.Collections.Generic.List<OtherMissionInfo>();
    /// <summary>
    /// Same element type and field number as OtherMissionResponse's list; the list is filled by
    /// appending on deserialize.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"OtherMissionInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OtherMissionInfo> OtherMissionInfos
    {
      get { return _OtherMissionInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DailyMissionAwardRequest")]
  public partial class DailyMissionAwardRequest : global::ProtoBuf.IExtensible
  {
    private int _missionId;
    /// <summary>
    /// Required id, written even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"missionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int missionId
    {
      get { return _missionId; }
      set { _missionId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DailyMissionAwardResponse")]
  public partial class DailyMissionAwardResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Required MessageResponse, as in every response in this file.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _missionId;
    /// <summary>
    /// Omitted when 0 because of DefaultValue(default(int)); absent reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"missionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int missionId
    {
      get { return _missionId; }
      set { _missionId = value; }
    }
    private DropResult _dropResult;
    /// <summary>
    /// Optional drop, null when not sent.
    /// </summary>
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RefreshDailyMissionResponse")]
  public partial class RefreshDailyMissionResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unlike the other list responses, this one has no MessageResponse: the list is field 1 and
    /// may be empty, which puts nothing on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OtherMissionInfo> _OtherMissionInfos = new global::System.Collections.Generic.List<OtherMissionInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"OtherMissionInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OtherMissionInfo> OtherMissionInfos
    {
      get { return _OtherMissionInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
