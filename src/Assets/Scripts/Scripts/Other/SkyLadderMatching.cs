/*
 * Protobuf-net message contracts for a matching exchange and a center login. The matching,
 * matching-end and sky ladder rank requests carry no fields of their own. Matching answers with a
 * status and an optional time, and login sends a role id and gets a status back. Every class keeps
 * the wire fields it does not map in its extension object through the IExtensible hook, so a
 * decoded and re-encoded message keeps them. The field numbers, not the property names, identify
 * the data on the wire, so they must stay as they are to match the other side.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MatchingRequest")]
  public partial class MatchingRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With no members of its own, an instance encodes to an empty body; anything extra the other
    /// side sends ends up in this extension object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MatchingResponse")]
  public partial class MatchingResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Field 1 is marked required, so the deserializer rejects a response that lacks it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private int _matchingTime;
    /// <summary>
    /// TwosComplement writes the int as a plain varint; with DefaultValue 0 a time of 0 is not
    /// written, and a missing field reads back as 0, so the two cases look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"matchingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int matchingTime
    {
      get { return _matchingTime; }
      set { _matchingTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MatchingEndRequest")]
  public partial class MatchingEndRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MatchingSuccessResponse")]
  public partial class MatchingSuccessResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SkyLadderRankRequest")]
  public partial class SkyLadderRankRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CenterLoginRequest")]
  public partial class CenterLoginRequest : global::ProtoBuf.IExtensible
  {
    private long _roleId;
    /// <summary>
    /// Required, so the role id is always written and decoding fails when it is absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CenterLoginResponse")]
  public partial class CenterLoginResponse : global::ProtoBuf.IExtensible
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
