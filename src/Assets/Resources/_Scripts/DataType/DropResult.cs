/*
 * Carries one batch of rewards as a protobuf-net message with seventeen numbered fields: fourteen
 * optional int counters and three repeated lists of equipment, officer and item records. Each
 * property only reads and writes its private backing field, so the class holds no logic of its
 * own. The wire layout is fixed by the ProtoMember tag numbers alone, so those numbers must stay
 * stable for both sides to read old and new messages alike. OpenBoxResponse holds a list of these.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"DropResult")]
	public class DropResult : IExtensible
	{
		private int _roleExp;
		private int _cardSoul;
		private int _diamond;
		private int _dailyStrength;
		private int _hammer;
		private int _honor;
		private int _armyProvision;
		/// <summary>
		/// The three lists are readonly and created here, so they are never null. Their properties
		/// have no setter, so protobuf-net appends decoded elements to these existing instances,
		/// and callers add to or clear them rather than replacing them.
		/// </summary>
		private readonly List<EquipInfo> _equipInfos = new List<EquipInfo>();
		private readonly List<OfficerInfo> _officerInfos = new List<OfficerInfo>();
		private readonly List<ItemInfo> _itemInfos = new List<ItemInfo>();
		private int _contribute;
		private int _wraithStone;
		private int _ladderStone;
		private int _prestige;
		private int _jadePoint;
		private int _pyramidPoint;
		private int _societyContribute;
		/// <summary>
		/// Optional with a default of 0: protobuf-net skips writing a counter whose value is 0, and
		/// a missing field leaves it at 0, so a reader cannot tell a zero from an absent value.
		/// Renaming a property does not change the wire format, but changing its tag does.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"roleExp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int roleExp
		{
			get { return _roleExp; }
			set { _roleExp = value; }
		}
		
		[ProtoMember(2, IsRequired = false, Name=@"cardSoul", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int cardSoul
		{
			get { return _cardSoul; }
			set { _cardSoul = value; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		
		[ProtoMember(4, IsRequired = false, Name=@"dailyStrength", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int dailyStrength
		{
			get { return _dailyStrength; }
			set { _dailyStrength = value; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"hammer", DataFormat = DataFormat.TwosComplement)]
		public int hammer
		{
			get { return _hammer; }
			set { _hammer = value; }
		}
		
		[ProtoMember(6, IsRequired = false, Name=@"honor", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int honor
		{
			get { return _honor; }
			set { _honor = value; }
		}
		
		[ProtoMember(7, IsRequired = false, Name=@"armyProvision", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int armyProvision
		{
			get { return _armyProvision; }
			set { _armyProvision = value; }
		}
		
		/// <summary>
		/// Repeated sub-message field: each EquipInfo is written as its own length-prefixed tag-8
		/// entry in list order, and an empty list writes nothing.
		/// </summary>
		[ProtoMember(8, Name=@"equipInfos", DataFormat = DataFormat.Default)]
		public List<EquipInfo> equipInfos
		{
			get { return _equipInfos; }
		}
		
		[ProtoMember(9, Name=@"officerInfos", DataFormat = DataFormat.Default)]
		public List<OfficerInfo> officerInfos
		{
			get { return _officerInfos; }
		}
		
		[ProtoMember(10, Name=@"itemInfos", DataFormat = DataFormat.Default)]
		public List<ItemInfo> itemInfos
		{
			get { return _itemInfos; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(11, IsRequired = false, Name=@"contribute", DataFormat = DataFormat.TwosComplement)]
		public int contribute
		{
			get { return _contribute; }
			set { _contribute = value; }
		}
		
		[ProtoMember(12, IsRequired = false, Name=@"wraithStone", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int wraithStone
		{
			get { return _wraithStone; }
			set { _wraithStone = value; }
		}
		
		[ProtoMember(13, IsRequired = false, Name=@"ladderStone", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int ladderStone
		{
			get { return _ladderStone; }
			set { _ladderStone = value; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(14, IsRequired = false, Name=@"prestige", DataFormat = DataFormat.TwosComplement)]
		public int prestige
		{
			get { return _prestige; }
			set { _prestige = value; }
		}
		
		[ProtoMember(15, IsRequired = false, Name=@"jadePoint", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int jadePoint
		{
			get { return _jadePoint; }
			set { _jadePoint = value; }
		}
		
		[ProtoMember(16, IsRequired = false, Name=@"pyramidPoint", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int pyramidPoint
		{
			get { return _pyramidPoint; }
			set { _pyramidPoint = value; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(17, IsRequired = false, Name=@"societyContribute", DataFormat = DataFormat.TwosComplement)]
		public int societyContribute
		{
			get { return _societyContribute; }
			set { _societyContribute = value; }
		}

		/// <summary>
		/// Holds fields whose tags this contract does not define, so unknown data read from the
		/// wire can be written back out. Extensible.GetExtensionObject creates it lazily, only when
		/// createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
