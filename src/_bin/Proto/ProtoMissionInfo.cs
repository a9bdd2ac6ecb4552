// A mission progress push (element of MissionResponse.missionInfos).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ProtoMissionInfo")]
  public partial class ProtoMissionInfo : global::ProtoBuf.IExtensible
  {
    public ProtoMissionInfo() {}

    private MissionType _type;
    /// <summary>
    /// The MissionType enum is written as its integer value in a varint in field 1, so renumbering
    /// the enum's members changes what the other side receives.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MissionType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _missionId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"missionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int missionId
    {
      get { return _missionId; }
      set { _missionId = value; }
    }
    private int _progress;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
    private bool _isFinish;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"isFinish", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isFinish
    {
      get { return _isFinish; }
      set { _isFinish = value; }
    }
    private int _nextMissionId;
    /// <summary>
    /// Optional with default 0. A 0 is skipped when writing, so a reader gets 0 both when the field
    /// held 0 and when it was not sent at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"nextMissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nextMissionId
    {
      get { return _nextMissionId; }
      set { _nextMissionId = value; }
    }
    private DropResult _dropResult = null;
    /// <summary>
    /// Sub-message in field 6. It starts null and is set only when the field is present, so code
    /// reading a progress push must null-check it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DropResult dropResult
    {
      get { return _dropResult; }
      set { _dropResult = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Lazily created store for fields this contract does not declare. protobuf-net fills it while
    /// reading and writes its contents back out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
