/*
 * Response carrying a required status message and an optional role id. The id has DefaultValue 0,
 * so protobuf-net omits it when it is 0, and a reader that finds no field 2 sees 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"CreateRoleResponse")]
	public  class CreateRoleResponse : IExtensible
	{
		
		/// <summary>
		/// Nested message, written length-prefixed as field 1.
		/// </summary>
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		private long _roleId;
		[DefaultValue(default(long))]
		[ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
