/*
 * Response pairing a required MessageResponse status with a repeated list of BuyModule entries,
 * each carrying a multiple and a long amount. protobuf-net reads and writes both classes by field
 * number, not by property name. Renaming a property leaves the wire format intact, but changing a
 * number breaks compatibility with the other side.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"BuyMoneyResponse")]
	public  class BuyMoneyResponse : IExtensible
	{
		
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		/// <summary>
		/// The list is readonly and has only a getter, so deserialization appends into this
		/// instance. It is never null, and a message without field 2 leaves it empty.
		/// </summary>
		private readonly List<BuyModule> _buyModule = new List<BuyModule>();
		[ProtoMember(2, Name=@"buyModule", DataFormat = DataFormat.Default)]
		public List<BuyModule> buyModule
		{
			get { return _buyModule; }
		}
		
	
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"BuyModule")]
	public  class BuyModule : IExtensible
	{
		
		private int _multiple;
		[ProtoMember(1, IsRequired = true, Name=@"multiple", DataFormat = DataFormat.TwosComplement)]
		public int multiple
		{
			get { return _multiple; }
			set { _multiple = value; }
		}
		
		/// <summary>
		/// Written as a varint: 300 becomes the bytes AC 02 after the tag, while a negative value
		/// takes ten bytes.
		/// </summary>
		private long _moneyCount;
		[ProtoMember(2, IsRequired = true, Name=@"moneyCount", DataFormat = DataFormat.TwosComplement)]
		public long moneyCount
		{
			get { return _moneyCount; }
			set { _moneyCount = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
