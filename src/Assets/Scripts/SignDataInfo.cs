/*
 * SignDataInfo is a protobuf-net message of signCount, dropId, an isDouble flag and vipLevel. All
 * four members are required, so each is written on every serialisation, even when zero or false.
 */
using System;
using ProtoBuf;

namespace ixteTro
{

    [Serializable, ProtoContract(Name = @"SignDataInfo")]
    public class SignDataInfo : IExtensible
    {

        private int _signCount;
        [ProtoMember(1, IsRequired = true, Name = @"signCount", DataFormat = DataFormat.TwosComplement)]
        public int signCount
        {
            get { return _signCount; }
            set { _signCount = value; }
        }

        private int _dropId;
        [ProtoMember(2, IsRequired = true, Name = @"dropId", DataFormat = DataFormat.TwosComplement)]
        public int dropId
        {
            get { return _dropId; }
            set { _dropId = value; }
        }

        private bool _isDouble;
        /// <summary>
        /// A bool goes on the wire as a varint 0 or 1 under tag 3; as a required member, false is
        /// still sent.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"isDouble", DataFormat = DataFormat.Default)]
        public bool isDouble
        {
            get { return _isDouble; }
            set { _isDouble = value; }
        }

        private int _vipLevel;
        [ProtoMember(4, IsRequired = true, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        /// <summary>
        /// Keeps unrecognised tags so they are written back when the object is serialised again.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
