/*
 * Carries a protobuf-net request whose single member is a required string code in field 1.
 */
using ProtoBuf;
using System;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PyramidCodeVerifyRequest")]
    public partial class PyramidCodeVerifyRequest : IExtensible
    {
        private string _code;
        private IExtension extensionObject;
        public PyramidCodeVerifyRequest() { }
        
        /// <summary>
        /// The code is required, so it is written even when empty. Its backing field has no
        /// initializer and starts out null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
