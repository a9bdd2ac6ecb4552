/*
 * Declares the protobuf-net message classes for the SociatyMine exchange. The init response
 * returns a MessageResponse and a list of SociatyMineInfo entries. The collect request and its
 * response reuse the dataId and generalId values found in SociatyMineInfo, and the response can
 * hold one SociatyMineInfo. The classes have no logic: ProtoBuf reads and writes them by their
 * ProtoMember tags, so the tag numbers and data formats set the wire layout, not the property
 * names.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
  /// <summary>
  /// This class declares no ProtoMember fields, so it serializes to an empty body apart from any
  /// unknown fields held in its extension object.
  /// </summary>
  [Serializable, ProtoContract(Name="SociatyMineInitRequest")]
  public class SociatyMineInitRequest : IExtensible
  {
    private IExtension extensionObject;
    public SociatyMineInitRequest() {}

    /// <summary>
    /// Returns ProtoBuf's store for fields with tags this class does not declare. The store is
    /// created lazily, and only when createIfMissing is true. Every class here repeats this
    /// pattern, which lets such fields survive a read followed by a write.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [Serializable, ProtoContract(Name="SociatyMineInitResponse")]
  public class SociatyMineInitResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// The field is readonly and created up front, so mineInfos is never null. Because the property
    /// has no setter, ProtoBuf fills this same instance when reading, and an empty list writes no
    /// bytes.
    /// </summary>
    private readonly List<SociatyMineInfo> _mineInfos = new List<SociatyMineInfo>();
    private IExtension extensionObject;
    public SociatyMineInitResponse() {}
		
    [ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// The list is repeated and not packed. Each entry is written as its own record: key 0x12 (tag
    /// 2, length-delimited), then its length, then its bytes, in list order.
    /// </summary>
    [ProtoMember(2, Name=@"mineInfos", DataFormat = DataFormat.Default)]
    public List<SociatyMineInfo> mineInfos
    {
      get { return _mineInfos; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	[Serializable, ProtoContract(Name="SociatyMineInfo")]
	public class SociatyMineInfo : IExtensible
	{
		private int _dataId;
		private bool _isOpen;
		private int _level;
		private bool _isCollect;
		private long _collectTime;
		private int _generalId = default(int);
		private IExtension extensionObject;
		public SociatyMineInfo() {}
		
		/// <summary>
		/// TwosComplement means a plain varint. A dataId of 300 is written as key 0x08 followed by
		/// the bytes 0xAC 0x02, and any negative value takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"dataId", DataFormat = DataFormat.TwosComplement)]
		public int dataId
		{
			get { return _dataId; }
			set { _dataId = value; }
		}
		/// <summary>
		/// Because the field is required, false is still written as 0x10 0x00 rather than being
		/// skipped as a default.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"isOpen", DataFormat = DataFormat.Default)]
		public bool isOpen
		{
			get { return _isOpen; }
			set { _isOpen = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"isCollect", DataFormat = DataFormat.Default)]
		public bool isCollect
		{
			get { return _isCollect; }
			set { _isCollect = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"collectTime", DataFormat = DataFormat.TwosComplement)]
		public long collectTime
		{
			get { return _collectTime; }
			set { _collectTime = value; }
		}
    /// <summary>
    /// This field is optional with a default of 0. A generalId of 0 is left out on write and reads
    /// back as 0 when absent, so 0 and missing look the same.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name=@"generalId", DataFormat = DataFormat.TwosComplement)]
    public int generalId
    {
      get { return _generalId; }
      set { _generalId = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name="SociatyMineCollectRequest")]
  public class SociatyMineCollectRequest : IExtensible
  {
    private int _dataId;
    private int _generalId = default(int);
    private IExtension extensionObject;
    public SociatyMineCollectRequest() {}

    [ProtoMember(1, IsRequired=true, Name=@"dataId", DataFormat = DataFormat.TwosComplement)]
    public int dataId
            {
      get { return _dataId; }
      set { _dataId = value; }
            }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"generalId", DataFormat = DataFormat.TwosComplement)]
    public int generalId
    {
      get { return _generalId; }
      set { _generalId = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [Serializable, ProtoContract(Name="SociatyMineCollectResponse")]
  public class SociatyMineCollectResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    private SociatyMineInfo _mineInfo = null;
    private IExtension extensionObject;
    public SociatyMineCollectResponse() {}
		
    [ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// The field starts as null, and a null mineInfo is skipped on write. Such a response then
    /// carries messageResponse as its only declared field.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"mineInfo", DataFormat = DataFormat.Default)]
    public SociatyMineInfo mineInfo
    {
      get { return _mineInfo; }
      set { _mineInfo = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  }
