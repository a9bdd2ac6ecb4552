/*
 * Empty request: it declares no fields, so it serializes to zero bytes, and only its extension
 * object can hold unknown tags.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"JadeInitRequest")]
	public class JadeInitRequest : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
