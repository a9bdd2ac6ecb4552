/*
 * Describes one protobuf-net entry with a required integer id in field 1, a repeated integer list
 * in field 2, and two required integer counters in fields 3 and 4. The required members are
 * written even when zero, and the readonly list is filled in place on reading.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HeroInstanceInfo")]
    public partial class HeroInstanceInfo : IExtensible
    {
        private int _heroInstanceId;
        private readonly List<int> _heroStageIds = new List<int>();
        private int _currentCount;
        private int _buyHeroCount;
        private IExtension extensionObject;
        public HeroInstanceInfo() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"heroInstanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int heroInstanceId
        {
            get { return _heroInstanceId; }
            set { _heroInstanceId = value; }
        }
        /// <summary>
        /// Each id is written separately under key 0x10 rather than packed; an empty list adds no
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"heroStageIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> heroStageIds
        {
            get { return _heroStageIds; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"currentCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currentCount
        {
            get { return _currentCount; }
            set { _currentCount = value; }
        }
        /// <summary>
        /// Because buyHeroCount is required, a zero value still costs two bytes: key 0x20 and
        /// varint 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"buyHeroCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buyHeroCount
        {
            get { return _buyHeroCount; }
            set { _buyHeroCount = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
