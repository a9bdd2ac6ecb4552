/*
 * Reply to the start of a city rob fight, carrying a required MessageResponse, one list of fight
 * units for each side and an optional time limit. The unit lists are get-only and start empty, so
 * a reader fills the existing lists, and an empty list puts nothing on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"FightRobCityStartResponse")]
  public class FightRobCityStartResponse : ProtoBuf.IExtensible
  {

    private MessageResponse _messageResponse;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse;}
      set { _messageResponse = value; }
    }

    private readonly List<FightUnit> _fightUnits = new List<FightUnit>();
    [ProtoBuf.ProtoMember(2, Name = @"fightUnits", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<FightUnit> fightUnits
    {
      get { return _fightUnits; }
    }

    private readonly List<FightUnit> _targetFightUnits = new List<FightUnit>();
    [ProtoBuf.ProtoMember(3, Name = @"targetFightUnits", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<FightUnit> targetFightUnits
    {
      get { return _targetFightUnits; }
    }

    /// <summary>
    /// Optional with a default of zero: a limit of 0 is not sent and a missing field reads as 0, so
    /// a receiver cannot tell an omitted limit from an explicit 0.
    /// </summary>
    private int _timeLimit = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"timeLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int timeLimit
    {
      get { return _timeLimit; }
      set { _timeLimit = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
