/*
 * Carries a protobuf-net reply with a required message-response in field 1 and two repeated
 * fields, rewards in field 2 and childs in field 3. Both lists are created with the object and
 * have no setters, so the deserializer appends decoded items into them.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PyramidChildListResponse")]
    public partial class PyramidChildListResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        /// <summary>
        /// This list is readonly and never null, so callers add to it or clear it rather than
        /// replace it. An empty list writes nothing for field 2.
        /// </summary>
        private readonly List<RewardInfo> _rewards = new List<RewardInfo>();
        private readonly List<NodeInfo> _childs = new List<NodeInfo>();
        private IExtension extensionObject;
        public PyramidChildListResponse() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse")]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RewardInfo> rewards
        {
            get { return _rewards; }
        }
        [global::ProtoBuf.ProtoMember(3, Name = @"childs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NodeInfo> childs
        {
            get { return _childs; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
