/*
 * Carries a protobuf-net reply with a required message-response in field 1 and one optional nested
 * DropResult in field 2.
 */
using ProtoBuf;
using System;
using System.ComponentModel;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AwardResponse")]
    public partial class AwardResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        private DropResult _dropResults = null;
        private IExtension extensionObject;
        public AwardResponse() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse")]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// This member holds a single DropResult, not a list. It defaults to null and is written
        /// only when set, as a length-prefixed sub-message under tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dropResults", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DropResult dropResults
        {
            get { return _dropResults; }
            set { _dropResults = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
