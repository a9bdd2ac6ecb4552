/*
 * LogBody is a protobuf-net message contract. Fields 1 to 4 are sendType, logId, logTime and
 * param, each carried with its own member number. sendType and logTime are required. logId is
 * optional with a default of 0, and the DefaultValue attribute lets protobuf-net leave out a 0.
 * param is a repeated string field. The extension object keeps fields that the contract does not
 * know.
 */
namespace ixteTro
{
  /// <summary>
  /// One line of the society log (AskSociatyLogResponse.logBody).
  /// sendType 1: log prototype logId with its %varN% params; 2: the text in param[0]; 3 (client only): a date line.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LogBody")]
  public partial class LogBody : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required on the wire, and written as a plain two's-complement varint.
    /// </summary>
    private int _sendType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sendType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sendType
    {
      get { return _sendType; }
      set { _sendType = value; }
    }
    /// <summary>
    /// Optional; when absent on reading, it stays at its default of 0.
    /// </summary>
    private int _logId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"logId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int logId
    {
      get { return _logId; }
      set { _logId = value; }
    }
    private long _logTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"logTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long logTime
    {
      get { return _logTime; }
      set { _logTime = value; }
    }
    /// <summary>
    /// Read-only reference: deserialising adds to this same list instead of replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _param = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> param
    {
      get { return _param; }
    }
    /// <summary>
    /// Backs IExtensible, so unknown fields that protobuf-net reads are held here and not dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
