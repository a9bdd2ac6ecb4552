/*
 * Carries a protobuf-net request with three required fields in fields 1 to 3: an integer stage id,
 * a StageType enum and an integer count. All three are written even when zero.
 */
using ProtoBuf;
using System;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QuickFightRequest")]
    public partial class QuickFightRequest : IExtensible
    {
        private int _stageId;
        private StageType _stageType;
        private int _count;
        private IExtension extensionObject;
        public QuickFightRequest() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stageId
        {
            get { return _stageId; }
            set { _stageId = value; }
        }
        /// <summary>
        /// The enum is sent as its underlying integer varint, so its numeric values are part of the
        /// wire format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"stageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public StageType stageType
        {
            get { return _stageType; }
            set { _stageType = value; }
        }
        /// <summary>
        /// A count of 0 is still written, as key 0x18 and byte 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
