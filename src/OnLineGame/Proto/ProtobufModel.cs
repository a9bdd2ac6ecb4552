/*
 * Declares the protobuf-net message contracts for the sociaty requests and replies, plus one
 * achievement reply. Each class is a plain data holder with three parts: a private backing field
 * per member, a property whose ProtoMember tag fixes its place on the wire, and an extension slot
 * that keeps fields the class does not declare. Most responses start with a required
 * messageResponse at tag 1, followed by optional payload fields. Nested types such as
 * SociatyChooseCellInfo, SociatyJobName and SociatyMemberInfo are embedded in other messages, so
 * changing one of them changes the wire shape of every message that contains it. There is no logic
 * here: encoding, defaults and omission all follow from the attributes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
	/// <summary>
	/// Unlike most responses here it has no messageResponse. Its single field is required, so it is
	/// always written: an achievementID of 0 still goes out as the two bytes 0x08 0x00, which are
	/// tag 1 with the varint wire type, then the value.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"FinishNewAchievementResponse")]
	public class FinishNewAchievementResponse : IExtensible
	{
		private int _achievementID;
		/// <summary>
		/// TwosComplement writes the int as a plain varint. Small non-negative values take one or
		/// two bytes, while any negative value is sign-extended and takes ten bytes. Only the tag
		/// number 1 is on the wire, so renumbering it breaks compatibility; the Name does not
		/// affect the bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"achievementID", DataFormat = DataFormat.TwosComplement)]
		public int achievementID
		{
			get { return _achievementID; }
			set { _achievementID = value;}
		}
		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare, so they survive
		/// a read-then-write round trip. It stays null until protobuf-net asks for it with
		/// createIfMissing set.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible implementation called by protobuf-net.
		/// Extensible.GetExtensionObject creates the store through the ref on first need and
		/// otherwise returns the existing one.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Declares no fields, so an instance serializes to an empty payload; the only state it carries
	/// is the extension slot.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"AskSociatyIdRequest")]
	public class AskSociatyIdRequest : IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable, ProtoContract(Name=@"AskSociatyIdResponse")]
	public class AskSociatyIdResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		/// <summary>
		/// Required, so it is written even when all of its members hold defaults. For a class type,
		/// DataFormat.Default means a length-delimited nested message.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// The field is optional with a DefaultValue of 0. When the value is 0 protobuf-net does
		/// not write it, and a reader that sees no tag 2 keeps this initializer. As a result, an id
		/// that was sent as 0 and one that was not sent at all look the same to callers.
		/// </summary>
		private long _sociatyId = default(long);
		[ProtoMember(2, IsRequired = false, Name=@"sociatyId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long sociatyId
		{
			get { return _sociatyId; }
			set { _sociatyId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable, ProtoContract(Name=@"SociatyChooseRequest")]
	public class SociatyChooseRequest : IExtensible
	{
		/// <summary>
		/// Required, so even page 0 is put on the wire.
		/// </summary>
		private int _page;
		[ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = DataFormat.TwosComplement)]
		public int page
		{
			get { return _page; }
			set { _page = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries a page of SociatyChooseCellInfo entries and its page position. cells is repeated,
	/// while page and allPage are optional scalars.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyChooseResponse")]
	public class SociatyChooseResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// Readonly and exposed without a setter, because protobuf-net fills this same list by
		/// adding each cells entry as it reads it. Deserializing into an instance that already has
		/// entries therefore appends to them rather than replacing them. An empty list writes
		/// nothing.
		/// </summary>
		private readonly List<SociatyChooseCellInfo> _cells = new List<SociatyChooseCellInfo>();
		[ProtoMember(2, Name=@"cells", DataFormat = DataFormat.Default)]
		public List<SociatyChooseCellInfo> cells
		{
			get { return _cells; }
		}
	  
		/// <summary>
		/// The attributes are in a different order from neighbouring members; attribute order has
		/// no effect, only tag 3 does. At 0 the field is omitted. A value of 3 goes out as 0x18
		/// 0x03, because (3 &lt;&lt; 3) | 0 = 24.
		/// </summary>
		private int _page = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"page", DataFormat = DataFormat.TwosComplement)]
		public int page
		{
			get { return _page; }
			set { _page = value; }
		}
		/// <summary>
		/// Omitted at 0 like page, so a reader cannot tell whether an allPage of 0 was sent or
		/// defaulted.
		/// </summary>
		private int _allPage = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"allPage", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int allPage
		{
			get { return _allPage; }
			set { _allPage = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One list entry, also used as SociatySearchResponse.cellInfo. Tags 1 to 8 are required and
	/// always written; only hasApply at tag 9 is optional.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyChooseCellInfo")]
	public class SociatyChooseCellInfo : IExtensible
	{
		/// <summary>
		/// A string is written as a tag byte, a length varint, then its UTF-8 bytes. For example, a
		/// 6-byte name becomes 0x0A 0x06 followed by those bytes, since (1 &lt;&lt; 3) | 2 = 10.
		/// </summary>
		private string _name;
		[ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// A long written as a varint, which takes up to ten bytes. It has the same type as the
		/// sociatyId fields of the join, cancel and push messages.
		/// </summary>
		private long _id;
		[ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _curCount;
		[ProtoMember(3, IsRequired = true, Name=@"curCount", DataFormat = DataFormat.TwosComplement)]
		public int curCount
		{
			get { return _curCount; }
			set { _curCount = value; }
		}
		private int _limitCount;
		[ProtoMember(4, IsRequired = true, Name=@"limitCount", DataFormat = DataFormat.TwosComplement)]
		public int limitCount
		{
			get { return _limitCount; }
			set { _limitCount = value; }
		}
		private int _iconId;
		[ProtoMember(5, IsRequired = true, Name=@"iconId", DataFormat = DataFormat.TwosComplement)]
		public int iconId
		{
			get { return _iconId; }
			set { _iconId = value; }
		}
		/// <summary>
		/// A required long, so it is written even at 0.
		/// </summary>
		private long _totalPower;
		[ProtoMember(6, IsRequired = true, Name=@"totalPower", DataFormat = DataFormat.TwosComplement)]
		public long totalPower
		{
			get { return _totalPower; }
			set { _totalPower = value; }
		}
		/// <summary>
		/// An enum sent as its numeric value in a varint. Because it is required here, it is always
		/// written. In SociatyInitResponse, by contrast, the Everyone value is left out.
		/// </summary>
		private SociatyJoinLimit _sociatyJoinLimit;
		[ProtoMember(7, IsRequired = true, Name=@"sociatyJoinLimit", DataFormat = DataFormat.TwosComplement)]
		public SociatyJoinLimit sociatyJoinLimit
		{
			get { return _sociatyJoinLimit; }
			set { _sociatyJoinLimit = value; }
		}
		private int _limitLevel;
		[ProtoMember(8, IsRequired = true, Name=@"limitLevel", DataFormat = DataFormat.TwosComplement)]
		public int limitLevel
		{
			get { return _limitLevel; }
			set { _limitLevel = value; }
		}
	  
		/// <summary>
		/// An optional bool. false is the default and is skipped; true goes out as 0x48 0x01,
		/// because (9 &lt;&lt; 3) | 0 = 72.
		/// </summary>
		private bool _hasApply = default(bool);
		[ProtoMember(9, IsRequired = false, Name=@"hasApply", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool hasApply
		{
			get { return _hasApply; }
			set { _hasApply = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Names its target by a long, the same type as SociatyChooseCellInfo.id.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyJoinRequest")]
	public class SociatyJoinRequest : IExtensible
	{
		private long _sociatyId;
		[ProtoMember(1, IsRequired = true, Name=@"sociatyId", DataFormat = DataFormat.TwosComplement)]
		public long sociatyId
		{
			get { return _sociatyId; }
			set { _sociatyId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable, ProtoContract(Name=@"SociatyJoinResponse")]
	public class SociatyJoinResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// Omitted when 0, like the sociatyId of AskSociatyIdResponse, so any check on the returned
		/// id can only compare against 0.
		/// </summary>
		private long _sociatyId = default(long);
		[ProtoMember(2, IsRequired = false, Name=@"sociatyId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long sociatyId
		{
			get { return _sociatyId; }
			set { _sociatyId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Same field, tag and type as SociatyJoinRequest, so the two encode to identical bytes for the
	/// same id. Only the message type tells them apart.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyJoinCancelRequest")]
	public class SociatyJoinCancelRequest : IExtensible
	{
		private long _sociatyId;
		[ProtoMember(1, IsRequired = true, Name=@"sociatyId", DataFormat = DataFormat.TwosComplement)]
		public long sociatyId
		{
			get { return _sociatyId; }
			set { _sociatyId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable, ProtoContract(Name=@"SociatyJoinCancelResponse")]
	public class SociatyJoinCancelResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// Optional and omitted at 0, as in SociatyJoinResponse.
		/// </summary>
		private long _sociatyId = default(long);
		[ProtoMember(2, IsRequired = false, Name=@"sociatyId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long sociatyId
		{
			get { return _sociatyId; }
			set { _sociatyId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Both fields are required and always written; neither one has a default to fall back on.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyCreateRequest")]
	public class SociatyCreateRequest : IExtensible
	{
		private string _name;
		[ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _iconId;
		[ProtoMember(2, IsRequired = true, Name=@"iconId", DataFormat = DataFormat.TwosComplement)]
		public int iconId
		{
			get { return _iconId; }
			set { _iconId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries only the status at tag 1. No id comes back, unlike the join and cancel responses.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyCreateResponse")]
	public class SociatyCreateResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable, ProtoContract(Name=@"SociatySearchRequest")]
	public class SociatySearchRequest : IExtensible
	{
		/// <summary>
		/// A required long, written as a varint even when it is 0.
		/// </summary>
		private long _id;
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable, ProtoContract(Name=@"SociatySearchResponse")]
	public class SociatySearchResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// An optional nested message defaulting to null. Nothing is written while it is null, and
		/// after reading it stays null when tag 2 is absent, so callers must null-check it before
		/// reading its members.
		/// </summary>
		private SociatyChooseCellInfo _cellInfo = null;
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"cellInfo", DataFormat = DataFormat.Default)]
		public SociatyChooseCellInfo cellInfo
		{
			get { return _cellInfo; }
			set { _cellInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Has no messageResponse. Both fields are required and always written.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyPushJoinSuccessResponse")]
	public class SociatyPushJoinSuccessResponse : IExtensible
	{
		private long _sociatyId;
		[ProtoMember(1, IsRequired = true, Name=@"sociatyId", DataFormat = DataFormat.TwosComplement)]
		public long sociatyId
		{
			get { return _sociatyId; }
			set { _sociatyId = value; }
		}
		private string _name;
		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Declares no fields and serializes to an empty payload, like AskSociatyIdRequest.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyInitRequest")]
	public class SociatyInitRequest : IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Only messageResponse is required. Tags 2 through 12 are either optional scalars that are
	/// omitted at their default or repeated lists. A reply that carries only a status therefore
	/// decodes with every other member at its initializer value.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyInitResponse")]
	public class SociatyInitResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}

		/// <summary>
		/// The initializer matches the DefaultValue attribute, so an omitted name reads back the
		/// same as a name written with that value. Changing only one of the two would make the two
		/// sides disagree.
		/// </summary>
		private string _name = string.Empty;
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private long _id = default(long);
		[global::System.ComponentModel.DefaultValue(default(long))]
		[ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _iconId = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"iconId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iconId
		{
			get { return _iconId; }
			set { _iconId = value; }
		}
		/// <summary>
		/// Omitted at 0, like id, iconId and maxCount, so a zero rank is never on the wire.
		/// </summary>
		private int _rank = default(int);
		[ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private int _maxCount = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"maxCount", DataFormat = DataFormat.TwosComplement)]
		public int maxCount
		{
			get { return _maxCount; }
			set { _maxCount = value; }
		}
		/// <summary>
		/// A long in this message, as in SociatyChooseCellInfo. Here it is optional and omitted at
		/// 0.
		/// </summary>
		private long _totalPower = default(long);
		[ProtoMember(7, IsRequired = false, Name=@"totalPower", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long totalPower
		{
			get { return _totalPower; }
			set { _totalPower = value; }
		}
		/// <summary>
		/// Same default pairing as name. It is the only place the notice is returned;
		/// SociatyChangeNoticeRequest sends it as a required field.
		/// </summary>
		private string _notice = string.Empty;
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(8, IsRequired = false, Name=@"notice", DataFormat = DataFormat.Default)]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		/// <summary>
		/// A repeated list of SociatyJobName entries with no setter. Like cells, it is filled by
		/// appending during a read and writes nothing when empty.
		/// </summary>
		private readonly List<SociatyJobName> _jobNames = new List<SociatyJobName>();
		[ProtoMember(9, Name=@"jobNames", DataFormat = DataFormat.Default)]
		public List<SociatyJobName> jobNames
		{
			get { return _jobNames; }
		}

		/// <summary>
		/// A repeated list of SociatyMemberInfo entries. Each entry is written as a separate
		/// length-delimited message under tag 10.
		/// </summary>
		private readonly List<SociatyMemberInfo> _members = new List<SociatyMemberInfo>();
		[ProtoMember(10, Name=@"members", DataFormat = DataFormat.Default)]
		public List<SociatyMemberInfo> members
		{
			get { return _members; }
		}
		/// <summary>
		/// Initialized to SociatyJoinLimit.Everyone to match its DefaultValue. When the value is
		/// Everyone nothing is written, and a reader that sees no tag 11 keeps Everyone. Changing
		/// the initializer or the attribute alone would make writer and reader disagree about
		/// messages that omit the field.
		/// </summary>
		private SociatyJoinLimit _sociatyJoinLimit = SociatyJoinLimit.Everyone;
		[global::System.ComponentModel.DefaultValue(SociatyJoinLimit.Everyone)]
		[ProtoMember(11, IsRequired = false, Name=@"sociatyJoinLimit", DataFormat = DataFormat.TwosComplement)]
		public SociatyJoinLimit sociatyJoinLimit
		{
			get { return _sociatyJoinLimit; }
			set { _sociatyJoinLimit = value; }
		}
		/// <summary>
		/// Omitted at 0 and defaults back to 0 when absent.
		/// </summary>
		private int _limitLevel = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(12, IsRequired = false, Name=@"limitLevel", DataFormat = DataFormat.TwosComplement)]
		public int limitLevel
		{
			get { return _limitLevel; }
			set { _limitLevel = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pairs a SociatyJob enum value with a string. Both are required, so each entry always carries
	/// both.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyJobName")]
	public class SociatyJobName : IExtensible
	{
		private SociatyJob _job;
		[ProtoMember(1, IsRequired = true, Name=@"job", DataFormat = DataFormat.TwosComplement)]
		public SociatyJob job
		{
			get { return _job; }
			set { _job = value; }
		}
		private string _name;
		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One entry of SociatyInitResponse.members. All five fields are required and written even at
	/// their defaults.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyMemberInfo")]
	public class SociatyMemberInfo : IExtensible
	{
		/// <summary>
		/// A nested RoleCardInfo message, length-delimited on the wire and always present because
		/// it is required.
		/// </summary>
		private RoleCardInfo _roleCardInfo;
		[ProtoMember(1, IsRequired = true, Name=@"roleCardInfo", DataFormat = DataFormat.Default)]
		public RoleCardInfo roleCardInfo
		{
			get { return _roleCardInfo; }
			set { _roleCardInfo = value; }
		}
		/// <summary>
		/// An int, whereas totalPower is a long. A negative value would take ten bytes under
		/// TwosComplement.
		/// </summary>
		private int _power;
		[ProtoMember(2, IsRequired = true, Name=@"power", DataFormat = DataFormat.TwosComplement)]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
		/// <summary>
		/// A long passed through unchanged; nothing here converts or interprets its unit.
		/// </summary>
		private long _loginTime;
		[ProtoMember(3, IsRequired = true, Name=@"loginTime", DataFormat = DataFormat.TwosComplement)]
		public long loginTime
		{
			get { return _loginTime; }
			set { _loginTime = value; }
		}
		private SociatyJob _sociatyJob;
		[ProtoMember(4, IsRequired = true, Name=@"sociatyJob", DataFormat = DataFormat.TwosComplement)]
		public SociatyJob sociatyJob
		{
			get { return _sociatyJob; }
			set { _sociatyJob = value; }
		}
		/// <summary>
		/// A required bool, always written, including when false.
		/// </summary>
		private bool _isOnLine;
		[ProtoMember(5, IsRequired = true, Name=@"isOnLine", DataFormat = DataFormat.Default)]
		public bool isOnLine
		{
			get { return _isOnLine; }
			set { _isOnLine = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Declares no fields, so it serializes to an empty payload.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyExistRequest")]
	public class SociatyExistRequest : IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries only the status at tag 1.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyExistResponse")]
	public class SociatyExistResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Declares no fields, so it serializes to an empty payload.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyCancelRequest")]
	public class SociatyCancelRequest : IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries only the status at tag 1, like SociatyExistResponse.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SociatyCancelResponse")]
	public class SociatyCancelResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable, ProtoContract(Name=@"SociatyChangeLeaderRequest")]
	public class SociatyChangeLeaderRequest : IExtensible
	{
		private long _roleId;
		/// <summary>
		/// A required long, written as a varint even when it is 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable, ProtoContract(Name=@"SociatyChangeLeaderResponse")]
	public class SociatyChangeLeaderResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// Optional and omitted at 0. The request's roleId, by contrast, is always written.
		/// </summary>
		private long _roleId = default(long);
		[ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable, ProtoContract(Name=@"SociatyChangeNoticeRequest")]
	public class SociatyChangeNoticeRequest : IExtensible
	{
		private string _newNotice;
		/// <summary>
		/// A required string, always written, even when it is empty. It is written as tag 1, a
		/// length varint, then UTF-8 bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"newNotice", DataFormat = DataFormat.Default)]
		public string newNotice
		{
			get { return _newNotice; }
			set { _newNotice = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
