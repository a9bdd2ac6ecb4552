/*
 * Response holding a required MessageResponse, a list of DropResult reward batches, and an
 * optional item data id and count. Each DropResult is a nested, length-prefixed message with its
 * own counters and lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"OpenBoxResponse")]
	public class OpenBoxResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		private int _itemDataId;
		private int _count;
		/// <summary>
		/// Never null; protobuf-net appends each decoded DropResult here in wire order.
		/// </summary>
		private readonly List<DropResult> _dropResult = new List<DropResult>();
		
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// Tag 2 comes before the scalar tags 3 and 4 even though those fields are declared first;
		/// only the tag numbers affect the encoding.
		/// </summary>
		[ProtoMember(2, Name=@"dropResult", DataFormat = DataFormat.Default)]
		public List<DropResult> dropResult
		{
			get { return _dropResult; }
		}
		
		/// <summary>
		/// Optional: 0 is not written, and an absent tag decodes as 0.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"itemDataId", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int itemDataId
		{
			get { return _itemDataId; }
			set { _itemDataId = value; }
		}
		
		[ProtoMember(4, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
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
