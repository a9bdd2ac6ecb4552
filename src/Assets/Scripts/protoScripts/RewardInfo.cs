/*
 * List entry with three required integers: an id and two counts.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"RewardInfo")]
	public  class RewardInfo : IExtensible
	{
		
		private int _id;
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		
		/// <summary>
		/// Required members are written even at 0, so every serialized entry carries all three
		/// values.
		/// </summary>
		private int _finishCount;
		[ProtoMember(2, IsRequired = true, Name=@"finishCount", DataFormat = DataFormat.TwosComplement)]
		public int finishCount
		{
			get { return _finishCount; }
			set { _finishCount = value; }
		}
		
		/// <summary>
		/// finishCount and useCount are independent fields; nothing here keeps one below or above
		/// the other.
		/// </summary>
		private int _useCount;
		[ProtoMember(3, IsRequired = true, Name=@"useCount", DataFormat = DataFormat.TwosComplement)]
		public int useCount
		{
			get { return _useCount; }
			set { _useCount = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
