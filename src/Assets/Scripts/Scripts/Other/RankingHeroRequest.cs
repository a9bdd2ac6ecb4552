/*
 * An empty protobuf request with no fields that keeps any unknown fields it receives in its
 * extension object.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"RankingHeroRequest")]
	public class RankingHeroRequest : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
