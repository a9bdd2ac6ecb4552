// Progress of one target or daily mission (OtherMissionResponse, DailyMissionResponse, RefreshDailyMissionResponse).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OtherMissionInfo")]
  public partial class OtherMissionInfo : global::ProtoBuf.IExtensible
  {
    public OtherMissionInfo() {}

    /// <summary>
    /// Fields 1 to 3 are all required, so each is written on every serialize, including a progress
    /// of 0 and an isFinish of false.
    /// </summary>
    private int _missionId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"missionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int missionId
    {
      get { return _missionId; }
      set { _missionId = value; }
    }
    private int _progress;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
    private bool _isFinish;
    /// <summary>
    /// A bool in Default format goes on the wire as a varint 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"isFinish", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isFinish
    {
      get { return _isFinish; }
      set { _isFinish = value; }
    }
    /// <summary>
    /// Unknown fields read from the stream are kept here and written back on the next serialize, so
    /// extra fields from a sender are not lost in a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
