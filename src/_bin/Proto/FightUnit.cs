/*
 * Defines the full per-unit message that the arena start reply sends in its two lists. It has
 * fourteen fields, all required, so each one is written on every serialize. Integers and enums use
 * varints, the three floats use fixed four-byte encoding, the bool uses a varint 0 or 1, and the
 * position is a nested message.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightUnit")]
  public partial class FightUnit : global::ProtoBuf.IExtensible
  {
    private long _officerId;
    private int _dataId;
    private int _force;
    private int _intellect;
    private float _hp;
    private int _morale;
    private float _speed;
    private Tag _position;
    private TeamType _teamType;
    private bool _isAmbush;
    private OfficerQualityLevel _qLevel;
    private int _level;
    private float _hpPercent;
    private int _techLevel;
    /// <summary>
    /// A 64-bit varint under tag 0x08. A large positive id such as 2^40 takes six bytes, and a
    /// negative one takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"officerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId; }
      set { _officerId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"dataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dataId
    {
      get { return _dataId; }
      set { _dataId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int force
    {
      get { return _force; }
      set { _force = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"intellect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int intellect
    {
      get { return _intellect; }
      set { _intellect = value; }
    }
    /// <summary>
    /// hp, speed and hpPercent are separate fixed32 floats. The code does not derive one from
    /// another, so the sender sets each one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"morale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int morale
    {
      get { return _morale; }
      set { _morale = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Tag position
    {
      get { return _position; }
      set { _position = value; }
    }
    /// <summary>
    /// TeamType goes out as its integer value. TeamUnit in the formation message uses the same enum
    /// for its field 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"teamType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TeamType teamType
    {
      get { return _teamType; }
      set { _teamType = value; }
    }
    /// <summary>
    /// A bool under DataFormat.Default is a one-byte varint after tag 0x50 (field 10, wire type 0):
    /// 0x00 for false, 0x01 for true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"isAmbush", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isAmbush
    {
      get { return _isAmbush; }
      set { _isAmbush = value; }
    }
    /// <summary>
    /// Field numbers above 15 would need a two-byte tag. With 14 fields here, every tag in this
    /// message fits in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"qLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public OfficerQualityLevel qLevel
    {
      get { return _qLevel; }
      set { _qLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"hpPercent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float hpPercent
    {
      get { return _hpPercent; }
      set { _hpPercent = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"techLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int techLevel
    {
      get { return _techLevel; }
      set { _techLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
