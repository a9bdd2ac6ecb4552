/*
 * A protobuf reply whose only field is a required MessageResponse, number 1, which is written on
 * every serialize.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"PreventRunResponse")]
	public class PreventRunResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// Stores fields sent by the peer that this class does not declare, so writing the object
		/// back out keeps them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
