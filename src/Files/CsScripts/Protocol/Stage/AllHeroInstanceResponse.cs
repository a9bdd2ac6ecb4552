/*
 * Carries a protobuf-net reply with a required message-response in field 1 and a repeated field 2
 * of HeroInstanceInfo entries, each written as a nested message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllHeroInstanceResponse")]
    public partial class AllHeroInstanceResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        /// <summary>
        /// The list is readonly and created up front, so it is never null. An empty list writes no
        /// field 2 and reads back as empty.
        /// </summary>
        private readonly List<HeroInstanceInfo> _heroInstanceInfos = new List<HeroInstanceInfo>();
        private IExtension extensionObject;
        public AllHeroInstanceResponse() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse")]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"heroInstanceInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HeroInstanceInfo> heroInstanceInfos
        {
            get { return _heroInstanceInfos; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
