/*
 * Carries a protobuf-net request with two required fields: an integer id in field 1 and a string
 * code in field 2.
 */
using ProtoBuf;
using System;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PyramidCodeBindRequest")]
    public partial class PyramidCodeBindRequest : IExtensible
    {
        private int _dataId;
        private string _code;
        private IExtension extensionObject;
        public PyramidCodeBindRequest() { }
        
        /// <summary>
        /// The id is required, so it is written even when zero. TwosComplement is plain varint,
        /// where a negative id costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dataId
        {
            get { return _dataId; }
            set { _dataId = value; }
        }
        /// <summary>
        /// The code is required and is written as length-prefixed UTF-8 text; its backing field
        /// starts out null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
