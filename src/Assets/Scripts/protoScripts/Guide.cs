/*
 * Declares three protobuf-net message contracts for guide steps. GuideRequest has no fields.
 * GuideResponse carries a required MessageResponse and a list of integer ids. GuideFinishRequest
 * sends a single required id. Each class holds an extension object, so fields it does not declare
 * are kept through a decode and re-encode.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuideRequest")]
  public partial class GuideRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this with createIfMissing true when it meets an undeclared field, so the
    /// store is only created once such a field turns up.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuideResponse")]
  public partial class GuideResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// The list is created once and never replaced. Decoding appends to it, and an empty list
    /// writes nothing. Items are not packed, so ids [3, 7] encode as 10 03 10 07, with one key per
    /// item.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _doneList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name = @"doneList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> doneList
    {
      get { return _doneList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuideFinishRequest")]
  public partial class GuideFinishRequest : global::ProtoBuf.IExtensible
  {
    private int _doneId;
    /// <summary>
    /// IsRequired means the field is written even when it is 0, so doneId 5 encodes as 08 05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"doneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int doneId
    {
      get { return _doneId; }
      set { _doneId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
