/*
 * Defines a protobuf-net contract with no fields; any unrecognised wire data is kept through the
 * extension object.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"RankingWarRequest")]
	public class RankingWarRequest : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
