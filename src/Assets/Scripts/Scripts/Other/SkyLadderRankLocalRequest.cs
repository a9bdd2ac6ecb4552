/*
 * An empty protobuf request with no fields that keeps any unknown incoming fields in its extension
 * object.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"SkyLadderRankLocalRequest")]
	public class SkyLadderRankLocalRequest : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
