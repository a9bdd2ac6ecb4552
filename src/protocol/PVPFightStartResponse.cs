/*
 * Protobuf-net message describing the start of a PVP fight: the fight units for each side, the
 * checkpoint id, an active flag, a time limit and the enemy role id. Unlike in the city rob reply,
 * timeLimit is required here, so it is written even when zero. The two unit lists are get-only and
 * start empty; deserialization fills them in place, and an empty list writes nothing.
 */
using System;
using System.Collections.Generic;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"PVPFightStartResponse")]
  public class PVPFightStartResponse : ProtoBuf.IExtensible
  {

    private readonly List<FightUnit> _fightUnits = new List<FightUnit>();
    [ProtoBuf.ProtoMember(1, Name = @"fightUnits", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<FightUnit> fightUnits
    {
      get { return _fightUnits; }
    }

    private readonly List<FightUnit> _targetFightUnits = new List<FightUnit>();
    [ProtoBuf.ProtoMember(2, Name = @"targetFightUnits", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<FightUnit> targetFightUnits
    {
      get { return _targetFightUnits; }
    }

    private int _checkpointId;
    [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"checkpointId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int checkpointId
    {
      get { return _checkpointId;}
      set { _checkpointId = value; }
    }

    /// <summary>
    /// This bool is required, so false is sent explicitly instead of being omitted.
    /// </summary>
    private bool _isActive;
    [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"isActive", DataFormat = ProtoBuf.DataFormat.Default)]
    public bool isActive
    {
      get { return _isActive;}
      set { _isActive = value; }
    }

    private int _timeLimit;
    [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"timeLimit", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int timeLimit
    {
      get { return _timeLimit;}
      set { _timeLimit = value; }
    }

    /// <summary>
    /// A 64-bit id encoded as a plain varint, where a negative value takes ten bytes on the wire.
    /// </summary>
    private long _enemyRoleId;
    [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"enemyRoleId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long enemyRoleId
    {
      get { return _enemyRoleId;}
      set { _enemyRoleId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
