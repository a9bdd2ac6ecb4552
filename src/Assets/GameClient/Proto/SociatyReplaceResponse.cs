/*
 * Wraps only a required MessageResponse under tag 1, so the reply carries a status and no other
 * data. protobuf-net handles it like the other messages.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SociatyReplaceResponse")]
	public class SociatyReplaceResponse : global::ProtoBuf.IExtensible
	{
		private ixteTro.MessageResponse _messageResponse;
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ixteTro.MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}

		/// <summary>
		/// Any extra tags the sender adds are held here and written back out unchanged.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
