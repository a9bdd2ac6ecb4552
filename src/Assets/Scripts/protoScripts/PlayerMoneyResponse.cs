/*
 * Response reporting a required status message plus ten optional integer counts in fields 2 to 11.
 * Each count defaults to 0, so protobuf-net drops zero values from the payload, and the reader
 * fills any missing field with 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"PlayerMoneyResponse")]
	public  class PlayerMoneyResponse : IExtensible
	{
		
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		/// <summary>
		/// Field numbers differ from the same-named members of PlayInfoResponse (cardSoul is field
		/// 6 there and field 2 here), so neither message can be decoded as the other.
		/// </summary>
		private int _cardSoul;
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"cardSoul", DataFormat = DataFormat.TwosComplement)]
		public int cardSoul
		{
			get { return _cardSoul; }
			set { _cardSoul = value; }
		}
		
		private int _diamond;
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		
		private int _dailyStrength;
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"dailyStrength", DataFormat = DataFormat.TwosComplement)]
		public int dailyStrength
		{
			get { return _dailyStrength; }
			set { _dailyStrength = value; }
		}
		
		/// <summary>
		/// Field 5 varint: a value of 200 is sent as the tag 28 followed by C8 01.
		/// </summary>
		private int _hammer;
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"hammer", DataFormat = DataFormat.TwosComplement)]
		public int hammer
		{
			get { return _hammer; }
			set { _hammer = value; }
		}
		
		private int _honor;
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"honor", DataFormat = DataFormat.TwosComplement)]
		public int honor
		{
			get { return _honor; }
			set { _honor = value; }
		}
		
		private int _wraithStone;
		[DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name=@"wraithStone", DataFormat = DataFormat.TwosComplement)]
		public int wraithStone
		{
			get { return _wraithStone; }
			set { _wraithStone = value; }
		}
		
		private int _ladderStone;
		[DefaultValue(default(int))]
		[ProtoMember(8, IsRequired = false, Name=@"ladderStone", DataFormat = DataFormat.TwosComplement)]
		public int ladderStone
		{
			get { return _ladderStone; }
			set { _ladderStone = value; }
		}
		
		private int _armyProvisions;
		[DefaultValue(default(int))]
		[ProtoMember(9, IsRequired = false, Name=@"armyProvisions", DataFormat = DataFormat.TwosComplement)]
		public int armyProvisions
		{
			get { return _armyProvisions; }
			set { _armyProvisions = value; }
		}
		
		/// <summary>
		/// jadePoint and pyramidPoint have no counterpart member in PlayInfoResponse.
		/// </summary>
		private int _jadePoint;
		[DefaultValue(default(int))]
		[ProtoMember(10, IsRequired = false, Name=@"jadePoint", DataFormat = DataFormat.TwosComplement)]
		public int jadePoint
		{
			get { return _jadePoint; }
			set { _jadePoint = value; }
		}
		
		private int _pyramidPoint;
		[DefaultValue(default(int))]
		[ProtoMember(11, IsRequired = false, Name=@"pyramidPoint", DataFormat = DataFormat.TwosComplement)]
		public int pyramidPoint
		{
			get { return _pyramidPoint; }
			set { _pyramidPoint = value; }
		}
		
		/// <summary>
		/// Keeps unknown fields so they are written back out if this object is serialized again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
