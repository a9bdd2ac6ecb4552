/*
 * An empty protobuf request with no fields that only keeps unknown incoming fields in its
 * extension object.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"RankingArmyRequest")]
	public class RankingArmyRequest : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
