/*
 * This message declares no fields, so it serializes to an empty payload; any unknown fields it
 * receives are kept in extensionObject and written back out.
 */
using System;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"AutoFightEndRequest")]
  public class AutoFightEndRequest : ProtoBuf.IExtensible
  {

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
