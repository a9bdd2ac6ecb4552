/*
 * Declares enumerations that protobuf-net serializes as Protocol Buffers enums, so each member
 * carries both a schema name and a numeric wire value. The ProtoContract attribute fixes each
 * type's schema name, and each ProtoEnum attribute fixes one member's name and number. Only the
 * number is written on the wire, so both ends must agree on these numbers.
 */
namespace ixteTro
{
	/// <summary>
	/// Numbering starts at 1 here, so default(SignDataType), which is 0, matches no declared
	/// member; the same holds for every other enum here that starts at 1.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"SignDataType")]
	public enum SignDataType
	{

		/// <summary>
		/// The attribute's Value and the C# constant are kept equal; renumbering an existing member
		/// would make previously encoded data decode as a different member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"none", Value=1)]
		none = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"once", Value=2)]
		once = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"doubles", Value=3)]
		doubles = 3
	}
	
	/// <summary>
	/// Five members whose wire values run 1 through 5 in declaration order.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"SociatyJob")]
	public enum SociatyJob
	{

		[global::ProtoBuf.ProtoEnum(Name=@"R1", Value=1)]
		R1 = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"R2", Value=2)]
		R2 = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"R3", Value=3)]
		R3 = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"R4", Value=4)]
		R4 = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"R5", Value=5)]
		R5 = 5
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"SociatyJoinLimit")]
	public enum SociatyJoinLimit
	{

		[global::ProtoBuf.ProtoEnum(Name=@"Everyone", Value=1)]
		Everyone = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Apply", Value=2)]
		Apply = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Nobody", Value=3)]
		Nobody = 3
	}
	
	/// <summary>
	/// Only the numbers 1 and 2 are named; any other number cast to this type names no member.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"SociatyTechType")]
	public enum SociatyTechType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"SociatyTechNormal", Value=1)]
		SociatyTechNormal = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"SociatyTechWar", Value=2)]
		SociatyTechWar = 2
	}
	
	/// <summary>
	/// Unlike the enums that start at 1, this one declares 0 as noneStage, so a default-initialized
	/// value has a name.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"StageType")]
	public enum StageType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"noneStage", Value=0)]
		noneStage = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"commonStage", Value=1)]
		commonStage = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"eliteStage", Value=2)]
		eliteStage = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"heroStage", Value=3)]
		heroStage = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"destroyStage", Value=4)]
		destroyStage = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"provingStage", Value=5)]
		provingStage = 5
	}
	
	/// <summary>
	/// Eleven members numbered 1 through 11 with no gaps, so a new member takes an unused number in
	/// both the attribute and the constant.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"StoreType")]
	public enum StoreType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"Normal", Value=1)]
		Normal = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"diamond", Value=2)]
		diamond = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"honor", Value=3)]
		honor = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"Black", Value=4)]
		Black = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"armyProvisions", Value=5)]
		armyProvisions = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"armyContribute", Value=6)]
		armyContribute = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"wraithStore", Value=7)]
		wraithStore = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"ladderStore", Value=8)]
		ladderStore = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"PyramidStore", Value=9)]
		PyramidStore = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"JadeStore", Value=10)]
		JadeStore = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"SkyLadderExpStore", Value=11)]
		SkyLadderExpStore = 11
	}
	
	/// <summary>
	/// Nine members from 0 through 8, plus an alias; because normal shares 0 with common, turning 0
	/// back into a name may give either one.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"TeamType")]
	public enum TeamType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"common", Value=0)]
		common = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"leftAttack", Value=1)]
		leftAttack = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"rightAttack", Value=2)]
		rightAttack = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"frontAttack", Value=3)]
		frontAttack = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"advancedPike", Value=4)]
		advancedPike = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"advancedArcher", Value=5)]
		advancedArcher = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"pincer", Value=6)]
		pincer = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"footman", Value=7)]
		footman = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"fanTeamType", Value=8)]
		fanTeamType = 8,
		// the plain formation: the same wire value as common
		normal = common
	}
	
	/// <summary>
	/// Four states numbered 0 through 3, with wait at 0 as the default value.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"UnitStatus")]
	public enum UnitStatus
	{

		[global::ProtoBuf.ProtoEnum(Name=@"wait", Value=0)]
		wait = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"move", Value=1)]
		move = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"attack", Value=2)]
		attack = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"dead", Value=3)]
		dead = 3
	}
	
}
