/*
 * Protobuf-net message with no declared fields, so it serializes to an empty payload; any unknown
 * fields it receives are kept in extensionObject.
 */
using System;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"PVPReadyRequest")]
  public class PVPReadyRequest : ProtoBuf.IExtensible
  {

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
