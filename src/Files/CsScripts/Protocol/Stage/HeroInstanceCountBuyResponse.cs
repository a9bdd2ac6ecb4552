/*
 * Carries a protobuf-net reply with a required message-response in field 1 and three optional
 * integers, stageId, currentCount and buyHeroCount, in fields 2 to 4. Each integer is dropped from
 * the wire when zero, so a reader cannot tell a sent zero from an absent field.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HeroInstanceCountBuyResponse")]
    public partial class HeroInstanceCountBuyResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        private int _stageId;
        private int _currentCount;
        private int _buyHeroCount;
        private IExtension extensionObject;
        public HeroInstanceCountBuyResponse() { }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse")]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// When nonzero, the id is written as a plain varint; a negative id would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"stageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int stageId
        {
            get { return _stageId; }
            set { _stageId = value; }
        }
        /// <summary>
        /// currentCount and buyHeroCount are optional here but required in HeroInstanceInfo. The
        /// same values are therefore always written there, but only when nonzero here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"currentCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int currentCount
        {
            get { return _currentCount; }
            set { _currentCount = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"buyHeroCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buyHeroCount
        {
            get { return _buyHeroCount; }
            set { _buyHeroCount = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
