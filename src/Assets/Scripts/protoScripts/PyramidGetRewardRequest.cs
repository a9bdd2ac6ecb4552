/*
 * Request carrying one integer id in required field 1.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"PyramidGetRewardRequest")]
	public  class PyramidGetRewardRequest : IExtensible
	{
		
		/// <summary>
		/// An id of 0 is still sent, as the two bytes 08 00, because IsRequired forces the write.
		/// </summary>
		private int _id;
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
