/*
 * Protobuf-net message holding one city id as field 1. It is marked required, so it is written
 * even when zero; TwosComplement uses a plain varint, so a negative id takes ten bytes.
 */
using System;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"FightCityStartRequest")]
  public class FightCityStartRequest : ProtoBuf.IExtensible
  {

    private int _cityId;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cityId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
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
