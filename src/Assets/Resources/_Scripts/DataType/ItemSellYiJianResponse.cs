/*
 * Response pairing a required MessageResponse with a list of int item data ids under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"ItemSellYiJianResponse")]
	public class ItemSellYiJianResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		private readonly List<int> _itemDataId = new List<int>();
		
		/// <summary>
		/// Null until set or decoded; written as a length-prefixed sub-message.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// Same element type as the request's list, but moved to tag 2 because tag 1 holds the
		/// status.
		/// </summary>
		[ProtoMember(2, Name=@"itemDataId", DataFormat = DataFormat.TwosComplement)]
		public List<int> itemDataId
		{
			get { return _itemDataId; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
