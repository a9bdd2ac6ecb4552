/*
 * A protobuf message for one ranking entry, reused by the hero, level and war ranking replies.
 * Seven fields are required and always written. roleWar and roleWinSum are optional and are left
 * out when they are 0.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"RankingInfo")]
	public class RankingInfo : IExtensible
	{
		private int _roleLevel;
		[ProtoMember(1, IsRequired = true, Name=@"roleLevel", DataFormat = DataFormat.TwosComplement)]
		public int roleLevel
		{
			get { return _roleLevel; }
			set { _roleLevel = value; }
		}
		private string _name;
		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _iconID;
		[ProtoMember(3, IsRequired = true, Name=@"iconID", DataFormat = DataFormat.TwosComplement)]
		public int iconID
		{
			get { return _iconID; }
			set { _iconID = value; }
		}
		/// <summary>
		/// This is the entry's position number. It is sent as is and is not computed from the list
		/// order.
		/// </summary>
		private int _ranking;
		[ProtoMember(4, IsRequired = true, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
		public int ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}
		private string _armyName;
		[ProtoMember(5, IsRequired = true, Name=@"armyName", DataFormat = DataFormat.Default)]
		public string armyName
		{
			get { return _armyName; }
			set { _armyName = value; }
		}
		/// <summary>
		/// roleID is the only 64-bit number in this message. With TwosComplement, a negative id
		/// would take ten bytes.
		/// </summary>
		private long _roleID;
		[ProtoMember(6, IsRequired = true, Name=@"roleID", DataFormat = DataFormat.TwosComplement)]
		public long roleID
		{
			get { return _roleID; }
			set { _roleID = value; }
		}
		private int _roleWar = default(int);
		/// <summary>
		/// This field is optional and defaults to 0. A 0 is skipped on write and a missing field
		/// reads as 0, so a peer sending 0 and one sending nothing look the same.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name=@"roleWar", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleWar
		{
			get { return _roleWar; }
			set { _roleWar = value; }
		}
		private int _roleWinSum = default(int);
		[ProtoMember(8, IsRequired = false, Name=@"roleWinSum", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleWinSum
		{
			get { return _roleWinSum; }
			set { _roleWinSum = value; }
		}
		/// <summary>
		/// vipLevel is required even though it follows the optional fields. Only the field number
		/// decides its place on the wire, not its order in the class.
		/// </summary>
		private int _vipLevel;
		[ProtoMember(9, IsRequired = true, Name=@"vipLevel", DataFormat = DataFormat.TwosComplement)]
		public int vipLevel
		{
			get { return _vipLevel; }
			set { _vipLevel = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
