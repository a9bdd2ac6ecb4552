/*
 * Protobuf-net message answering a ranking check: a required status in field 1 and an optional
 * ranked player entry in field 2. Fields read from the wire that this class does not map are kept
 * in the extension object, so re-encoding the message keeps them.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RankingCheckResponse")]
  public partial class RankingCheckResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    private ArenaRankPlayerInfo _playerDetailInfo;
    /// <summary>
    /// Optional and null by default, so code reading the response must handle a null entry when
    /// only the status comes back.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerDetailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArenaRankPlayerInfo playerDetailInfo
    {
      get { return _playerDetailInfo; }
      set { _playerDetailInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
