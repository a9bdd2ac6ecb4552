/*
 * Declares protobuf-net message contracts for invitations: request objects are filled and
 * serialized for sending, and response objects are populated by deserializing replies. Each
 * response puts a required MessageResponse at field 1 and adds its own fields from field 2 on.
 * Every class also keeps an IExtension store, so wire fields that no member declares are kept
 * rather than dropped and can be written out again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [Serializable, ProtoContract(Name = @"SociatyInviteRequest")]
    public class SociatyInviteRequest : IExtensible
    {
        private long _roleId;

        /// <summary>
        /// Required, so the serializer writes roleId even when it is 0; TwosComplement encodes it
        /// as a plain varint, so any negative id costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// Stays null until GetExtensionObject is asked to create it; it then holds fields read
        /// from the wire that no member of this class declares.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference; with createIfMissing false it returns the current store, possibly null,
        /// without allocating one.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"SociatyInviteResponse")]
    public class SociatyInviteResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so it serializes to zero bytes apart from any stored extension data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SociatyInviteListRequest")]
    public class SociatyInviteListRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"SociatyInviteListResponse")]
    public class SociatyInviteListResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Get-only and created with the object, so it is never null; protobuf-net adds decoded
        /// entries to this list, so reading into a reused instance appends to the old entries
        /// instead of replacing them.
        /// </summary>
        private readonly List<SociatyChooseCellInfo> _list = new List<SociatyChooseCellInfo>();

        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
        public List<SociatyChooseCellInfo> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }



    [Serializable, ProtoContract(Name = @"SociatyInviteAnswerRequest")]
    public class SociatyInviteAnswerRequest : IExtensible
    {
        private long _sociatyId;

        [ProtoMember(1, IsRequired = true, Name = @"sociatyId", DataFormat = DataFormat.TwosComplement)]
        public long sociatyId
        {
            get { return _sociatyId; }
            set { _sociatyId = value; }
        }

        private bool _isAgree;

        /// <summary>
        /// Required bool, so false is still written explicitly rather than left out as a default.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"isAgree", DataFormat = DataFormat.Default)]
        public bool isAgree
        {
            get { return _isAgree; }
            set { _isAgree = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"SociatyInviteAnswerResponse")]
    public class SociatyInviteAnswerResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }

        private long _sociatyId;

        /// <summary>
        /// Optional with a zero default: the serializer skips the field when sociatyId is 0, and a
        /// reply without it leaves 0, so an absent id and an id of 0 read the same. isAgree below
        /// follows the same rule with false.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"sociatyId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long sociatyId
        {
            get { return _sociatyId; }
            set { _sociatyId = value; }
        }

        private bool _isAgree;

        [ProtoMember(3, IsRequired = false, Name = @"isAgree", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isAgree
        {
            get { return _isAgree; }
            set { _isAgree = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
