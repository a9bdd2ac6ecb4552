// One player of a ranking activity (element of ActivityRankInfo.players).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityRankPlayer")]
  public partial class ActivityRankPlayer : global::ProtoBuf.IExtensible
  {
    public ActivityRankPlayer() {}

    private int _rank;
    /// <summary>
    /// Tag 1 on the wire. IsRequired makes the value written even when it is 0, and TwosComplement
    /// encodes it as a plain varint, so a negative rank takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Starts as "" rather than null, so a record built here and sent without a name still carries
    /// the required field.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _serverId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int serverId
    {
      get { return _serverId; }
      set { _serverId = value; }
    }
    /// <summary>
    /// Holds fields of the message that this contract has no member for, so a record that is read
    /// and then written again keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
