// Tencent payment session of the player (TencentQueryRequest.info).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TencentInfo")]
  public partial class TencentInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates the object through this constructor. The strings then hold their empty
    /// initial values until they are set or read.
    /// </summary>
    public TencentInfo() {}

    /// <summary>
    /// Fields 1 to 7 are all required strings. Each is written on serialize even while still empty,
    /// so every encoded TencentInfo carries seven entries.
    /// </summary>
    private string _openId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"openId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openId
    {
      get { return _openId; }
      set { _openId = value; }
    }
    private string _openKey = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"openKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openKey
    {
      get { return _openKey; }
      set { _openKey = value; }
    }
    private string _payToken = "";
    /// <summary>
    /// The wire identifies each value by its field number, not its name, so renumbering any of
    /// these seven breaks decoding on the other side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"payToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string payToken
    {
      get { return _payToken; }
      set { _payToken = value; }
    }
    private string _pf = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"pf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string pf
    {
      get { return _pf; }
      set { _pf = value; }
    }
    private string _pfKey = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"pfKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string pfKey
    {
      get { return _pfKey; }
      set { _pfKey = value; }
    }
    private string _sessionId = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"sessionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sessionId
    {
      get { return _sessionId; }
      set { _sessionId = value; }
    }
    private string _sessionType = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"sessionType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sessionType
    {
      get { return _sessionType; }
      set { _sessionType = value; }
    }
    /// <summary>
    /// Keeps any fields outside 1 to 7 that arrive in a stream, and writes them back out when this
    /// object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
