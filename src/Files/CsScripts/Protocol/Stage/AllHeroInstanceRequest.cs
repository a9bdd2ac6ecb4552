/*
 * Defines an empty protobuf-net message contract; with no fields it serializes to an empty body
 * unless unknown fields were kept from an earlier read.
 */
using ProtoBuf;
using System;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllHeroInstanceRequest")]
    public partial class AllHeroInstanceRequest : IExtensible
    {
        private IExtension extensionObject;
        public AllHeroInstanceRequest() { }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
