// One mission of a seven-day activity day (ActivitySevenDayInfo.missionOne / missionTwo).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivitySevenMissionInfo")]
  public partial class ActivitySevenMissionInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The constructor body is empty. All three fields are required, so each is written on
    /// serialize even when it holds 0 or false.
    /// </summary>
    public ActivitySevenMissionInfo() {}

    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private bool _isGet;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isGet
    {
      get { return _isGet; }
      set { _isGet = value; }
    }
    private int _myCondition;
    /// <summary>
    /// The condition count is a TwosComplement varint. For example, 5 takes one byte, while -1
    /// takes ten because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"myCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myCondition
    {
      get { return _myCondition; }
      set { _myCondition = value; }
    }
    /// <summary>
    /// Keeps undeclared tags so they round-trip. It is created on demand through
    /// ProtoBuf.Extensible.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
