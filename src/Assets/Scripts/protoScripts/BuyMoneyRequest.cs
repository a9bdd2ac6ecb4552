/*
 * Request message holding one integer count, which protobuf-net writes as varint field 1 even when
 * it is 0, because the member is required.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"BuyMoneyRequest")]
	public  class BuyMoneyRequest : IExtensible
	{
		
		private int _count;
		[ProtoMember(1, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		
		private IExtension extensionObject;
		/// <summary>
		/// Keeps any wire fields this class does not declare, so they are written back out if the
		/// object is serialized again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
