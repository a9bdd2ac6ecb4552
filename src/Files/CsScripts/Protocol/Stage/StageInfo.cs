/*
 * Describes one protobuf-net entry made of four required integers in fields 1 to 4: stage id,
 * current count, star and buy count. Every one is written even when zero, and unknown fields read
 * alongside them are kept in the extension object.
 */
using ProtoBuf;
using System;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"StageInfo")]
    public partial class StageInfo : IExtensible
    {
        private int _stageId;
        private int _currentCount;
        private int _star;
        private int _buyStageCount;
        private IExtension extensionObject;
        public StageInfo() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stageId
        {
            get { return _stageId; }
            set { _stageId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"currentCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currentCount
        {
            get { return _currentCount; }
            set { _currentCount = value; }
        }
        /// <summary>
        /// The star value is sent as a varint. A value of 3 becomes key 0x18 then byte 0x03, and 0
        /// still writes key 0x18 then 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"buyStageCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buyStageCount
        {
            get { return _buyStageCount; }
            set { _buyStageCount = value; }
        }
        
        /// <summary>
        /// This returns the holder of unrecognized fields, creating it only when createIfMissing is
        /// true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
