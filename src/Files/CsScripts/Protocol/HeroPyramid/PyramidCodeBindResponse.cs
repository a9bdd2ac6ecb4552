/*
 * Carries a protobuf-net reply with a required message-response in field 1 and two optional nested
 * messages, info in field 2 and dropResult in field 3. Each optional member defaults to null and
 * is written only when set, so a null after reading means that field was absent.
 */
using ProtoBuf;
using System;
using System.ComponentModel;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PyramidCodeBindResponse")]
    public partial class PyramidCodeBindResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        private NodeInfo _info = null;
        private DropResult _dropResult = null;
        private IExtension extensionObject;
        public PyramidCodeBindResponse() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse")]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// DefaultValue(null) matches the field initializer. When info is null nothing is written;
        /// otherwise it goes out as a length-prefixed sub-message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public NodeInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// The same rule as info applies under tag 3: dropResult is written only when it is not
        /// null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DropResult dropResult
        {
            get { return _dropResult; }
            set { _dropResult = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
