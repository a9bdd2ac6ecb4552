// A server-controlled award activity (element of ActivityAllResponse.serverControlInfos).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityServerControlInfo")]
  public partial class ActivityServerControlInfo : global::ProtoBuf.IExtensible
  {
    public ActivityServerControlInfo() {}

    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The list is made once and never replaced. Reading a message appends each repeated element to
    /// it, and an empty list writes nothing, since the field is not required.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityServerControlAwardInfo> _awardInfos = new global::System.Collections.Generic.List<ActivityServerControlAwardInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"awardInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityServerControlAwardInfo> awardInfos
    {
      // There is no setter: callers fill or clear this same list.
      get { return _awardInfos; }
    }
    private long _startTime;
    /// <summary>
    /// Tags 3 and 4 are 64-bit varints. Both are written even when they are 0, because IsRequired
    /// is set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private long _endTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _dataId;
    /// <summary>
    /// Tag 5 is also required, so a zero dataId still goes onto the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"dataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dataId
    {
      get { return _dataId; }
      set { _dataId = value; }
    }
    /// <summary>
    /// Keeps unrecognised fields of the activity message across reading and writing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
