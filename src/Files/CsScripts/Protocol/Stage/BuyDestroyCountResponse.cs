/*
 * Carries a protobuf-net reply with a required message-response in field 1 and two optional
 * integer counters, remainCount in field 2 and buyCount in field 3. These counters use the same
 * field numbers and formats as the matching counters in AllDestroyInstanceResponse.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuyDestroyCountResponse")]
    public partial class BuyDestroyCountResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        private int _remainCount;
        private int _buyCount;
        private IExtension extensionObject;
        public BuyDestroyCountResponse() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse")]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// This counter is left off the wire when zero; a reader then gets 0 from the field's own
        /// default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"remainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remainCount
        {
            get { return _remainCount; }
            set { _remainCount = value; }
        }
        /// <summary>
        /// The same zero-skipping rule applies here. For example, a value of 3 is written as key
        /// byte 0x18 followed by the single varint byte 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buyCount
        {
            get { return _buyCount; }
            set { _buyCount = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
