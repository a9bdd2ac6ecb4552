/*
 * Defines an empty protobuf-net message contract; with no fields it serializes to an empty body
 * unless unknown fields were kept from an earlier read.
 */
using ProtoBuf;
using System;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PyramidCodeCreateRequest")]
    public partial class PyramidCodeCreateRequest : IExtensible
    {
        private IExtension extensionObject;
        public PyramidCodeCreateRequest() { }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
