/*
 * Carries a protobuf-net reply with a required message-response in field 1, two optional counters
 * in fields 2 and 3, and a repeated list of DestroyInstanceInfo entries in field 4. The counters
 * are dropped from the wire when zero, and the deserializer fills the list in place.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace ixteTro {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllDestroyInstanceResponse")]
    public partial class AllDestroyInstanceResponse : IExtensible {
        private MessageResponse _messageResponse;
        private int _remainCount;
        private int _buyCount;
        private readonly List<DestroyInstanceInfo> _destroyInstanceInfo = new List<DestroyInstanceInfo>();
        private IExtension extensionObject;
        public AllDestroyInstanceResponse() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse")]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Zero is the default and is not written. A reader therefore sees 0 both when the sender
        /// set 0 and when it left the field alone.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"remainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remainCount
        {
            get { return _remainCount; }
            set { _remainCount = value; }
        }
        /// <summary>
        /// The same zero-skipping rule as remainCount applies, under field 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buyCount
        {
            get { return _buyCount; }
            set { _buyCount = value; }
        }
        /// <summary>
        /// Each entry is written as its own length-prefixed sub-message under tag 4, keeping list
        /// order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"destroyInstanceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DestroyInstanceInfo> destroyInstanceInfo
        {
            get { return _destroyInstanceInfo; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
