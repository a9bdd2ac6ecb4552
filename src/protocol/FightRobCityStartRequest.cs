/*
 * Protobuf-net message naming a 64-bit role id as field 1 and a 32-bit city id as field 2, both
 * required and so written even when zero. Both use plain varints, so negative values take the full
 * ten bytes, and extensionObject keeps any fields this class does not declare.
 */
using System;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"FightRobCityStartRequest")]
  public class FightRobCityStartRequest : ProtoBuf.IExtensible
  {

    private long _roleId;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId;}
      set { _roleId = value; }
    }

    private int _cityId;
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"cityId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int cityId
    {
      get { return _cityId;}
      set { _cityId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
