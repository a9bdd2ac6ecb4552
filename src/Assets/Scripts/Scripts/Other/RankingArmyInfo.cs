/*
 * A protobuf message for one army entry in a ranking: an icon number, a name, a members string, a
 * ranking position and a total power. All five fields are required, so each is written every time,
 * even when it is zero.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"RankingArmyInfo")]
	public class RankingArmyInfo : IExtensible
	{
		private int _armyIconID;
		/// <summary>
		/// TwosComplement encodes the value as a plain varint, so a negative number takes ten bytes
		/// on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"armyIconID", DataFormat = DataFormat.TwosComplement)]
		public int armyIconID
		{
			get { return _armyIconID; }
			set { _armyIconID = value; }
		}
		private string _armyName;
		[ProtoMember(2, IsRequired = true, Name=@"armyName", DataFormat = DataFormat.Default)]
		public string armyName
		{
			get { return _armyName; }
			set { _armyName = value; }
		}
		private string _armyMembers;
		[ProtoMember(3, IsRequired = true, Name=@"armyMembers", DataFormat = DataFormat.Default)]
		public string armyMembers
		{
			get { return _armyMembers; }
			set { _armyMembers = value; }
		}
		private int _ranking;
		[ProtoMember(4, IsRequired = true, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
		public int ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}
		/// <summary>
		/// A long, not an int, so totals above the 32-bit range survive a round trip.
		/// </summary>
		private long _totalPower;
		[ProtoMember(5, IsRequired = true, Name=@"totalPower", DataFormat = DataFormat.TwosComplement)]
		public long totalPower
		{
			get { return _totalPower; }
			set { _totalPower = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
