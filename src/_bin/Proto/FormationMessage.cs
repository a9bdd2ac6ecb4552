/*
 * Defines the protobuf-net message contracts for formation traffic: request and response pairs to
 * show and set up the regular and arena formations, a formation change request with its response,
 * a team-unit listing, and a retainer change request. Most responses lead with a required
 * messageResponse and add an optional Formation or a repeated list. FormationChangeResponse has no
 * fields and so carries no status. Fields are matched across the wire only by tag number and type,
 * repeated fields are read-only lists filled in place, and each class stores unrecognised tags in
 * its extension object so they are written back out.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowFormationRequest")]
  public partial class ShowFormationRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No declared fields, so the request body is empty unless extension data was captured on an
    /// earlier read.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowFormationResponse")]
  public partial class ShowFormationResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required status at tag 1, written on every serialize.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional sub-message with DefaultValue(null). A null formation is not written, and an absent
    /// tag 2 leaves it null, so readers must check for null before using it.
    /// </summary>
    private Formation _formation;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Formation formation
    {
      get { return _formation; }
      set { _formation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SetUpFormationRequest")]
  public partial class SetUpFormationRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional at tag 1. A SetUpFormationRequest with a null formation and no extension data
    /// serializes to an empty body, the same bytes as an empty ShowFormationRequest.
    /// </summary>
    private Formation _formation;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Formation formation
    {
      get { return _formation; }
      set { _formation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SetUpFormationResponse")]
  public partial class SetUpFormationResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The response's only field, so its body is just the required status sub-message under tag 1.
    /// </summary>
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SetUpArenaFormationRequest")]
  public partial class SetUpArenaFormationRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same layout as SetUpFormationRequest (an optional Formation at tag 1), so the two request
    /// bodies are byte-compatible.
    /// </summary>
    private Formation _formation;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Formation formation
    {
      get { return _formation; }
      set { _formation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SetUpArenaFormationResponse")]
  public partial class SetUpArenaFormationResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required status at tag 1, the only field of this response.
    /// </summary>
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowArenaFormationRequest")]
  public partial class ShowArenaFormationRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty request, like ShowFormationRequest: zero bytes on the wire when it holds no extension
    /// data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowArenaFormationResponse")]
  public partial class ShowArenaFormationResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required status sub-message at tag 1.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Tags and types match ShowFormationResponse exactly, so the same payload parses as either. A
    /// missing tag 2 leaves formation null.
    /// </summary>
    private Formation _formation;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Formation formation
    {
      get { return _formation; }
      set { _formation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FormationChangeRequest")]
  public partial class FormationChangeRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created with the instance and filled in place by protobuf-net. Each FormationChangeInfo is a
    /// separate tag-1 sub-message, and an empty list produces an empty body.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FormationChangeInfo> _changeInfos = new global::System.Collections.Generic.List<FormationChangeInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"changeInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FormationChangeInfo> changeInfos
    {
      get { return _changeInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FormationChangeResponse")]
  public partial class FormationChangeResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unlike the other responses in this file, it declares no messageResponse, so there are no
    /// fields to read and only extension data can appear.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowTeamUnitsRequest")]
  public partial class ShowTeamUnitsRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty request body; the response below carries the data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowTeamUnitsResponse")]
  public partial class ShowTeamUnitsResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required status at tag 1.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Repeated TeamUnitPro entries at tag 2, appended to this existing list in wire order. With no
    /// units it is simply absent from the wire and reads back empty, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TeamUnitPro> _teamUnitProList = new global::System.Collections.Generic.List<TeamUnitPro>();
    [global::ProtoBuf.ProtoMember(2, Name = @"teamUnitProList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamUnitPro> teamUnitProList
    {
      get { return _teamUnitProList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetainerChangeRequest")]
  public partial class RetainerChangeRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required int at tag 1, so position 0 is still written explicitly. A negative position would
    /// take ten varint bytes.
    /// </summary>
    private int _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    /// <summary>
    /// The name changInfos is the declared spelling and must be used as is. Entries arrive as
    /// repeated tag-2 sub-messages and are added to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RetainerChangeInfo> _changInfos = new global::System.Collections.Generic.List<RetainerChangeInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"changInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RetainerChangeInfo> changInfos
    {
      get { return _changInfos; }
    }
    /// <summary>
    /// Holds any tags this class does not declare, so they are written back out if the instance is
    /// serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
