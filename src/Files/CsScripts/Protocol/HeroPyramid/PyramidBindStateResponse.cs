/*
 * Carries a protobuf-net reply with a required message-response object in field 1 and an optional
 * flag in field 2. Unknown fields read from the wire are kept in the extension object so they
 * survive a round trip.
 */
using ProtoBuf;
using System;
using System.ComponentModel;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PyramidBindStateResponse")]
    public partial class PyramidBindStateResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        private bool _binded;
        private IExtension extensionObject;
        public PyramidBindStateResponse() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse")]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// The flag is not required and defaults to false, so a false value is not written. A
        /// reader that finds no field 2 sees false, which means only true goes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"binded", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool binded
        {
            get { return _binded; }
            set { _binded = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
