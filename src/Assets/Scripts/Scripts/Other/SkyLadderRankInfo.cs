/*
 * A protobuf message for one entry in the list that SkyLadderRankResponse carries. It holds an
 * order number, name, level, power, icon string, score, win and loss counts, a repeated list of
 * ArenaPlayerOfficerInfo, sociaty, serverId and vipLevel. Nine fields are required and written
 * every time. sociaty and serverId are optional and skipped when they equal their defaults. The
 * officer list writes one element per item.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"SkyLadderRankInfo")]
	public class SkyLadderRankInfo : IExtensible
	{
		private int _playerRankOrder;
		[ProtoMember(1, IsRequired = true, Name=@"playerRankOrder", DataFormat = DataFormat.TwosComplement)]
		public int playerRankOrder
		{
			get { return _playerRankOrder; }
			set { _playerRankOrder = value; }
		}
		private string _playerName;
		[ProtoMember(2, IsRequired = true, Name=@"playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private int _playerLevel;
		[ProtoMember(3, IsRequired = true, Name=@"playerLevel", DataFormat = DataFormat.TwosComplement)]
		public int playerLevel
		{
			get { return _playerLevel; }
			set { _playerLevel = value; }
		}
		/// <summary>
		/// playerPower is a 32-bit int here, while the power total in RankingArmyInfo is a long.
		/// </summary>
		private int _playerPower;
		[ProtoMember(4, IsRequired = true, Name=@"playerPower", DataFormat = DataFormat.TwosComplement)]
		public int playerPower
		{
			get { return _playerPower; }
			set { _playerPower = value; }
		}
		/// <summary>
		/// playerIcon is a string, unlike the int icon ids in RankingInfo and RankingArmyInfo.
		/// </summary>
		private string _playerIcon;
		[ProtoMember(5, IsRequired = true, Name=@"playerIcon", DataFormat = DataFormat.Default)]
		public string playerIcon
		{
			get { return _playerIcon; }
			set { _playerIcon = value; }
		}
		private int _score;
		[ProtoMember(6, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private int _winCount;
		[ProtoMember(7, IsRequired = true, Name=@"winCount", DataFormat = DataFormat.TwosComplement)]
		public int winCount
		{
			get { return _winCount; }
			set { _winCount = value; }
		}
		private int _loseCount;
		[ProtoMember(8, IsRequired = true, Name=@"loseCount", DataFormat = DataFormat.TwosComplement)]
		public int loseCount
		{
			get { return _loseCount; }
			set { _loseCount = value; }
		}
		/// <summary>
		/// The list is get-only and pre-created. Decoding appends each officer entry to it, so
		/// decoding twice into one object duplicates the entries.
		/// </summary>
		private readonly List<ArenaPlayerOfficerInfo> _officerInfos = new List<ArenaPlayerOfficerInfo>();
		[ProtoMember(9, Name=@"officerInfos", DataFormat = DataFormat.Default)]
		public List<ArenaPlayerOfficerInfo> officerInfos
		{
			get { return _officerInfos; }
		}
		/// <summary>
		/// The initializer matches DefaultValue. A value equal to that default is not written, and
		/// a missing field leaves the initializer in place.
		/// </summary>
		private string _sociaty = "";
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"sociaty", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sociaty
		{
			get { return _sociaty; }
			set { _sociaty = value; }
		}
		/// <summary>
		/// There is no initializer, but an int field starts at 0, which matches its DefaultValue,
		/// so the same skip-on-default rule applies.
		/// </summary>
		private int _serverId;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int serverId
		{
			get { return _serverId; }
			set { _serverId = value; }
		}
		private int _vipLevel;
		/// <summary>
		/// vipLevel is required again after two optional fields. Only field numbers, not the order
		/// of members in the class, decide how the fields are matched.
		/// </summary>
		[ProtoMember(12, IsRequired = true, Name=@"vipLevel", DataFormat = DataFormat.TwosComplement)]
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
