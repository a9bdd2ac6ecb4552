/*
 * Carries a protobuf-net request with three required fields in fields 1 to 3: an integer instance
 * id and two enum values, StageType and AwardType. All three are written even when they hold zero.
 */
using ProtoBuf;
using System;


namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AwardRequest")]
    public partial class AwardRequest : IExtensible
    {
        private int _instanceId;
        private StageType _stageType;
        private AwardType _awardType;
        private IExtension extensionObject;
        public AwardRequest() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }
        /// <summary>
        /// With TwosComplement the enum is sent as its underlying integer in varint form.
        /// Renumbering an enum member therefore changes what goes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"stageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public StageType stageType
        {
            get { return _stageType; }
            set { _stageType = value; }
        }
        /// <summary>
        /// AwardType follows the same encoding under tag 3; being required, its zero member is
        /// still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public AwardType awardType
        {
            get { return _awardType; }
            set { _awardType = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
