/*
 * Declares the protobuf-net message classes for the SociatyTech exchange, in three request and
 * response pairs. A fieldless check request is paired with a response holding a normal list and a
 * war list of SociatyTechInfo. A contribute-check request is keyed by SociatyTechType and techId,
 * and a contribute-do request adds contributeId to those two. Both contribute responses embed
 * SociatyContributeDetailInfo, at tag 4 in one and tag 11 in the other. The requests mark every
 * field required. The responses keep only messageResponse required; their optional fields carry
 * DefaultValue attributes equal to their initializers, so a default value is not written and is
 * restored when absent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
	/// <summary>
	/// An instance of this class is an empty but valid message on the wire.
	/// </summary>
	[Serializable, ProtoContract(Name="SociatyTechCheckRequest")]
	public class SociatyTechCheckRequest : IExtensible
	{
		private IExtension extensionObject;
		public SociatyTechCheckRequest() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  [Serializable, ProtoContract(Name="SociatyTechCheckResponse")]
  public class SociatyTechCheckResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// These are two separate readonly lists, neither ever null, and ProtoBuf tells them apart only
    /// by tag. An entry moved from normalInfos to warInfos changes its key from 0x12 to 0x1A.
    /// </summary>
    private readonly List<SociatyTechInfo> _normalInfos = new List<SociatyTechInfo>();
    private readonly List<SociatyTechInfo> _warInfos = new List<SociatyTechInfo>();
    private IExtension extensionObject;
    public SociatyTechCheckResponse() {}
    
    [ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    [ProtoMember(2, Name=@"normalInfos", DataFormat = DataFormat.Default)]
    public List<SociatyTechInfo> normalInfos
    {
      get { return _normalInfos; }
    }
    [ProtoMember(3, Name=@"warInfos", DataFormat = DataFormat.Default)]
    public List<SociatyTechInfo> warInfos
    {
      get { return _warInfos; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	/// <summary>
	/// This class is one entry of either list in SociatyTechCheckResponse and holds three tagged
	/// ints and no logic.
	/// </summary>
	[Serializable, ProtoContract(Name="SociatyTechInfo")]
	public class SociatyTechInfo : IExtensible
	{
		private int _id;
		private int _level;
		private int _curExp;
		private IExtension extensionObject;
		public SociatyTechInfo() {}
		
		/// <summary>
		/// All three members are required, so they are sent even at 0. With id 1, level 2 and
		/// curExp 0, the message becomes 0x08 0x01 0x10 0x02 0x18 0x00.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"curExp", DataFormat = DataFormat.TwosComplement)]
		public int curExp
		{
			get { return _curExp; }
			set { _curExp = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  [Serializable, ProtoContract(Name="SociatyContributeCheckRequest")]
  public class SociatyContributeCheckRequest : IExtensible
  {
    private SociatyTechType _type;
    private int _techId;
    private IExtension extensionObject;
    public SociatyContributeCheckRequest() {}
		
    /// <summary>
    /// The enum is written as a varint of its numeric value. Because the field is required, it is
    /// sent even when it holds default(SociatyTechType).
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public SociatyTechType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// techId is a plain int varint at tag 2, the same tag it uses in SociatyContributeDoRequest.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"techId", DataFormat = DataFormat.TwosComplement)]
    public int techId
    {
      get { return _techId; }
      set { _techId = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name="SociatyContributeCheckResponse")]
  public class SociatyContributeCheckResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// The field starts as SociatyTechNormal to match the DefaultValue on the property. A type of
    /// SociatyTechNormal is not written, and an absent type reads back as SociatyTechNormal. If the
    /// initializer and the attribute stopped agreeing, an absent field would no longer read back as
    /// the written default.
    /// </summary>
    private SociatyTechType _type = SociatyTechType.SociatyTechNormal;
    private int _techId = default(int);
    private SociatyContributeDetailInfo _contributeInfo = null;
    private int _myTotalContribute = default(int);
    private IExtension extensionObject;
    public SociatyContributeCheckResponse() {}
		
    [ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    [global::System.ComponentModel.DefaultValue(SociatyTechType.SociatyTechNormal)]
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public SociatyTechType type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"techId", DataFormat = DataFormat.TwosComplement)]
    public int techId
    {
      get { return _techId; }
      set { _techId = value; }
    }
    /// <summary>
    /// This field starts as null and is skipped while null. When present, it is written as a
    /// length-delimited SociatyContributeDetailInfo under key 0x22.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name=@"contributeInfo", DataFormat = DataFormat.Default)]
    public SociatyContributeDetailInfo contributeInfo
    {
      get { return _contributeInfo; }
      set { _contributeInfo = value; }
    }
    /// <summary>
    /// This field is an optional int with a default of 0. A total of 0 is not sent, and a reader
    /// gets 0 either way.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name=@"myTotalContribute", DataFormat = DataFormat.TwosComplement)]
    public int myTotalContribute
    {
      get { return _myTotalContribute; }
      set { _myTotalContribute = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name="SociatyContributeDetailInfo")]
  public class SociatyContributeDetailInfo : IExtensible
  {
    private int _normalId = default(int);
    private int _betterId = default(int);
    private int _bestId = default(int);
    private long _cdFinishTime = default(long);
    private bool _isFull = false;
    private IExtension extensionObject;
    public SociatyContributeDetailInfo() {}
		
    /// <summary>
    /// normalId is the only required member of this class, so it is always written, even when 0.
    /// The other four members are dropped when they equal their defaults.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"normalId", DataFormat = DataFormat.TwosComplement)]
    public int normalId
    {
      get { return _normalId; }
      set { _normalId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"betterId", DataFormat = DataFormat.TwosComplement)]
    public int betterId
    {
      get { return _betterId; }
      set { _betterId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"bestId", DataFormat = DataFormat.TwosComplement)]
    public int bestId
    {
      get { return _bestId; }
      set { _bestId = value; }
    }
    /// <summary>
    /// This is a long varint that is omitted when 0, so a message without it reads back with
    /// cdFinishTime 0.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(4, IsRequired = false, Name=@"cdFinishTime", DataFormat = DataFormat.TwosComplement)]
    public long cdFinishTime
    {
      get { return _cdFinishTime; }
      set { _cdFinishTime = value; }
    }
    /// <summary>
    /// This is an optional bool with a default of false. Only true is written, as key 0x28 followed
    /// by 0x01.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [ProtoMember(5, IsRequired = false, Name=@"isFull", DataFormat = DataFormat.Default)]
    public bool isFull
    {
      get { return _isFull; }
      set { _isFull = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name="SociatyContributeDoRequest")]
  public class SociatyContributeDoRequest : IExtensible
  {
    private SociatyTechType _type;
    private int _techId;
    private int _contributeId;
    private IExtension extensionObject;
    public SociatyContributeDoRequest() {}
		
    /// <summary>
    /// type and techId use the same tags and required flags as in SociatyContributeCheckRequest,
    /// and contributeId is added at tag 3. All three fields are always sent.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public SociatyTechType type
    {
      get { return _type; }
      set { _type = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"techId", DataFormat = DataFormat.TwosComplement)]
    public int techId
    {
      get { return _techId; }
      set { _techId = value; }
    }
    [ProtoMember(3, IsRequired = true, Name=@"contributeId", DataFormat = DataFormat.TwosComplement)]
    public int contributeId
    {
      get { return _contributeId; }
      set { _contributeId = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name="SociatyContributeDoResponse")]
  public class SociatyContributeDoResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// The initializer and DefaultValue are paired the same way as in
    /// SociatyContributeCheckResponse: SociatyTechNormal is not written and is restored when the
    /// field is absent.
    /// </summary>
    private SociatyTechType _type = SociatyTechType.SociatyTechNormal;
    private int _techId = default(int);
    private int _contributeId = default(int);
    private int _level = default(int);
    private int _curExp = default(int);
    private int _costGold = default(int);
    private int _costDiamond = default(int);
    private int _myScroe = default(int);
    private int _sociatyScroe = default(int);
    private SociatyContributeDetailInfo _contributeInfo = null;
    private IExtension extensionObject;
    public SociatyContributeDoResponse() {}
		
    [ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    [global::System.ComponentModel.DefaultValue(SociatyTechType.SociatyTechNormal)]
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public SociatyTechType type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"techId", DataFormat = DataFormat.TwosComplement)]
    public int techId
    {
      get { return _techId; }
      set { _techId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"contributeId", DataFormat = DataFormat.TwosComplement)]
    public int contributeId
    {
      get { return _contributeId; }
      set { _contributeId = value; }
    }
    /// <summary>
    /// level and curExp sit at tags 5 and 6 here, while SociatyTechInfo uses tags 2 and 3 for
    /// members with the same names. For example, level 4 is 0x28 0x04 here but 0x10 0x04 there.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name=@"curExp", DataFormat = DataFormat.TwosComplement)]
    public int curExp
    {
      get { return _curExp; }
      set { _curExp = value; }
    }
    /// <summary>
    /// costGold and costDiamond are separate optional ints at tags 7 and 8, and each is left out
    /// when it is 0.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(7, IsRequired = false, Name=@"costGold", DataFormat = DataFormat.TwosComplement)]
    public int costGold
    {
      get { return _costGold; }
      set { _costGold = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(8, IsRequired = false, Name=@"costDiamond", DataFormat = DataFormat.TwosComplement)]
    public int costDiamond
    {
      get { return _costDiamond; }
      set { _costDiamond = value; }
    }
    /// <summary>
    /// myScroe and sociatyScroe are optional ints at tags 9 and 10, written only when they are
    /// non-zero.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(9, IsRequired = false, Name=@"myScroe", DataFormat = DataFormat.TwosComplement)]
    public int myScroe
    {
      get { return _myScroe; }
      set { _myScroe = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(10, IsRequired = false, Name=@"sociatyScroe", DataFormat = DataFormat.TwosComplement)]
    public int sociatyScroe
    {
      get { return _sociatyScroe; }
      set { _sociatyScroe = value; }
    }
    /// <summary>
    /// This field is written length-delimited under key 0x5A, which is 11 shifted left by 3 plus
    /// wire type 2. It is left out entirely while null.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(11, IsRequired = false, Name=@"contributeInfo", DataFormat = DataFormat.Default)]
    public SociatyContributeDetailInfo contributeInfo
    {
      get { return _contributeInfo; }
      set { _contributeInfo = value; }
    }
    /// <summary>
    /// This keeps fields with tags this class does not declare, so a response that is read and then
    /// re-written keeps them.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
