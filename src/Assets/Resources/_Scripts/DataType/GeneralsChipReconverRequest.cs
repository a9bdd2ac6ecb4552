/*
 * Request holding one int item id and an int count, both required.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"GeneralsChipReconverRequest")]
	public class GeneralsChipReconverRequest : IExtensible
	{
		private int _itemId;
		private int _count;
		/// <summary>
		/// Required varints: each is written even when 0, and a negative value takes ten bytes on
		/// the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
