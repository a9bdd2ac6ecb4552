/*
 * Request naming one piece of equipment by its 64-bit id together with an int refine count, both
 * required fields.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"EquipRefineRequest")]
	public class EquipRefineRequest : IExtensible
	{
		private long _equipId;
		private int _refineCount;
		/// <summary>
		/// Both fields are required, so a zero id or zero count is still written on the wire rather
		/// than skipped as an optional default would be.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"equipId", DataFormat = DataFormat.TwosComplement)]
		public long equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name=@"refineCount", DataFormat = DataFormat.TwosComplement)]
		public int refineCount
		{
			get { return _refineCount; }
			set { _refineCount = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
