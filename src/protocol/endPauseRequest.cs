/*
 * Protobuf-net message carrying one required 64-bit officer id in field 1, written as a plain
 * varint even when zero; a negative value takes ten bytes.
 */
using System;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"endPauseRequest")]
  public class endPauseRequest : ProtoBuf.IExtensible
  {

    private long _officerId;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"officerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long officerId
    {
      get { return _officerId;}
      set { _officerId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
