/*
 * Protobuf-net message with one required flag, isReady, in field 1. Because it is required, it is
 * written even when false, so the receiver always gets an explicit value; unknown fields are kept
 * in extensionObject.
 */
using System;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"PVPAllLoadFinishResponse")]
  public class PVPAllLoadFinishResponse : ProtoBuf.IExtensible
  {

    private bool _isReady;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isReady", DataFormat = ProtoBuf.DataFormat.Default)]
    public bool isReady
    {
      get { return _isReady;}
      set { _isReady = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
