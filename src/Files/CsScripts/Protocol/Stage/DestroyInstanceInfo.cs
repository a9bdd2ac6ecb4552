/*
 * Describes one protobuf-net entry: a required integer id in field 1 and two repeated integer
 * lists in fields 2 and 3. Both lists are readonly, so deserialization appends into them and they
 * are never null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DestroyInstanceInfo")]
    public partial class DestroyInstanceInfo : IExtensible
    {
        private int _destroyInstanceId;
        private readonly List<int> _destroyStageIds = new List<int>();
        private readonly List<int> _todayStageIds = new List<int>();
        private IExtension extensionObject;
        public DestroyInstanceInfo() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"destroyInstanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int destroyInstanceId
        {
            get { return _destroyInstanceId; }
            set { _destroyInstanceId = value; }
        }
        /// <summary>
        /// The list is not packed: each id is written with its own key and varint. For example, a
        /// list of 2 and 5 becomes 0x10 0x02 0x10 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"destroyStageIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> destroyStageIds
        {
            get { return _destroyStageIds; }
        }
        /// <summary>
        /// This list uses the same unpacked layout as destroyStageIds, under key 0x18.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"todayStageIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> todayStageIds
        {
            get { return _todayStageIds; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
