/*
 * Declares the protobuf-net message classes for the SociatyShop exchange. An empty init request is
 * matched by a response with contribute totals, a list of open import ids and the SociatyShopInfo
 * items. Buy and import requests come with their own responses. The requests mark every field
 * required, so values are written even when zero. The responses keep only messageResponse required
 * and make the other fields optional, with defaults that match their field initializers: a value
 * equal to its default is dropped on write and restored on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{

  /// <summary>
  /// With no declared fields, this class serializes to an empty body.
  /// </summary>
  [Serializable, ProtoContract(Name="SociatyShopInitRequest")]
  public class SociatyShopInitRequest : IExtensible
  {
    private IExtension extensionObject;
    public SociatyShopInitRequest() {}

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [Serializable, ProtoContract(Name="SociatyShopInitResponse")]
  public class SociatyShopInitResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    private int _myContribute = default(int);
    private long _sociatyContribute = default(long);
    private IExtension extensionObject;
    private readonly List<int> _openImportIds = new List<int>();
    private readonly List<SociatyShopInfo> _shopItems = new List<SociatyShopInfo>();
    public SociatyShopInitResponse() {}
		
    [ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// This field is optional with a default of 0. A zero myContribute is omitted on write, and
    /// when the field is missing the initializer's 0 stays in place.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"myContribute", DataFormat = DataFormat.TwosComplement)]
    public int myContribute
    {
      get { return _myContribute; }
      set { _myContribute = value; }
    }
    /// <summary>
    /// This field is a long where myContribute is an int, so values above 2,147,483,647 still
    /// round-trip. It is written as a varint of up to ten bytes.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(3, IsRequired = false, Name=@"sociatyContribute", DataFormat = DataFormat.TwosComplement)]
    public long sociatyContribute
    {
      get { return _sociatyContribute; }
      set { _sociatyContribute = value; }
    }
    /// <summary>
    /// The list is not packed, so each id gets its own key: the ids [5, 7] are written as 0x20 0x05
    /// 0x20 0x07. The backing list is readonly and never null, a read appends into it, and an empty
    /// list writes nothing.
    /// </summary>
    [ProtoMember(4, Name=@"openImportIds", DataFormat = DataFormat.TwosComplement)]
    public List<int> openImportIds { get { return _openImportIds; } }
    /// <summary>
    /// Each SociatyShopInfo is written in list order as its own length-delimited record under key
    /// 0x2A.
    /// </summary>
    [ProtoMember(5, Name=@"shopItems", DataFormat = DataFormat.Default)]
    public List<SociatyShopInfo> shopItems
    {
      get { return _shopItems; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	[Serializable, ProtoContract(Name="SociatyShopInfo")]
	public class SociatyShopInfo : IExtensible
	{
		private int _itemId;
		private int _leftCount;
		private int _costContribute;
		private IExtension extensionObject;
		public SociatyShopInfo() {}
		
		[ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		/// <summary>
		/// Because the field is required, a leftCount of 0 is still sent. Like every int here it is
		/// a varint, so a negative value would take ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"leftCount", DataFormat = DataFormat.TwosComplement)]
		public int leftCount
		{
			get { return _leftCount; }
			set { _leftCount = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"costContribute", DataFormat = DataFormat.TwosComplement)]
		public int costContribute
		{
			get { return _costContribute; }
			set { _costContribute = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
  [Serializable, ProtoContract(Name="SociatyShopBuyRequest")]
  public class SociatyShopBuyRequest : IExtensible
  {
    private int _itemId;
    private int _buyCount;
    private IExtension extensionObject;
    public SociatyShopBuyRequest() {}

    /// <summary>
    /// Both request fields are required and always written: itemId 12 with buyCount 3 becomes 0x08
    /// 0x0C 0x10 0x03.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId
            {
      get { return _itemId; }
      set { _itemId = value; }
            }
    [ProtoMember(2, IsRequired = true, Name=@"buyCount", DataFormat = DataFormat.TwosComplement)]
    public int buyCount
    {
      get { return _buyCount; }
      set { _buyCount = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [Serializable, ProtoContract(Name="SociatyShopBuyResponse")]
  public class SociatyShopBuyResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    private int _itemId = default(int);
    private int _buyCount = default(int);
    private DropResult _dropResult = null;
    private IExtension extensionObject;
    public SociatyShopBuyResponse() {}
		
    [ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Unlike in the request, itemId and buyCount are optional here. A value of 0 is not written
    /// and reads back as 0.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"buyCount", DataFormat = DataFormat.TwosComplement)]
    public int buyCount
    {
      get { return _buyCount; }
      set { _buyCount = value; }
    }
    /// <summary>
    /// This field starts as null, and a null dropResult is skipped on write. When set, it is
    /// written as a nested message under key 0x22.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name=@"dropResult", DataFormat = DataFormat.Default)]
    public DropResult dropResult
    {
      get { return _dropResult; }
      set { _dropResult = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The request holds three required ints in tag order: importId, itemId, importCount. All three
  /// are sent even when zero.
  /// </summary>
  [Serializable, ProtoContract(Name="SociatyShopImportRequest")]
  public class SociatyShopImportRequest : IExtensible
  {
    private int _importId;
    private int _itemId;
    private int _importCount;
    private IExtension extensionObject;
    public SociatyShopImportRequest() {}

    [ProtoMember(1, IsRequired = true, Name=@"importId", DataFormat = DataFormat.TwosComplement)]
    public int importId
    {
      get { return _importId; }
      set { _importId = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId
            {
      get { return _itemId; }
      set { _itemId = value; }
            }
    [ProtoMember(3, IsRequired = true, Name=@"importCount", DataFormat = DataFormat.TwosComplement)]
    public int importCount
    {
      get { return _importCount; }
      set { _importCount = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [Serializable, ProtoContract(Name="SociatyShopImportResponse")]
  public class SociatyShopImportResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    private int _importId = default(int);
    private int _itemId = default(int);
    private int _importCount = default(int);
    private IExtension extensionObject;
    public SociatyShopImportResponse() {}
		
    [ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// These three fields match the request's fields but sit one tag higher, at 2 to 4, because
    /// messageResponse holds tag 1. Here they are optional with a default of 0.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"importId", DataFormat = DataFormat.TwosComplement)]
    public int importId
    {
      get { return _importId; }
      set { _importId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"importCount", DataFormat = DataFormat.TwosComplement)]
    public int importCount
      {
      get { return _importCount; }
      set { _importCount = value; }
      }
    /// <summary>
    /// Returns the unknown-field store, creating it only when createIfMissing is true, so tags this
    /// class does not declare are kept through a read and a later write.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  }
