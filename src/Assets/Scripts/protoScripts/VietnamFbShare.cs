/*
 * Declares protobuf-net contracts for three request/response exchanges: a check, an award claim
 * and a success report. All three requests are empty, so each encodes to zero bytes. The award and
 * success responses carry only the required MessageResponse. VietnamFbCheckResponse alone adds
 * data: two optional flags and a drop id. Each of these is left off the wire when false or zero,
 * so a reader cannot tell an absent field from a false or zero one.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"VietnamFbCheckRequest")]
  public partial class VietnamFbCheckRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"VietnamFbCheckResponse")]
  public partial class VietnamFbCheckResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, and written as a length-delimited nested message under key 0A whenever it is set.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    // the player's share state (PlayerInfo._isShareFbToday, _isShareFbAward) and the award's drop (_shareFbDropId)
    private bool _isShareToday;
    /// <summary>
    /// A bool with DataFormat.Default travels as a varint 0 or 1. With DefaultValue false, only
    /// true is written, as 10 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isShareToday", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isShareToday
    {
      get { return _isShareToday; }
      set { _isShareToday = value; }
    }
    private bool _isShareAward;
    /// <summary>
    /// Tag 3, so true encodes as 18 01 and false is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isShareAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isShareAward
    {
      get { return _isShareAward; }
      set { _isShareAward = value; }
    }
    private int _shareDropId;
    /// <summary>
    /// Tag 4 with key 20. A drop id of 12 encodes as 20 0C, and 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"shareDropId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shareDropId
    {
      get { return _shareDropId; }
      set { _shareDropId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"VietnamFbShareAwardRequest")]
  public partial class VietnamFbShareAwardRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Although empty, this request still keeps an extension object, so undeclared fields it
    /// receives survive a re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"VietnamFbShareAwardResponse")]
  public partial class VietnamFbShareAwardResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"VietnamFbShareSuccessRequest")]
  public partial class VietnamFbShareSuccessRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty request, like the award claim, that encodes to zero bytes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"VietnamFbShareSuccessResponse")]
  public partial class VietnamFbShareSuccessResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
