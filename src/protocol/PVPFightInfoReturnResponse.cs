/*
 * Protobuf-net message carrying a batch of FightInfo entries and a required 64-bit timestamp. The
 * fightInfos list is get-only and starts empty, so deserialization appends to it. Merging a second
 * payload into the same instance adds to the old entries instead of replacing them.
 */
using System;
using System.Collections.Generic;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"PVPFightInfoReturnResponse")]
  public class PVPFightInfoReturnResponse : ProtoBuf.IExtensible
  {

    private readonly List<FightInfo> _fightInfos = new List<FightInfo>();
    [ProtoBuf.ProtoMember(1, Name = @"fightInfos", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<FightInfo> fightInfos
    {
      get { return _fightInfos; }
    }

    private long _timestamp;
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"timestamp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long timestamp
    {
      get { return _timestamp;}
      set { _timestamp = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
