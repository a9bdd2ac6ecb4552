/*
 * Carries a protobuf-net reply with a required message-response in field 1 and a repeated list of
 * DropResult messages in field 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QuickFightResponse")]
    public partial class QuickFightResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        /// <summary>
        /// The list is readonly and never null. Each DropResult is written as its own sub-message
        /// under tag 2, and deserialization appends into this list rather than replacing it.
        /// </summary>
        private readonly List<DropResult> _dropResults = new List<DropResult>();
        private IExtension extensionObject;
        public QuickFightResponse() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse")]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"dropResults", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DropResult> dropResults
        {
            get { return _dropResults; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
