/*
 * Defines two protobuf-net message contracts, OtherRoleMoveInfo and the RoleCardInfo it nests
 * under tag 1. OtherRoleMoveInfo carries a role's card, position, direction, move type and title
 * id. The ProtoBuf attributes drive serialization, and the properties are plain field wrappers
 * with no checks. Required members are always written. RoleCardInfo's optional tags 6 to 9 are
 * left off the wire when they hold their declared defaults. Each class keeps an extension object,
 * so fields with tags it does not know survive a read-and-write round trip.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
	
	[Serializable, ProtoContract(Name=@"OtherRoleMoveInfo")]
	public class OtherRoleMoveInfo : IExtensible
	{
		
		/// <summary>
		/// Nested message, written as a length-prefixed sub-message under tag 1, so every
		/// RoleCardInfo rule below applies inside it.
		/// </summary>
		private RoleCardInfo _role;
		[ProtoMember(1, IsRequired = true, Name=@"role", DataFormat = DataFormat.Default)]
		public RoleCardInfo role
		{
			get { return _role; }
			set { _role = value; }
		}
		
		private Tag _position;
		[ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
		public Tag position
		{
			get { return _position; }
			set { _position = value; }
		}
		
		private Tag _direction;
		[ProtoMember(3, IsRequired = true, Name=@"direction", DataFormat = DataFormat.Default)]
		public Tag direction
		{
			get { return _direction; }
			set { _direction = value; }
		}
		
		private RoleMoveType _roleMoveType;
		/// <summary>
		/// The enum is written as a varint of its underlying number, so renumbering existing enum
		/// members breaks peers that use the old numbers.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"roleMoveType", DataFormat = DataFormat.TwosComplement)]
		public RoleMoveType roleMoveType
		{
			get { return _roleMoveType; }
			set { _roleMoveType = value; }
		}
		
		private int _roleTitleId;
		[ProtoMember(5, IsRequired = true, Name=@"roleTitleId", DataFormat = DataFormat.TwosComplement)]
		public int roleTitleId
		{
			get { return _roleTitleId; }
			set { _roleTitleId = value; }
		}
		/// <summary>
		/// Holds fields with unknown tags read from the wire; Extensible.GetExtensionObject creates
		/// it lazily, only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	
	[Serializable, ProtoContract(Name=@"RoleCardInfo")]
	public class RoleCardInfo : IExtensible
	{
		
		/// <summary>
		/// TwosComplement writes a varint: a roleId of 300 takes two bytes, while any negative id
		/// takes ten because it is sign-extended to 64 bits.
		/// </summary>
		private long _roleId;
		[ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		private string _roleName;
		[ProtoMember(2, IsRequired = true, Name=@"roleName", DataFormat = DataFormat.Default)]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		
		private int _roleLevel;
		[ProtoMember(3, IsRequired = true, Name=@"roleLevel", DataFormat = DataFormat.TwosComplement)]
		public int roleLevel
		{
			get { return _roleLevel; }
			set { _roleLevel = value; }
		}
		
		private int _roleIcon;
		[ProtoMember(4, IsRequired = true, Name=@"roleIcon", DataFormat = DataFormat.TwosComplement)]
		public int roleIcon
		{
			get { return _roleIcon; }
			set { _roleIcon = value; }
		}
		
		private OfficerQualityLevel _roleModelQuality;
		[ProtoMember(5, IsRequired = true, Name=@"roleModelQuality", DataFormat = DataFormat.TwosComplement)]
		public OfficerQualityLevel roleModelQuality
		{
			get { return _roleModelQuality; }
			set { _roleModelQuality = value; }
		}
		
		/// <summary>
		/// Optional: a titleId equal to the DefaultValue of 0 is not written, and a reader that
		/// finds tag 6 absent keeps 0, so 0 and absent read alike.
		/// </summary>
		private int _titleId;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int titleId
		{
			get { return _titleId; }
			set { _titleId = value; }
		}
		private int _vipLevel;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipLevel
		{
			get { return _vipLevel; }
			set { _vipLevel = value; }
		}
		
		private int _power;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
		
		/// <summary>
		/// Starts as string.Empty so a fresh object matches DefaultValue("") and writes nothing for
		/// tag 9; a reader that gets no tag 9 also keeps the empty string, not null.
		/// </summary>
		private string _sociatyName = string.Empty;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sociatyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sociatyName
		{
			get { return _sociatyName; }
			set { _sociatyName = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

}
