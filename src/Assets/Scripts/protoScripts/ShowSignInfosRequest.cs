/*
 * Request with no declared fields; its payload is empty unless it was read from data holding
 * unknown fields.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"ShowSignInfosRequest")]
	public  class ShowSignInfosRequest : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
