/*
 * Large response holding a required status message plus 31 optional values: int counters, two long
 * times, three floats, a bool, a string and a SignDataType enum. Each optional member pairs its
 * initial value with a matching DefaultValue. As a result, protobuf-net leaves out any value equal
 * to its default, and a reader that receives no such field keeps that default. Integers, longs and
 * the enum travel as varints, and floats travel as four fixed bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"PlayInfoResponse")]
	public  class PlayInfoResponse : IExtensible
	{
		
		/// <summary>
		/// Required nested status at field 1; it is written even when every other field is at its
		/// default.
		/// </summary>
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		/// <summary>
		/// Optional varint field 2: a level of 0 is not sent, while a level of 5 costs two bytes,
		/// the tag 10 and then 05.
		/// </summary>
		private int _level;
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		
		/// <summary>
		/// The initializer equals the DefaultValue, so a reader that gets no field 3 keeps this
		/// value instead of null, and writing this value sends nothing.
		/// </summary>
		private string _nickName = "";
		[DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name=@"nickName", DataFormat = DataFormat.Default)]
		public string nickName
		{
			get { return _nickName; }
			set { _nickName = value; }
		}
		
		private int _icon;
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = DataFormat.TwosComplement)]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		
		private int _exp;
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		
		private int _cardSoul;
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"cardSoul", DataFormat = DataFormat.TwosComplement)]
		public int cardSoul
		{
			get { return _cardSoul; }
			set { _cardSoul = value; }
		}
		
		/// <summary>
		/// Because 0 is the default, a reader cannot tell a zero value from a field the sender left
		/// out; both read back as 0.
		/// </summary>
		private int _diamond;
		[DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		
		private int _dailyStrength;
		[DefaultValue(default(int))]
		[ProtoMember(8, IsRequired = false, Name=@"dailyStrength", DataFormat = DataFormat.TwosComplement)]
		public int dailyStrength
		{
			get { return _dailyStrength; }
			set { _dailyStrength = value; }
		}
		
		private int _hammer;
		[DefaultValue(default(int))]
		[ProtoMember(9, IsRequired = false, Name=@"hammer", DataFormat = DataFormat.TwosComplement)]
		public int hammer
		{
			get { return _hammer; }
			set { _hammer = value; }
		}
		
		private int _equipStone;
		[DefaultValue(default(int))]
		[ProtoMember(10, IsRequired = false, Name=@"equipStone", DataFormat = DataFormat.TwosComplement)]
		public int equipStone
		{
			get { return _equipStone; }
			set { _equipStone = value; }
		}
		
		private int _honor;
		[DefaultValue(default(int))]
		[ProtoMember(11, IsRequired = false, Name=@"honor", DataFormat = DataFormat.TwosComplement)]
		public int honor
		{
			get { return _honor; }
			set { _honor = value; }
		}
		
		/// <summary>
		/// 64-bit varint at field 12: it can hold values beyond the int range, and values up to 127
		/// still fit in one byte after the tag.
		/// </summary>
		private long _strengthCdTime;
		[DefaultValue(default(long))]
		[ProtoMember(12, IsRequired = false, Name=@"strengthCdTime", DataFormat = DataFormat.TwosComplement)]
		public long strengthCdTime
		{
			get { return _strengthCdTime; }
			set { _strengthCdTime = value; }
		}
		
		/// <summary>
		/// FixedSize float: four bytes after the one-byte tag 6D (field 13, wire type 5); 0.0 is
		/// omitted as the default.
		/// </summary>
		private float _famousForce;
		[DefaultValue(default(float))]
		[ProtoMember(13, IsRequired = false, Name=@"famousForce", DataFormat = DataFormat.FixedSize)]
		public float famousForce
		{
			get { return _famousForce; }
			set { _famousForce = value; }
		}
		
		private float _famousIntelligence;
		[DefaultValue(default(float))]
		[ProtoMember(14, IsRequired = false, Name=@"famousIntelligence", DataFormat = DataFormat.FixedSize)]
		public float famousIntelligence
		{
			get { return _famousIntelligence; }
			set { _famousIntelligence = value; }
		}
		
		private float _famousTroops;
		[DefaultValue(default(float))]
		[ProtoMember(15, IsRequired = false, Name=@"famousTroops", DataFormat = DataFormat.FixedSize)]
		public float famousTroops
		{
			get { return _famousTroops; }
			set { _famousTroops = value; }
		}
		
		/// <summary>
		/// From field 16 onward the tag needs two bytes. Field 16 as a varint has the tag 80 01, so
		/// each value sent here costs at least three bytes.
		/// </summary>
		private int _vipGrade;
		[DefaultValue(default(int))]
		[ProtoMember(16, IsRequired = false, Name=@"vipGrade", DataFormat = DataFormat.TwosComplement)]
		public int vipGrade
		{
			get { return _vipGrade; }
			set { _vipGrade = value; }
		}
		
		private int _buyStrengthCount;
		[DefaultValue(default(int))]
		[ProtoMember(17, IsRequired = false, Name=@"buyStrengthCount", DataFormat = DataFormat.TwosComplement)]
		public int buyStrengthCount
		{
			get { return _buyStrengthCount; }
			set { _buyStrengthCount = value; }
		}
		
		private int _buyMoneyCount;
		[DefaultValue(default(int))]
		[ProtoMember(18, IsRequired = false, Name=@"buyMoneyCount", DataFormat = DataFormat.TwosComplement)]
		public int buyMoneyCount
		{
			get { return _buyMoneyCount; }
			set { _buyMoneyCount = value; }
		}
		
		private int _signCount;
		[DefaultValue(default(int))]
		[ProtoMember(19, IsRequired = false, Name=@"signCount", DataFormat = DataFormat.TwosComplement)]
		public int signCount
		{
			get { return _signCount; }
			set { _signCount = value; }
		}
		
		/// <summary>
		/// The enum is written as the varint of its underlying number. Because the initializer and
		/// the DefaultValue both name none, none is not sent, and an absent field 20 reads back as
		/// none.
		/// </summary>
		private SignDataType _signDataType = SignDataType.none;
		[DefaultValue(SignDataType.none)]
		[ProtoMember(20, IsRequired = false, Name=@"signDataType", DataFormat = DataFormat.TwosComplement)]
		public SignDataType signDataType
		{
			get { return _signDataType; }
			set { _signDataType = value; }
		}
				
		private int _armyProvisions;
		[DefaultValue(default(int))]
		[ProtoMember(21, IsRequired = false, Name=@"armyProvisions", DataFormat = DataFormat.TwosComplement)]
		public int armyProvisions
		{
			get { return _armyProvisions; }
			set { _armyProvisions = value; }
		}
		
		private int _changeNickNameCount;
		[DefaultValue(default(int))]
		[ProtoMember(22, IsRequired = false, Name=@"changeNickNameCount", DataFormat = DataFormat.TwosComplement)]
		public int changeNickNameCount
		{
			get { return _changeNickNameCount; }
			set { _changeNickNameCount = value; }
		}
				
		private int _sendPublicChatCount;
		[DefaultValue(default(int))]
		[ProtoMember(23, IsRequired = false, Name=@"sendPublicChatCount", DataFormat = DataFormat.TwosComplement)]
		public int sendPublicChatCount
		{
			get { return _sendPublicChatCount; }
			set { _sendPublicChatCount = value; }
		}
		
		/// <summary>
		/// Sent as varint 1 when true; false matches the default and is left off the wire.
		/// </summary>
		private bool _monthCardInfo;
		[DefaultValue(default(bool))]
		[ProtoMember(24, IsRequired = false, Name=@"monthCardInfo", DataFormat = DataFormat.Default)]
		public bool monthCardInfo
		{
			get { return _monthCardInfo; }
			set { _monthCardInfo = value; }
		}
		
		/// <summary>
		/// Long at field 25 with default 0, so an unset time and a time of 0 read back the same.
		/// </summary>
		private long _monthExpireTime;
		[DefaultValue(default(long))]
		[ProtoMember(25, IsRequired = false, Name=@"monthExpireTime", DataFormat = DataFormat.TwosComplement)]
		public long monthExpireTime
		{
			get { return _monthExpireTime; }
			set { _monthExpireTime = value; }
		}
		
		private int _chargeCount;
		[DefaultValue(default(int))]
		[ProtoMember(26, IsRequired = false, Name=@"chargeCount", DataFormat = DataFormat.TwosComplement)]
		public int chargeCount
		{
			get { return _chargeCount; }
			set { _chargeCount = value; }
		}
	
		private int _wraithStone;
		[DefaultValue(default(int))]
		[ProtoMember(27, IsRequired = false, Name=@"wraithStone", DataFormat = DataFormat.TwosComplement)]
		public int wraithStone
		{
			get { return _wraithStone; }
			set { _wraithStone = value; }
		}
		
		
		private int _ladderStone;
		[DefaultValue(default(int))]
		[ProtoMember(28, IsRequired = false, Name=@"ladderStone", DataFormat = DataFormat.TwosComplement)]
		public int ladderStone
		{
			get { return _ladderStone; }
			set { _ladderStone = value; }
		}
		
		private int _titleId;
		[DefaultValue(default(int))]
		[ProtoMember(29, IsRequired = false, Name=@"titleId", DataFormat = DataFormat.TwosComplement)]
		public int titleId
		{
			get { return _titleId; }
			set { _titleId = value; }
		}
		
		/// <summary>
		/// Negative values are accepted, but as TwosComplement varints each one takes ten bytes; a
		/// rank of 0 is omitted.
		/// </summary>
		private int _arenaRank;
		[DefaultValue(default(int))]
		[ProtoMember(30, IsRequired = false, Name=@"arenaRank", DataFormat = DataFormat.TwosComplement)]
		public int arenaRank
		{
			get { return _arenaRank; }
			set { _arenaRank = value; }
		}
		
		private int _skyladderScore;
		[DefaultValue(default(int))]
		[ProtoMember(31, IsRequired = false, Name=@"skyladderScore", DataFormat = DataFormat.TwosComplement)]
		public int skyladderScore
		{
			get { return _skyladderScore; }
			set { _skyladderScore = value; }
		}
		
		private int _prestige;
		[DefaultValue(default(int))]
		[ProtoMember(32, IsRequired = false, Name=@"prestige", DataFormat = DataFormat.TwosComplement)]
		public int prestige
		{
			get { return _prestige; }
			set { _prestige = value; }
		}
		
		/// <summary>
		/// Holds fields from the wire that no member here declares, so they survive a read and
		/// write cycle. Extensible creates this holder only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
