/*
 * Response carrying a required MessageResponse followed by three optional ints: item id, count and
 * soul count. The optional values default to 0, which is never written. A decoded message
 * therefore returns 0 for any value the sender omitted or set to zero.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"GeneralsChipReconverResponse")]
	public class GeneralsChipReconverResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		private int _itemId;
		private int _count;
		private int _soulCount;
		/// <summary>
		/// Status sub-message under tag 1; null until assigned or read.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		/// <summary>
		/// Tags 2 and 3 carry the same item id and count as the request, but here both are optional
		/// rather than required.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}

		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"soulCount", DataFormat = DataFormat.TwosComplement)]
		public int soulCount
		{
			get { return _soulCount; }
			set { _soulCount = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
