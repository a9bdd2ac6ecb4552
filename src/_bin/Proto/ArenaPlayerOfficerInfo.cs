// One general of a ranked player (element of SkyLadderRankInfo.officerInfos).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaPlayerOfficerInfo")]
  public partial class ArenaPlayerOfficerInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The constructor body is empty. Instances are carried in
    /// ArenaPlayerInfo.arenaPlayerOfficerInfos, ArenaRankPlayerInfo.officerInfos and
    /// ArenaRecordInfo.enemyOfficerInfos.
    /// </summary>
    public ArenaPlayerOfficerInfo() {}

    private int _dataId;
    /// <summary>
    /// All four fields are required, so each is written on every serialize even when it holds 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dataId
    {
      get { return _dataId; }
      set { _dataId = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private OfficerQualityLevel _qLevel;
    /// <summary>
    /// The enum is written as its underlying integer in a TwosComplement varint. Because the field
    /// is required, it is emitted even when the enum holds its zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"qLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public OfficerQualityLevel qLevel
    {
      get { return _qLevel; }
      set { _qLevel = value; }
    }
    private int _star;
    /// <summary>
    /// The star count is a required int varint that is written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    /// <summary>
    /// Keeps undeclared tags of an officer entry so they are re-emitted on encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
