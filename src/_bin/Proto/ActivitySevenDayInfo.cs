// One day of the seven-day activity (element of ActivitySevenInitResponse.dayInfos).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivitySevenDayInfo")]
  public partial class ActivitySevenDayInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The constructor body is empty; the field initializers below create missionOne and
    /// missionTwo, so a new instance already has two empty, non-null lists.
    /// </summary>
    public ActivitySevenDayInfo() {}

    private int _day;
    /// <summary>
    /// IsRequired = true makes protobuf-net write tag 1 on every serialize, even when day is 0.
    /// Tags 2 to 4 follow the same rule.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    /// <summary>
    /// A bool with DataFormat.Default goes on the wire as a varint 0 or 1. Because the field is
    /// required, false is still written.
    /// </summary>
    private bool _isLoginAward;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isLoginAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isLoginAward
    {
      get { return _isLoginAward; }
      set { _isLoginAward = value; }
    }
    private bool _isHalfPriceBuy;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"isHalfPriceBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isHalfPriceBuy
    {
      get { return _isHalfPriceBuy; }
      set { _isHalfPriceBuy = value; }
    }
    private int _halfLeftNum;
    /// <summary>
    /// TwosComplement writes a plain varint. A value from 0 to 127, such as 5, takes one byte. A
    /// negative value is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"halfLeftNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int halfLeftNum
    {
      get { return _halfLeftNum; }
      set { _halfLeftNum = value; }
    }
    /// <summary>
    /// The list is getter-only and readonly, so protobuf-net fills it by adding each decoded tag 5
    /// element in arrival order. Callers can only Add or Clear it. An empty list writes nothing for
    /// tag 5.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivitySevenMissionInfo> _missionOne = new global::System.Collections.Generic.List<ActivitySevenMissionInfo>();
    [global::ProtoBuf.ProtoMember(5, Name = @"missionOne", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivitySevenMissionInfo> missionOne
    {
      get { return _missionOne; }
    }
    /// <summary>
    /// Works like missionOne under tag 6. Only the tag number keeps the two lists apart on the
    /// wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivitySevenMissionInfo> _missionTwo = new global::System.Collections.Generic.List<ActivitySevenMissionInfo>();
    [global::ProtoBuf.ProtoMember(6, Name = @"missionTwo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivitySevenMissionInfo> missionTwo
    {
      get { return _missionTwo; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare, so they survive a decode and re-encode.
    /// It is created lazily the first time it is requested with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
