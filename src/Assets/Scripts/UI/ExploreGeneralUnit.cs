/*
 * Protobuf-net contract for one general in the explore formation. Officer id, grid position and
 * team type are required fields 1 to 3, while hp percent and morale are optional fields 4 and 5.
 * The extension object keeps any fields this class does not map, so they survive a decode and
 * re-encode.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    // A general of the explore formation, as sent and received with the explore formation messages.
    [Serializable, ProtoContract(Name = @"ExploreGeneralUnit")]
    public class ExploreGeneralUnit : IExtensible
    {
        private long _officerId;
        [ProtoMember(1, IsRequired = true, Name = @"officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get { return _officerId; }
            set { _officerId = value; }
        }
        private Tag _position;
        [ProtoMember(2, IsRequired = true, Name = @"position", DataFormat = DataFormat.Default)]
        public Tag position
        {
            get { return _position; }
            set { _position = value; }
        }
        private TeamType _teamType;
        /// <summary>
        /// TwosComplement writes the enum's underlying number as a varint.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"teamType", DataFormat = DataFormat.TwosComplement)]
        public TeamType teamType
        {
            get { return _teamType; }
            set { _teamType = value; }
        }
        private float _hpPercent;
        /// <summary>
        /// FixedSize writes the float as its four IEEE bytes, the wire form protobuf uses for a
        /// float field.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"hpPercent", DataFormat = DataFormat.FixedSize)]
        public float hpPercent
        {
            get { return _hpPercent; }
            set { _hpPercent = value; }
        }
        private int _morale;
        [ProtoMember(5, IsRequired = false, Name = @"morale", DataFormat = DataFormat.TwosComplement)]
        public int morale
        {
            get { return _morale; }
            set { _morale = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
