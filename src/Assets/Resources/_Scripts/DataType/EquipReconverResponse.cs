/*
 * Response pairing a required MessageResponse status with a list of equipment ids, the same list
 * shape as the request but moved to tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"EquipReconverResponse")]
	public class EquipReconverResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		private readonly List<long> _equipIds = new List<long>();
		
		/// <summary>
		/// Required, length-prefixed sub-message; it is null until assigned or decoded.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// Get-only, so decoding appends to the list created in the field initializer.
		/// </summary>
		[ProtoMember(2, Name=@"equipIds", DataFormat = DataFormat.TwosComplement)]
		public List<long> equipIds
		{
			get { return _equipIds; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
