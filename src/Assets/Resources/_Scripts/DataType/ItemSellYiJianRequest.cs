/*
 * Request message whose only content is a list of int item data ids under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"ItemSellYiJianRequest")]
	public class ItemSellYiJianRequest : IExtensible
	{
		/// <summary>
		/// Created once and exposed without a setter, so protobuf-net adds decoded ids here. Each
		/// id is written as a separate varint, and an empty list writes nothing.
		/// </summary>
		private readonly List<int> _itemDataId = new List<int>();
		
		[ProtoMember(1, Name=@"itemDataId", DataFormat = DataFormat.TwosComplement)]
		public List<int> itemDataId
		{
			get { return _itemDataId; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
