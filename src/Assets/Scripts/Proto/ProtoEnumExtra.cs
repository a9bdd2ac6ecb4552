// Protocol enums the messages and their callers use (the generated ProtoEnum.cs lacks them).
namespace ixteTro
{
	/// <summary>
	/// ProtoContract Name is the enum's name in the schema, and each ProtoEnum Value is the number
	/// written on the wire; in this file every member's C# constant equals its Value, so casting a
	/// member to int gives its wire number.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ActivityAwardType")]
	public enum ActivityAwardType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"AwardNormal", Value=1)]
		AwardNormal = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ChooseOne", Value=2)]
		ChooseOne = 2
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"AwardType")]
	public enum AwardType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"oneAward", Value=1)]
		oneAward = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"twoAward", Value=2)]
		twoAward = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"threeAward", Value=3)]
		threeAward = 3
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"BuffType")]
	public enum BuffType
	{

		/// <summary>
		/// BuffType_AddLife keeps the type prefix in both its C# name and its schema name, unlike
		/// the other ten members; values run from 1 to 11 without gaps.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"hp", Value=1)]
		hp = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"moreHp", Value=2)]
		moreHp = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"force", Value=3)]
		force = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"intellect", Value=4)]
		intellect = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"morale", Value=5)]
		morale = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"speed", Value=6)]
		speed = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"giddiness", Value=7)]
		giddiness = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"silence", Value=8)]
		silence = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"attackBuff", Value=9)]
		attackBuff = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"zhanSha", Value=10)]
		zhanSha = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"BuffType_AddLife", Value=11)]
		BuffType_AddLife = 11
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"ChatChannelType")]
	public enum ChatChannelType
	{

		/// <summary>
		/// Channels are 1 to 3; PublicChatType below is a separate scale that also starts at 1, so
		/// a channel number and a chat-type number cannot stand in for each other.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Public", Value=1)]
		Public = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Society", Value=2)]
		Society = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Personal", Value=3)]
		Personal = 3
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"EffectType")]
	public enum EffectType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"ambushEffect", Value=1)]
		ambushEffect = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"armyEffect", Value=2)]
		armyEffect = 2
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"EquipType")]
	public enum EquipType
	{

		/// <summary>
		/// Same numbers 1 to 4 as WSEquipType, so a cast keeps the slot number:
		/// (WSEquipType)EquipType.cloak is Cloak, 3, and warcraft, 4, lands on the value that Token
		/// and its aliases share.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"weapon", Value=1)]
		weapon = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"helmet", Value=2)]
		helmet = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"cloak", Value=3)]
		cloak = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"warcraft", Value=4)]
		warcraft = 4
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"ErrorID")]
	public enum ErrorID
	{

		/// <summary>
		/// Succeed is 0, the default of any int or enum field, so an ErrorID that was never set
		/// already equals Succeed.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Succeed", Value=0)]
		Succeed = 0
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"ExploreEnemyState")]
	public enum ExploreEnemyState
	{

		[global::ProtoBuf.ProtoEnum(Name=@"None", Value=0)]
		None = 0,
		// the client's code names the state "not beaten yet" None, NotAttack and FAIL alike: one value
		[global::ProtoBuf.ProtoEnum(Name=@"NotAttack", Value=0)]
		NotAttack = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=0)]
		FAIL = 0,
		/// <summary>
		/// Values 1 and 2 have no name in this enum, so 0, 3 and 4 are the only named states, and a
		/// cast of 1 or 2 prints as a bare number.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"PassButNoBox", Value=3)]
		PassButNoBox = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"PassAndBox", Value=4)]
		PassAndBox = 4
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"FriendState")]
	public enum FriendState
	{

		[global::ProtoBuf.ProtoEnum(Name=@"request", Value=1)]
		request = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"goodFriend", Value=2)]
		goodFriend = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"sendPhy", Value=3)]
		sendPhy = 3
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"FriendType")]
	public enum FriendType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"AddFriend", Value=1)]
		AddFriend = 1
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"GAItemCircle")]
	public enum GAItemCircle
	{

		[global::ProtoBuf.ProtoEnum(Name=@"GAGet", Value=1)]
		GAGet = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"GAUse", Value=2)]
		GAUse = 2
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"ItemType")]
	public enum ItemType
	{

		/// <summary>
		/// Kinds run from 1 to 11 with no 0, and equip here is a separate number from EquipType's
		/// slots even though both begin at 1.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"equip", Value=1)]
		equip = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"equipChip", Value=2)]
		equipChip = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"general", Value=3)]
		general = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"generalChip", Value=4)]
		generalChip = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"soulChip", Value=5)]
		soulChip = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"commonBox", Value=6)]
		commonBox = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"seed", Value=7)]
		seed = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"expBook", Value=8)]
		expBook = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"recoverUse", Value=9)]
		recoverUse = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"coin", Value=10)]
		coin = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"other", Value=11)]
		other = 11
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"JadeTableSeatType")]
	public enum JadeTableSeatType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"Yu", Value=1)]
		Yu = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Xi", Value=2)]
		Xi = 2
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"MissionType")]
	public enum MissionType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"mainMission", Value=1)]
		mainMission = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"otherMission", Value=2)]
		otherMission = 2
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"MoneyType")]
	public enum MoneyType
	{

		/// <summary>
		/// Counting numbers, not bits as in UserMoneyType: Honor is 3 here but 8 there, so
		/// (UserMoneyType)MoneyType.Honor gives 3, which is Money | Diamond, not Honor.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Money", Value=1)]
		Money = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Diamond", Value=2)]
		Diamond = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Honor", Value=3)]
		Honor = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ArmyProvisions", Value=4)]
		ArmyProvisions = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"ladderStone", Value=5)]
		ladderStone = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"wraithStone", Value=6)]
		wraithStone = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"Contribute", Value=7)]
		Contribute = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"jadePoint", Value=8)]
		jadePoint = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"PyramidPoint", Value=9)]
		PyramidPoint = 9
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"OfficerQualityLevel")]
	public enum OfficerQualityLevel
	{

		/// <summary>
		/// Values rise by one in listed order from NORMAL at 1 to SHEN at 11, so comparing two
		/// levels with &lt; or &gt; follows the order of this list.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"NORMAL", Value=1)]
		NORMAL = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"NORMALONE", Value=2)]
		NORMALONE = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"NORMALTWO", Value=3)]
		NORMALTWO = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ZHEN", Value=4)]
		ZHEN = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"ZHENONE", Value=5)]
		ZHENONE = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"ZHENTWO", Value=6)]
		ZHENTWO = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"GUI", Value=7)]
		GUI = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"GUIONE", Value=8)]
		GUIONE = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"GUITWO", Value=9)]
		GUITWO = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"GUITHREE", Value=10)]
		GUITHREE = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"SHEN", Value=11)]
		SHEN = 11
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"OfficerState")]
	public enum OfficerState
	{

		/// <summary>
		/// States start at 1, so an OfficerState never assigned is 0 and matches none of the four.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"IDLE", Value=1)]
		IDLE = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"BATTLE", Value=2)]
		BATTLE = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ACCOMPANY", Value=3)]
		ACCOMPANY = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"FIEF", Value=4)]
		FIEF = 4
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"PartType")]
	public enum PartType
	{

		/// <summary>
		/// The part kind carried by PartInfo and ArmyStrengthenRequest; it runs from 1 to 4 with no
		/// 0.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"weapons", Value=1)]
		weapons = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"helmets", Value=2)]
		helmets = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"item", Value=3)]
		item = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"formation", Value=4)]
		formation = 4
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"ProductType")]
	public enum ProductType
	{

		/// <summary>
		/// Starts at 1 like most enums here, so default(ProductType) is 0 and names no product
		/// kind.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"normal", Value=1)]
		normal = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Hot", Value=2)]
		Hot = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Discount", Value=3)]
		Discount = 3
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"PublicChatType")]
	public enum PublicChatType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"CommonChat", Value=1)]
		CommonChat = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"SystemChat", Value=2)]
		SystemChat = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"FunChat", Value=3)]
		FunChat = 3
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"RankingType")]
	public enum RankingType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"Level", Value=1)]
		Level = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"War", Value=2)]
		War = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Army", Value=3)]
		Army = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"Hero", Value=4)]
		Hero = 4
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"RetainerType")]
	public enum RetainerType
	{

		/// <summary>
		/// NONE takes 0, so a RetainerType never assigned reads as NONE rather than as one of the
		/// five kinds at 1 to 5.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
		NONE = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"FORCE", Value=1)]
		FORCE = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"INTELLIGENCE", Value=2)]
		INTELLIGENCE = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"TROOPS", Value=3)]
		TROOPS = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"MORALE", Value=4)]
		MORALE = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"WISE", Value=5)]
		WISE = 5
	}
}
