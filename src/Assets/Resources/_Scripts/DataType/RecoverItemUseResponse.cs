/*
 * Response returning an item data id and num, both optional, behind a required MessageResponse
 * status.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"RecoverItemUseResponse")]
	public class RecoverItemUseResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		private int _itemDataId;
		private int _num;
		/// <summary>
		/// The only field that is always written; null until assigned or read.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		/// <summary>
		/// These mirror the request's required fields but are optional here, so a zero item id or
		/// num is dropped on write and reads back as 0.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"itemDataId", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int itemDataId
		{
			get { return _itemDataId; }
			set { _itemDataId = value; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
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
