/*
 * Protobuf-net message with one required flag, isLogout, in field 1, written even when false.
 * Fields that are sent but not declared by this class are held in extensionObject and written back
 * when the message is reserialized.
 */
using System;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"PVPFightOffLineResponse")]
  public class PVPFightOffLineResponse : ProtoBuf.IExtensible
  {

    private bool _isLogout;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isLogout", DataFormat = ProtoBuf.DataFormat.Default)]
    public bool isLogout
    {
      get { return _isLogout;}
      set { _isLogout = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
