/*
 * Defines the request and reply for another role's card, plus the RoleGeneralInfo entries the
 * reply lists. RoleOtherCardInfoRequest sends a roleId and a showFormation flag.
 * RoleOtherCardInfoResponse returns a MessageResponse with the role's id, title, society, level,
 * name, icon and power. Response tags 1 to 3 are always written; tags 4 to 10 are skipped when
 * they hold 0 or the empty string, so a reader cannot tell a zero value from an absent one.
 * RoleGeneralInfo appears only inside the response's generals list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
	
	[Serializable, ProtoContract(Name=@"RoleOtherCardInfoRequest")]
	public class RoleOtherCardInfoRequest : IExtensible
	{
		
		private long _roleId;
		[ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		private bool _showFormation;
		/// <summary>
		/// A bool goes on the wire as a varint 0 or 1; because it is required, false is still sent.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"showFormation", DataFormat = DataFormat.Default)]
		public bool showFormation
		{
			get { return _showFormation; }
			set { _showFormation = value; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// Returns the stored extension object, creating it only when createIfMissing is true;
		/// protobuf-net uses it to keep fields whose tags match no member here.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	
	[Serializable, ProtoContract(Name=@"RoleOtherCardInfoResponse")]
	public class RoleOtherCardInfoResponse : IExtensible
	{
		
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		private long _roleId;
		[ProtoMember(2, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		private int _roleTitleId;
		[ProtoMember(3, IsRequired = true, Name=@"roleTitleId", DataFormat = DataFormat.TwosComplement)]
		public int roleTitleId
		{
			get { return _roleTitleId; }
			set { _roleTitleId = value; }
		}
		
		/// <summary>
		/// Optional long: a societyId of 0 is not written, so 0 also stands for absent; nonzero ids
		/// go out as varints under tag 4.
		/// </summary>
		private long _societyId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"societyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long societyId
		{
			get { return _societyId; }
			set { _societyId = value; }
		}
		
		/// <summary>
		/// Initialised to string.Empty to match DefaultValue(""), so an unset societyName writes
		/// nothing and a missing tag 5 reads back as empty rather than null.
		/// </summary>
		private string _societyName = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"societyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string societyName
		{
			get { return _societyName; }
			set { _societyName = value; }
		}
		
		private int _societyJobId;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"societyJobId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int societyJobId
		{
			get { return _societyJobId; }
			set { _societyJobId = value; }
		}
		
		private int _level;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		
		/// <summary>
		/// Uses the same empty-string default as societyName; tag 8 is omitted while name is empty.
		/// </summary>
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _iconId;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iconId
		{
			get { return _iconId; }
			set { _iconId = value; }
		}
		
		private int _power;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
		
		/// <summary>
		/// Readonly with only a getter, so protobuf-net fills it by adding each tag 11 entry it
		/// reads; deserialising into an object that already holds generals appends rather than
		/// replaces. The list is not packed, so each RoleGeneralInfo is written as its own
		/// length-prefixed tag 11 field, and an empty list writes nothing.
		/// </summary>
		private readonly List<RoleGeneralInfo> _generals = new List<RoleGeneralInfo>();
		[ProtoMember(11, Name=@"generals", DataFormat = DataFormat.Default)]
		public List<RoleGeneralInfo> generals
		{
			get { return _generals; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	
	/// <summary>
	/// All four members are required, so each general always writes dataId, level, qLevel and star,
	/// even when they are 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RoleGeneralInfo")]
	public class RoleGeneralInfo : IExtensible
	{
		
		private int _dataId;
		[ProtoMember(1, IsRequired = true, Name=@"dataId", DataFormat = DataFormat.TwosComplement)]
		public int dataId
		{
			get { return _dataId; }
			set { _dataId = value; }
		}
		
		private int _level;
		[ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		
		/// <summary>
		/// Sent as the varint of the enum's underlying value, the same encoding RoleCardInfo uses
		/// for roleModelQuality.
		/// </summary>
		private OfficerQualityLevel _qLevel;
		[ProtoMember(3, IsRequired = true, Name=@"qLevel", DataFormat = DataFormat.TwosComplement)]
		public OfficerQualityLevel qLevel
		{
			get { return _qLevel; }
			set { _qLevel = value; }
		}
		
		private int _star;
		[ProtoMember(4, IsRequired = true, Name=@"star", DataFormat = DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

}
