/*
 * Carries a protobuf-net reply with a required message-response in field 1 and an optional string
 * code in field 2, plus storage for unknown fields.
 */
using ProtoBuf;
using System;
using System.ComponentModel;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PyramidCodeCreateResponse")]
    public partial class PyramidCodeCreateResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        private string _code = string.Empty;
        private IExtension extensionObject;
        public PyramidCodeCreateResponse() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse")]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// The field starts as string.Empty and DefaultValue is "", so an unset or empty code is
        /// left off the wire. A reader then gets an empty string back rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
