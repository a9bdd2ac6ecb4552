// Returning-player rebate state (ActivityAllResponse.welcomeOldInfo).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WelcomeOldInfo")]
  public partial class WelcomeOldInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Parameterless constructor that protobuf-net uses before reading recharge and totalDiamond
    /// from the stream.
    /// </summary>
    public WelcomeOldInfo() {}

    private int _recharge;
    /// <summary>
    /// Field 1 is required, so 0 is still written. TwosComplement keeps it a plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"recharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int recharge
    {
      get { return _recharge; }
      set { _recharge = value; }
    }
    private int _totalDiamond;
    /// <summary>
    /// totalDiamond is field 2 and follows the same rules as recharge.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"totalDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalDiamond
    {
      get { return _totalDiamond; }
      set { _totalDiamond = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
