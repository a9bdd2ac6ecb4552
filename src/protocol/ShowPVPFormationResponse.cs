/*
 * Protobuf-net message wrapping one Formation as required field 1, encoded as a nested
 * length-prefixed message. Unknown fields are held in extensionObject and written back out.
 */
using System;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"ShowPVPFormationResponse")]
  public class ShowPVPFormationResponse : ProtoBuf.IExtensible
  {

    private Formation _formation;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"formation", DataFormat = ProtoBuf.DataFormat.Default)]
    public Formation formation
    {
      get { return _formation;}
      set { _formation = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
