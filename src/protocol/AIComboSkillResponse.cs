/*
 * Carries the result of an AI combo skill as a protobuf-net message: the skill id, the acting
 * role, the buffs applied, the kills, the officers targeted and a flag for whether play is over.
 * The three collections are get-only and start empty, so deserialization appends into them and
 * callers never see null. Fields 1 and 5 are always written, while field 4 is written only when
 * true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"AIComboSkillResponse")]
  public class AIComboSkillResponse : ProtoBuf.IExtensible
  {

    private int _comboSkillId;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"comboSkillId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int comboSkillId
    {
      get { return _comboSkillId;}
      set { _comboSkillId = value; }
    }

    /// <summary>
    /// Tag numbers, not property names, identify fields on the wire, so renumbering a member breaks
    /// compatibility with the other end.
    /// </summary>
    private readonly List<ReleaseBuffInfo> _releaseBuffInfos = new List<ReleaseBuffInfo>();
    [ProtoBuf.ProtoMember(2, Name = @"releaseBuffInfos", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<ReleaseBuffInfo> releaseBuffInfos
    {
      get { return _releaseBuffInfos; }
    }

    private readonly List<killInfo> _killInfos = new List<killInfo>();
    [ProtoBuf.ProtoMember(3, Name = @"killInfos", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<killInfo> killInfos
    {
      get { return _killInfos; }
    }

    /// <summary>
    /// The default is false and IsRequired is off, so a false value is left out of the payload and
    /// a missing field reads back as false.
    /// </summary>
    private bool _isOver = (bool)false;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"isOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue((bool)false)]
    public bool isOver
    {
      get { return _isOver; }
      set { _isOver = value; }
    }

    private long _roleId;
    [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"roleId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId;}
      set { _roleId = value; }
    }

    private readonly List<long> _targetOfficerIds = new List<long>();
    [ProtoBuf.ProtoMember(6, Name = @"targetOfficerIds", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public List<long> targetOfficerIds
    {
      get { return _targetOfficerIds; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
