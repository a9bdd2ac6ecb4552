/*
 * Describes a list of placements. The outer message holds only a repeated TeamUnit field, and each
 * TeamUnit ties a nested position to a 64-bit id and a team enum. The list is created once and
 * filled by appending, both by callers and by the deserializer.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Formation")]
  public partial class Formation : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No setter exists, so the list cannot be replaced. Deserializing into an existing Formation
    /// adds to its units, and a caller reusing an instance must clear it first to avoid duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TeamUnit> _teamUnits = new global::System.Collections.Generic.List<TeamUnit>();
    /// <summary>
    /// Each TeamUnit is written as its own record under tag 0x0A. An empty list writes nothing, so
    /// an empty Formation serializes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"teamUnits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamUnit> teamUnits
    {
      get { return _teamUnits; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TeamUnit")]
  public partial class TeamUnit : global::ProtoBuf.IExtensible
  {
    private Tag _position;
    private long _officerId;
    private TeamType _teamType;
    /// <summary>
    /// All three fields are required, so each unit carries a position, an id and a team on every
    /// write.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Tag position
    {
      get { return _position; }
      set { _position = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"teamType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TeamType teamType
    {
      get { return _teamType; }
      set { _teamType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
