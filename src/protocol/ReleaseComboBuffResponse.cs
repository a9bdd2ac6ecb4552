/*
 * Reply to a combo buff release, carrying a required MessageResponse, the buffs applied, the
 * kills, an end-of-play flag, the combo skill id and the officers targeted. Fields 2, 3, 4 and 6
 * share tags and types with AIComboSkillResponse, while field 5 here is an optional skill id where
 * that class has a required role id. The three lists are get-only and start empty, so they are
 * never null and a reader appends into them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"ReleaseComboBuffResponse")]
  public class ReleaseComboBuffResponse : ProtoBuf.IExtensible
  {

    private MessageResponse _messageResponse;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse;}
      set { _messageResponse = value; }
    }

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

    private bool _isOver = (bool)false;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"isOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue((bool)false)]
    public bool isOver
    {
      get { return _isOver; }
      set { _isOver = value; }
    }

    /// <summary>
    /// Optional with a default of 0: a skill id of 0 is omitted, and a missing field reads back as
    /// 0.
    /// </summary>
    private int _comboSkillId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"comboSkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int comboSkillId
    {
      get { return _comboSkillId; }
      set { _comboSkillId = value; }
    }

    /// <summary>
    /// The list is not packed, so each id is written as its own tagged varint.
    /// </summary>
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
