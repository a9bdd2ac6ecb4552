/*
 * Defines three record messages: a buff event, a per-unit positional snapshot and an effect
 * record. Each is a flat set of numbered fields that protobuf-net writes in field order. Ints,
 * longs and enums go out as varints, floats as fixed four-byte values, and the Tag members as
 * nested length-delimited messages. Required fields are always emitted. The two optional ids in
 * the buff record are dropped when zero. Each class keeps unknown incoming fields in its own
 * extension store.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightBuffInfo")]
  public partial class FightBuffInfo : global::ProtoBuf.IExtensible
  {
    private int _buffId;
    private long _officerId;
    private long _targetOfficerId;
    private BuffType _buffType;
    private float _buffValue;
    private float _currentSpeed;
    private float _currentHp;
    private int _currentMorale;
    private int _currentTargetMorale;
    private int _specialTalentId;
    private long _talentTargetId;
    /// <summary>
    /// Fields 1 to 9 are all required, so a minimal FightBuffInfo always carries nine values even
    /// when every one is zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buffId
    {
      get { return _buffId; }
      set { _buffId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"targetOfficerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetOfficerId
    {
      get { return _targetOfficerId; }
      set { _targetOfficerId = value; }
    }
    /// <summary>
    /// The enum is sent as its underlying integer in varint form. A reader whose BuffType lacks
    /// that number cannot map it to a named member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"buffType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public BuffType buffType
    {
      get { return _buffType; }
      set { _buffType = value; }
    }
    /// <summary>
    /// FixedSize float: wire type 5 with tag 0x2D, followed by exactly four little-endian bytes
    /// whatever the value, so 0.5 and 1000.25 both cost five bytes in total.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"buffValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float buffValue
    {
      get { return _buffValue; }
      set { _buffValue = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"currentSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float currentSpeed
    {
      get { return _currentSpeed; }
      set { _currentSpeed = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"currentHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float currentHp
    {
      get { return _currentHp; }
      set { _currentHp = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"currentMorale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currentMorale
    {
      get { return _currentMorale; }
      set { _currentMorale = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"currentTargetMorale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currentTargetMorale
    {
      get { return _currentTargetMorale; }
      set { _currentTargetMorale = value; }
    }
    /// <summary>
    /// Optional with default 0: a zero talent id is omitted and a missing field reads back as 0.
    /// Zero therefore cannot be told apart from "not sent", and the same holds for the long in
    /// field 11.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"specialTalentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int specialTalentId
    {
      get { return _specialTalentId; }
      set { _specialTalentId = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"talentTargetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long talentTargetId
    {
      get { return _talentTargetId; }
      set { _talentTargetId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightInfo")]
  public partial class FightInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Only the field numbers reach the wire. Renaming a property or its Name string leaves the
    /// bytes unchanged, but renumbering breaks any peer that still uses the old numbers.
    /// </summary>
    private long _officerId;
    private UnitStatus _unitStatus;
    private Tag _direction;
    private Tag _position;
    private long _targetOfficerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"unitStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public UnitStatus unitStatus
    {
      get { return _unitStatus; }
      set { _unitStatus = value; }
    }
    /// <summary>
    /// Tag members use DataFormat.Default, so each is written as a nested length-delimited message
    /// (field 3 under tag 0x1A, field 4 under tag 0x22).
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Tag direction
    {
      get { return _direction; }
      set { _direction = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Tag position
    {
      get { return _position; }
      set { _position = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"targetOfficerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetOfficerId
    {
      get { return _targetOfficerId; }
      set { _targetOfficerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightEffectInfo")]
  public partial class FightEffectInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Three required fields. The float in field 3 is fixed-size and is written under tag 0x1D.
    /// </summary>
    private long _officerId;
    private EffectType _effectType;
    private float _changeHp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"effectType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EffectType effectType
    {
      get { return _effectType; }
      set { _effectType = value; }
    }
    /// <summary>
    /// Written whatever its value, including zero, because IsRequired is true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"changeHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float changeHp
    {
      get { return _changeHp; }
      set { _changeHp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
