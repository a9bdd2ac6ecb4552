/*
 * Protobuf-net message carrying one required 64-bit target role id in field 1, written as a plain
 * varint even when zero. Unknown fields are kept in extensionObject, so they survive being read
 * and sent again.
 */
using System;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"PVPFightStatusRequest")]
  public class PVPFightStatusRequest : ProtoBuf.IExtensible
  {

    private long _targetRoleId;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"targetRoleId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long targetRoleId
    {
      get { return _targetRoleId;}
      set { _targetRoleId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
