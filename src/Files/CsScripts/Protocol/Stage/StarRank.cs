/*
 * Declares the protobuf-net contracts for the common and elite star rankings: each empty request
 * asks for a ranking, and its response carries a required result, the caller's own entry and the
 * ranked list. Both pairs use the same field layout, 1 for messageResponse, 2 for myRank and 3 for
 * the list, so code that reads one response can mirror the other. The requests declare no fields
 * and encode to nothing beyond extension data they hold.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CommonStarRequest")]
  public partial class CommonStarRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CommonStarResponse")]
  public partial class CommonStarResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The result is required at field 1, so it is always written, even when left unset.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// myRank defaults to null, so a response without field 2 leaves it null, and it must be
    /// checked before use.
    /// </summary>
    private StarRankInfo _myRank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"myRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public StarRankInfo myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
    /// <summary>
    /// Repeated field 3: each StarRankInfo is written as its own length-prefixed message, and
    /// entries decode in the order sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<StarRankInfo> _comStarList = new global::System.Collections.Generic.List<StarRankInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"comStarList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<StarRankInfo> comStarList
    {
      get { return _comStarList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EliteStarRequest")]
  public partial class EliteStarRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EliteStarResponse")]
  public partial class EliteStarResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// This is the same optional entry as CommonStarResponse.myRank, with the same null default.
    /// </summary>
    private StarRankInfo _myRank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"myRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public StarRankInfo myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
    /// <summary>
    /// The list is filled in place by the serializer, so when field 3 is absent it stays empty and
    /// never becomes null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<StarRankInfo> _eliteStarList = new global::System.Collections.Generic.List<StarRankInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"eliteStarList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<StarRankInfo> eliteStarList
    {
      get { return _eliteStarList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
