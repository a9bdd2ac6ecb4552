/*
 * Request holding a required int item data id and a required int num.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"RecoverItemUseRequest")]
	public class RecoverItemUseRequest : IExtensible
	{
		private int _itemDataId;
		private int _num;
		/// <summary>
		/// Both fields are required, so each is written even when 0; negative values cost ten bytes
		/// as twos-complement varints.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"itemDataId", DataFormat = DataFormat.TwosComplement)]
		public int itemDataId
		{
			get { return _itemDataId; }
			set { _itemDataId = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
