/*
 * Maps one bulletin to protobuf fields 1 to 4. type and priority are always written, msgId is
 * optional and skipped when 0, and param is a repeated string list kept in wire order.
 */
namespace ixteTro
{
  /// <summary>
  /// One bulletin pushed by the server (AccordSendBulletinResponse.msgBody): type 2 with priority 3 is urgent;
  /// msgId names the bulletin prototype, param fills it (param[0] is the text when there is no prototype).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgBody")]
  public partial class MsgBody : global::ProtoBuf.IExtensible
  {
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _priority;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int priority
    {
      get { return _priority; }
      set { _priority = value; }
    }
    /// <summary>
    /// An absent field 3 and an explicit 0 both read back as 0, so the two cannot be told apart
    /// after decoding.
    /// </summary>
    private int _msgId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"msgId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int msgId
    {
      get { return _msgId; }
      set { _msgId = value; }
    }
    /// <summary>
    /// The list exists from construction, and protobuf-net appends each param string to it while
    /// reading. With none sent it is empty rather than null, and reading param[0] would then throw.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _param = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> param
    {
      get { return _param; }
    }
    /// <summary>
    /// Created only on demand to keep fields beyond 1 to 4, which are written back on the next
    /// serialize.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
