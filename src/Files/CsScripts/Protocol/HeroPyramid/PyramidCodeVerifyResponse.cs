/*
 * Carries a protobuf-net reply with a required message-response in field 1, an optional code
 * string in field 2 and an optional flag in field 3. Both optional members are skipped on the wire
 * when they equal their defaults, an empty string and false.
 */
using ProtoBuf;
using System;
using System.ComponentModel;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PyramidCodeVerifyResponse")]
    public partial class PyramidCodeVerifyResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        private string _code = string.Empty;
        private bool _valid;
        private IExtension extensionObject;
        public PyramidCodeVerifyResponse() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse")]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// Only true is written. A missing field 3 reads back as false, so a reader cannot tell an
        /// explicit false from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"valid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool valid
        {
            get { return _valid; }
            set { _valid = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
