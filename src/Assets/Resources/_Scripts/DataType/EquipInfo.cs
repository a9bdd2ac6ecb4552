/*
 * Describes one piece of equipment for protobuf-net: a 64-bit id, an int data id, level, three
 * float stats, position, current experience and a refine level. Eight of the nine fields are
 * required and are written even when zero; only refineLevel is optional. DropResult carries lists
 * of these.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"EquipInfo")]
	public class EquipInfo : IExtensible
	{
		private long _equipId;
		private int _dataId;
		private int _level;
		private float _force;
		private float _intelligence;
		private float _troops;
		private int _equipPosition;
		private int _curExp;
		private int _refineLevel;
		/// <summary>
		/// Required, so it is written on every serialize, including a value of 0. As a varint, a
		/// negative id costs ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"equipId", DataFormat = DataFormat.TwosComplement)]
		public long equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name=@"dataId", DataFormat = DataFormat.TwosComplement)]
		public int dataId
		{
			get { return _dataId; }
			set { _dataId = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		
		/// <summary>
		/// FixedSize stores each float as a raw 4-byte value rather than a varint, so force,
		/// intelligence and troops always take the same space and keep their exact bits.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"force", DataFormat = DataFormat.FixedSize)]
		public float force
		{
			get { return _force; }
			set { _force = value; }
		}
		
		[ProtoMember(5, IsRequired = true, Name=@"intelligence", DataFormat = DataFormat.FixedSize)]
		public float intelligence
		{
			get { return _intelligence; }
			set { _intelligence = value; }
		}
		
		[ProtoMember(6, IsRequired = true, Name=@"troops", DataFormat = DataFormat.FixedSize)]
		public float troops
		{
			get { return _troops; }
			set { _troops = value; }
		}
		
		[ProtoMember(7, IsRequired = true, Name=@"equipPosition", DataFormat = DataFormat.TwosComplement)]
		public int equipPosition
		{
			get { return _equipPosition; }
			set { _equipPosition = value; }
		}
		
		[ProtoMember(8, IsRequired = true, Name=@"curExp", DataFormat = DataFormat.TwosComplement)]
		public int curExp
		{
			get { return _curExp; }
			set { _curExp = value; }
		}
		
		/// <summary>
		/// The only optional member: a refine level of 0 is not written, and a message without tag
		/// 9 decodes to 0.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(9, IsRequired = false, Name=@"refineLevel", DataFormat = DataFormat.TwosComplement)]
		public int refineLevel
		{
			get { return _refineLevel; }
			set { _refineLevel = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
