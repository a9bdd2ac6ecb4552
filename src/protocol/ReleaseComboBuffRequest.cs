/*
 * Protobuf-net message sending one combo skill id as required field 1, written even when zero. The
 * reply type declares comboSkillId as optional field 5 instead, so the tag numbers differ between
 * the two.
 */
using System;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"ReleaseComboBuffRequest")]
  public class ReleaseComboBuffRequest : ProtoBuf.IExtensible
  {

    private int _comboSkillId;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"comboSkillId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int comboSkillId
    {
      get { return _comboSkillId;}
      set { _comboSkillId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
