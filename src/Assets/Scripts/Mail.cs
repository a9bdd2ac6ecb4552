/*
 * Protobuf-net message contracts for mail: list all mails, open one, take one's attachment, remove
 * one, plus a single mail the server sends on its own. Each request carries only the mail's
 * emailId as required tag 1. Each of the three single-mail responses has a required
 * MessageResponse at tag 1 and an optional emailId at tag 2, and the attachment answer adds an
 * optional DropResult at tag 3. The list response has MessageResponse at tag 1 and the mails at
 * tag 2. The sent-mail message carries one optional EmailInfo and no MessageResponse.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"showAllEmailListRequest")]
  public partial class showAllEmailListRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net keeps fields it does not recognise from the wire here, so a message that is
    /// decoded and then encoded again keeps them; the store is created only when GetExtensionObject
    /// is called with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"showAllEmailListResponse")]
  public partial class showAllEmailListResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Tag numbers, not member names, identify fields on the wire, so tag 1 must stay equal to the
    /// peer's definition; renumbering makes the two sides read each other's fields wrongly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// There is no setter: protobuf-net adds each decoded entry to this existing list. When the
    /// message holds no mails, the list simply stays empty rather than null, so callers can iterate
    /// it without a null check.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EmailInfo> _emailInfos = new global::System.Collections.Generic.List<EmailInfo>();
    /// <summary>
    /// A repeated field at tag 2; the order of the mails is the order they arrived in.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"emailInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EmailInfo> emailInfos
    {
      get { return _emailInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"showOneEmailInfoRequest")]
  public partial class showOneEmailInfoRequest : global::ProtoBuf.IExtensible
  {
    private string _emailId = "";
    /// <summary>
    /// The only field of this request, so the mail to open is chosen by this id alone.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"emailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"showOneEmailInfoResponse")]
  public partial class showOneEmailInfoResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private string _emailId = "";
    /// <summary>
    /// Optional with DefaultValue(""): protobuf-net omits the field when it equals the default, and
    /// a message without it leaves the field at its initializer value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"emailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"getEmailAttachmentRequest")]
  public partial class getEmailAttachmentRequest : global::ProtoBuf.IExtensible
  {
    private string _emailId = "";
    /// <summary>
    /// Same single-field shape as showOneEmailInfoRequest; only the contract name tells the server
    /// which action is asked for.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"emailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"getEmailAttachmentResponse")]
  public partial class getEmailAttachmentResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private string _emailId = "";
    /// <summary>
    /// Optional, like emailId in showOneEmailInfoResponse, so a missing field leaves the
    /// initializer value and nothing is written when it equals the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"emailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private DropResult _dropResults;
    /// <summary>
    /// Optional with a null default: when the message has no tag 3, dropResults stays null, so
    /// readers must test it before reading any drops.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dropResults", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DropResult dropResults
    {
      get { return _dropResults; }
      set { _dropResults = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RemoveEmailRequest")]
  public partial class RemoveEmailRequest : global::ProtoBuf.IExtensible
  {
    private string _emailId = "";
    /// <summary>
    /// Tag 1 and required, matching the other mail requests.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"emailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RemoveEmailResponse")]
  public partial class RemoveEmailResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private string _emailId = "";
    /// <summary>
    /// Optional echo of the id at tag 2; when present, a caller can match the answer to the mail it
    /// asked to remove.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"emailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccordSendEmailResponse")]
  public partial class AccordSendEmailResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unlike the other responses, this one has no MessageResponse at tag 1; its single optional
    /// field sits at tag 1 instead.
    /// </summary>
    private EmailInfo _emailInfos;
    /// <summary>
    /// Optional with a null default, so a message without tag 1 yields a null emailInfos that
    /// handlers must check before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"emailInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EmailInfo emailInfos
    {
      get { return _emailInfos; }
      set { _emailInfos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
