/*
 * Describes one protobuf-net entry: a required integer id in field 1, a repeated list of StageInfo
 * messages in field 2, and three required flags in fields 3 to 5. The flags are written even when
 * false, so every encoded entry carries all three.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"InstanceInfo")]
    public partial class InstanceInfo : IExtensible
    {
        private int _instanceId;
        private readonly List<StageInfo> _stageInfos = new List<StageInfo>();
        private bool _commonAward;
        private bool _advancedAward;
        private bool _perfectAward;
        private IExtension extensionObject;
        public InstanceInfo() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }
        /// <summary>
        /// Each StageInfo goes out as a separate length-prefixed sub-message under tag 2, in list
        /// order. The list is readonly and is appended to on reading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"stageInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<StageInfo> stageInfos
        {
            get { return _stageInfos; }
        }
        /// <summary>
        /// A bool is sent as a varint of 0 or 1. Because commonAward is required, a false value
        /// still writes key 0x18 followed by 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"commonAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool commonAward
        {
            get { return _commonAward; }
            set { _commonAward = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"advancedAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool advancedAward
        {
            get { return _advancedAward; }
            set { _advancedAward = value; }
        }
        /// <summary>
        /// perfectAward uses the same encoding under key 0x28.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"perfectAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool perfectAward
        {
            get { return _perfectAward; }
            set { _perfectAward = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
